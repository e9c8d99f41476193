/*
 * Part of the USB and Bluetooth radio operations. It turns index- and name-based IRadioOperations
 * calls into connection arrays and starts jobs through RadioAsyncTaskExecution. Start builds one
 * Progress object and one XG engine per USB connection, subscribes the job's handler, then runs
 * the job. The progress handlers forward each report to the matching public event, and the engine
 * callbacks pass each extracted plan to subscribers, ending the job on the first rejected plan.
 * The USB driver interface and the connections' USB transports are opened and released here, and
 * Dispose also releases them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using RPM2_Utilities;
using TorteMex.TALMENEX.RPM.XG100P.RadioComms;
using USBIOCOMLib;

namespace RPM2_RadioOperations
{
    /// <summary>
    /// The USB operations that hand their jobs to RadioAsyncTaskExecution (write, load code,
    /// friendly name, splash screen, feature data, user profiles), the IRadioOperations entry
    /// points, the USB driver set-up and the progress handlers.
    /// </summary>
    public partial class USBAndBluetoothRadioOperations : IRadioOperations, IDisposable
    {
        /// <summary>
        /// Default status texts, kept as public fields so other code can read or replace them.
        /// </summary>
        public string strSuccess = "Success";
        public string strCompleted = "Completed";
        public string strFailed = "Failed";
        public string strRemovePersonality = "Remove Personality";
        public string strActivatePersonality = "Activate Personality";
        private bool isgetinfoinprogress = false;

        #region IRadioOperations
        public void ReadRadio(int[] index, string[] selectedpers)
        {
            // Indices are positions in connectionList, and reading starts with a read count of 0.
            ExtractRadio(index.Select(i => connectionList[i]).ToArray(), selectedpers, 0);
        }
        /// <summary>Reads every personality each radio lists.</summary>
        public void ReadRadio()
        {
            // Only radios whose personality list is non-empty are read, each as its own job over
            // its whole list.
            foreach (Connection con in connectionList.Where(c => c.MissionPlanList != null && c.MissionPlanList.Count > 0))
                ExtractRadio(new[] { con }, con.MissionPlanList.ToArray(), 0);
        }
        public void ReadRadio(string[] radioNames, string[] selectedpers)
        {
            // Radios are chosen by serial number, not by display name.
            ExtractRadio(ByName(radioNames), selectedpers, 0);
        }
        public void GetRadioInfo(int[] index)
        {
            // Converts indices to serial numbers and then reuses the name-based overload.
            GetRadioInfo(index.Select(i => connectionList[i].RadioSerialNumber).ToArray());
        }
        public void GetRadioInfo()
        {
            MultipleRadioGetInfo(false);
        }
        public void GetRadioInfo(string[] radioNames)
        {
            MultipleRadioGetInfo(false, radioNames);
        }
        public void WriteRadio(int[] index)
        {
            WriteRadio(index.Select(i => connectionList[i].RadioSerialNumber).ToArray());
        }
        public void WriteRadio()
        {
            // Writes to every connected radio by passing all their serial numbers.
            WriteRadio(connectionList.Select(c => c.RadioSerialNumber).ToArray());
        }
        public void WriteRadio(string[] radioNames)
        {
            // The plans chosen earlier (m_plansToProgram) go to the named radios.
            if (m_plansToProgram != null)
                ProgramRadio(ByName(radioNames), radioNames, m_plansToProgram.Select(p => p.Name).ToArray(), new ObservableCollection<object>(m_plansToProgram));
        }
        public void LoadCode(int[] index) { }
        public void LoadCode() { }
        public void LoadCode(string[] radioNames) { }

        private Connection[] ByName(string[] radioNames)
        {
            // Matches on serial number. A null name list gives an empty array, and Start then does
            // nothing.
            return connectionList.Where(c => radioNames != null && radioNames.Contains(c.RadioSerialNumber)).ToArray();
        }

        public void Dispose()
        {
            // Transports are unconfigured before the driver interface is dropped.
            // UnConfigureUSBRadios already clears the interface, so the assignment that follows
            // adds nothing.
            UnConfigureUSBRadios();
            m_USBInterface = null;
        }
        #endregion

        #region Jobs
        public void ProgramRadio(Connection[] cons, string[] selectedRadio, string[] selectedPers, ObservableCollection<object> selectedperslist)
        {
            // Every write reports through ProgramRadioProgressChanged, which clears Remove before
            // forwarding.
            Start(cons, ProgramRadioProgressChanged, (p, e) =>
                RadioAsyncTaskExecution.ProgramRadio(p, e, cons.ToList(), selectedPers, selectedperslist, false, RadioConnType.USB));
        }

        /// <summary>Writes to a file instead of a radio (the virtual radio's write path).</summary>
        public void WriteFile(Connection[] cons, string[] selectedPers, ObservableCollection<object> selectedperslist, bool isUP)
        {
            // Uses the same USB engine set-up as the other jobs but tells the executor the
            // transport is File, so it works on a file.
            Start(cons, ProgramRadioProgressChanged, (p, e) =>
            {
                if (isUP)
                    RadioAsyncTaskExecution.ProgramUPRadio(p, e, cons.ToList(), selectedPers, selectedperslist, RadioConnType.File);
                else
                    RadioAsyncTaskExecution.ProgramRadio(p, e, cons.ToList(), selectedPers, selectedperslist, false, RadioConnType.File);
            });
        }

        public void ProgramUPRadio(Connection[] cons, string[] selectedUP, ObservableCollection<object> selectedUPlist)
        {
            Start(cons, ProgramRadioProgressChanged, (p, e) =>
                RadioAsyncTaskExecution.ProgramUPRadio(p, e, cons.ToList(), selectedUP, selectedUPlist, RadioConnType.USB));
        }

        public void WriteFriendlyName(List<Connection> cons, string[] friendlyNames)
        {
            Start(cons.ToArray(), ProgramRadioProgressChanged, (p, e) =>
                RadioAsyncTaskExecution.WriteFriendlyName(p, e, cons, friendlyNames, RadioConnType.USB));
        }

        public void LoadCode(Connection[] cons, string[] selectedCode)
        {
            // Passes no code types and always waits for the upgrade; both only matter to a COM
            // engine.
            Start(cons, LoadCodeProgressChanged, (p, e) =>
                RadioAsyncTaskExecution.LoadCode(p, 0, e, cons.ToList(), selectedCode, RadioConnType.USB, null, true));
        }

        public void InstallSplashScreen(Connection[] cons, string[] fileNames)
        {
            Start(cons, InstallSplashScreenProgressChanged, (p, e) =>
                RadioAsyncTaskExecution.InstallSplashScreen(p, 0, e, cons.ToList(), fileNames, RadioConnType.USB));
        }

        public void FeatureData(Connection[] cons, string[] fileNames)
        {
            Start(cons, FeatureDataProgressChanged, (p, e) =>
                RadioAsyncTaskExecution.FeatureData(p, 0, e, cons.ToList(), fileNames, RadioConnType.USB));
        }

        /// <summary>One Progress and the XG engine of each radio, then the job.</summary>
        private void Start(Connection[] cons, EventHandler<RadioTaskAsyncExProgress> handler,
            Action<IProgress<RadioTaskAsyncExProgress>[], List<IBaseEngine>> job)
        {
            // Nothing starts for a null or empty array, so no handler is subscribed and no job
            // runs.
            if (cons == null || cons.Length == 0)
                return;
            IProgress<RadioTaskAsyncExProgress>[] progressJob = new Progress<RadioTaskAsyncExProgress>[cons.Length];
            List<IBaseEngine> progEngines = new List<IBaseEngine>();
            for (int a = 0; a < cons.Length; a++)
            {
                // Progress is created on the calling thread and captures its synchronization
                // context, so the handler runs there (the UI thread when called from it), not on
                // the job's task.
                Progress<RadioTaskAsyncExProgress> progress = new Progress<RadioTaskAsyncExProgress>();
                // Every connection must be a USBConnection; otherwise the cast throws here, in the
                // caller, before any job starts.
                progEngines.Add(((USBConnection)cons[a]).Programmer.ProgEngine);
                progressJob[a] = progress;
                progress.ProgressChanged += handler;
            }
            // Progress objects and engines share positions with cons, which the executor relies on
            // when it pairs them by index.
            job(progressJob, progEngines);
        }
        #endregion

        #region USB driver
        /// <summary>Opens (or drops) the USB driver interface through which radios are enumerated.</summary>
        private bool ConfigureUSBInterface(bool configure)
        {
            try
            {
                // An existing interface is kept when configuring again. The result only says
                // whether an interface is now held, so unconfiguring always returns false.
                if (configure && m_USBInterface == null)
                    m_USBInterface = new USBIOInterface3Class();
                else if (!configure)
                    m_USBInterface = null;
                return m_USBInterface != null;
            }
            catch (Exception ex)
            {
                // Creating the driver class can throw when the driver is missing. The message is
                // shown and false is returned instead of rethrowing.
                ConnectionManager.DisplayExceptionMessage("USB driver interface not available", ex);
                return false;
            }
        }

        public void UnConfigureUSBRadios()
        {
            foreach (USBConnection con in connectionList.OfType<USBConnection>())
            {
                // Connections without a programmer, engine or USB transport are skipped without
                // error.
                TorteMex.FillLoaderEngine.USBTransport transport = con.Programmer?.ProgEngine?.GetAssociatedTransport() as TorteMex.FillLoaderEngine.USBTransport;
                if (transport != null)
                    transport.Unconfigure();
            }
            ConfigureUSBInterface(false);
        }
        #endregion

        #region Task and status helpers
        private void ClearTaskCollection(Connection con)
        {
            // Looks the task up by serial number, which is the key Run uses for non-COM
            // connections.
            if (con != null && !string.IsNullOrEmpty(con.RadioSerialNumber) && ConnectionManager.Taskcollection.ContainsKey(con.RadioSerialNumber))
            {
                // The token is cancelled before the entry is removed, so the collection never
                // drops a task that is still uncancelled.
                ConnectionManager.Taskcollection[con.RadioSerialNumber].Taskcancel.Cancel();
                ConnectionManager.GetConnectionManager().RemoveTaskfromCollection(con.RadioSerialNumber);
            }
        }

        /// <summary>Marks one read item with its result and reports the radio's progress.</summary>
        private void UpdateReadStatus(Connection con, string item, RadioTaskProgress.ProgressStatusEnum status, string message, string processStatus, string suffix)
        {
            if (con == null || con.Currentprogress == null)
                return;
            // Only the first process with this item name is updated. If none is found, the status
            // and error text are still set.
            RadioTaskProgress.ProcessCollection process = con.Currentprogress.ProcessCollections.FirstOrDefault(p => p.sprocess == item);
            if (process != null)
                process.processstatus = processStatus;
            // The error text is the item name plus the suffix. For example, item "P1" with suffix
            // " failed" gives "P1 failed".
            con.Currentprogress.ErrorString = item + suffix;
            con.Currentprogress.ProgressStatus = status;
            Logger.Info(Logger.ScreenType.BackEnd, nameof(USBAndBluetoothRadioOperations), "UpdateReadStatus", "Radio Operations", item, message);
            // Reports through the reporter stored on the connection, the one RunInfo sets, and
            // skips reporting when there is none.
            con.Report?.Report(con.Currentprogress);
        }

        public void UnRegisterProgressChangedEvent(Progress<RadioTaskAsyncExProgress> progress, RadioTaskAsyncExProgress e)
        {
            if (progress == null)
                return;
            // Removes every handler this class might have subscribed. Removing one that was never
            // added does nothing, so one list serves all jobs.
            foreach (EventHandler<RadioTaskAsyncExProgress> handler in new EventHandler<RadioTaskAsyncExProgress>[] {
                ExtractRadioProgressChanged, ExtractFeatureDataProgressChanged, ExtractVAFilesProgressChanged, ExtractUPProgressChanged,
                RemoveVAProgressChanged, ProgramVAProgressChanged, RadioGetInfoProgressChanged, VASingleRadioGetInfoProgressChanged,
                UPSingleRadioGetInfoProgressChanged, DeactivateProgressChanged, ActivateOrRemoveProgressChanged, ProgramRadioProgressChanged,
                LoadCodeProgressChanged, InstallSplashScreenProgressChanged, FeatureDataProgressChanged })
                progress.ProgressChanged -= handler;
        }
        #endregion

        #region Engine callbacks
        private void m_programmingEngine_MissionPlansExtracted(object sender, List<XmlDocument> plans)
        {
            XGProgrammingEngine engine = (XGProgrammingEngine)sender;
            foreach (XmlDocument plan in plans)
            {
                bool status = true;
                string error = string.Empty;
                // A subscriber can reject a plan by setting status to false. With no subscriber,
                // status stays true and every plan is accepted.
                RadioExtracted?.Invoke(plan, engine.XGConnection.RadioSerialNumber, readSuccessSound, engine.XGConnection.RadioName, ref status, ref error);
                if (!status)
                {
                    // The first rejected plan ends the job as failed, using the subscriber's error
                    // or a default message, and the remaining plans are skipped.
                    ConnectionManager.StatusEnd(engine.XGConnection.Currentprogress, engine.XGConnection.Report, RadioTaskProgress.ProgressStatusEnum.Failed,
                        string.IsNullOrEmpty(error) ? "Maximum Read Count Limit Reached" : error, engine.XGConnection.RadioSerialNumber, true);
                    break;
                }
            }
        }

        private void m_programmingEngine_MissionPlansUPExtracted(object sender, List<XmlDocument> plans, List<string> upNames)
        {
            XGProgrammingEngine engine = (XGProgrammingEngine)sender;
            for (int i = 0; i < plans.Count; i++)
            {
                bool status = true;
                // User-profile names are paired with the plans by position. A plan with no
                // matching name gets an empty string.
                RadioUPExtracted?.Invoke(plans[i], engine.XGConnection.RadioSerialNumber, readSuccessSound, engine.XGConnection.RadioName, ref status, i < upNames.Count ? upNames[i] : string.Empty);
                if (!status)
                {
                    // The failure text here is always the translated UPExtractFailed message;
                    // subscribers cannot supply their own.
                    ConnectionManager.StatusEnd(engine.XGConnection.Currentprogress, engine.XGConnection.Report, RadioTaskProgress.ProgressStatusEnum.Failed,
                        Translator.Translate.Translate("UPExtractFailed").ToString(), engine.XGConnection.RadioSerialNumber, true);
                    break;
                }
            }
        }
        #endregion

        #region Progress handlers
        private void Forward(RadioTaskAsyncExProgress e)
        {
            // Forwards a report only when someone listens, the report names a connection, and at
            // least one USB operation is registered.
            if (RadioEventProgress != null && e.currentCon != null && _operations[RadioConnType.USB].Count > 0)
                RadioEventProgress(e.currentCon, e);
        }

        private void ExtractRadioProgressChanged(object sender, RadioTaskAsyncExProgress e) { Forward(e); }
        private void ExtractUPProgressChanged(object sender, RadioTaskAsyncExProgress e) { Forward(e); }
        private void ExtractVAFilesProgressChanged(object sender, RadioTaskAsyncExProgress e) { Forward(e); }
        private void RemoveVAProgressChanged(object sender, RadioTaskAsyncExProgress e) { Forward(e); }
        private void ProgramVAProgressChanged(object sender, RadioTaskAsyncExProgress e) { Forward(e); }
        /// <summary>
        /// Write-type handlers set Remove to false before forwarding; read handlers pass the value
        /// on unchanged.
        /// </summary>
        private void DeactivateProgressChanged(object sender, RadioTaskAsyncExProgress e) { e.Remove = false; Forward(e); }
        private void ActivateOrRemoveProgressChanged(object sender, RadioTaskAsyncExProgress e) { Forward(e); }
        private void ProgramRadioProgressChanged(object sender, RadioTaskAsyncExProgress e) { e.Remove = false; Forward(e); }
        private void RadioGetInfoProgressChanged(object sender, RadioTaskAsyncExProgress e) { Forward(e); }
        private void VASingleRadioGetInfoProgressChanged(object sender, RadioTaskAsyncExProgress e) { Forward(e); }
        private void UPSingleRadioGetInfoProgressChanged(object sender, RadioTaskAsyncExProgress e) { Forward(e); }

        private void ExtractFeatureDataProgressChanged(object sender, RadioTaskAsyncExProgress e)
        {
            // Feature-data reports go to FeatureDataProgress instead of RadioEventProgress and do
            // not check the registered USB operations.
            if (FeatureDataProgress != null && e.currentCon != null)
                FeatureDataProgress(e.currentCon, e);
        }

        private void FeatureDataProgressChanged(object sender, RadioTaskAsyncExProgress e)
        {
            e.Remove = false;
            if (FeatureDataProgress != null && e.currentCon != null)
                FeatureDataProgress(e.currentCon, e);
        }

        private void InstallSplashScreenProgressChanged(object sender, RadioTaskAsyncExProgress e)
        {
            // Splash-screen reports go only to their own event, after Remove is cleared.
            e.Remove = false;
            if (InstallSplashScreenProgress != null && e.currentCon != null)
                InstallSplashScreenProgress(e.currentCon, e);
        }

        private void LoadCodeProgressChanged(object sender, RadioTaskAsyncExProgress e)
        {
            e.Remove = false;
            Forward(e);
            // The sound plays on every Successful report while the flag is set, after the report
            // has been forwarded.
            if (e.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.Successful && loadCodeSuccessSound)
                CommonFunctionalities.StatusPlaySound();
        }
        #endregion
    }
}
