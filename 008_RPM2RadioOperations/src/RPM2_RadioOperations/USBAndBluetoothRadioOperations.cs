using System;
using System.Collections.Generic;
using System.Threading;
using TorteMex.TALMENEX.RPM.XG100P.RadioComms;
using System.Diagnostics;
using System.IO;
using USBIOCOMLib;
using System.Management;
using System.Windows.Forms;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel;
using RPM2_Utilities;
using RadioNames = RPM2_Utilities.Radios;
using VoiceAnnunciation;
namespace RPM2_RadioOperations
{
    public partial class USBAndBluetoothRadioOperations : IRadioOperations, IDisposable
    {
        private List<Connection> connectionList = new List<Connection>();
        private List<Tuple<string, string>> usbVAEventLog = new List<Tuple<string, string>>();

        public event RadioExtractDelegate RadioExtracted;
        public event RadioExtractCompletedDelegate RadioExtractCompleted;
        public event RadioExtractUPDelegate RadioUPExtracted;
        public event RadioConnectionDelegate USBConnectionChanged;
        public event RadioOperationDelegate USBRadioOperationCompleted;
        public event Action<string, Connection> ConnectionToSpecificEsnVerified;
        public event RadioDataChangedDelegate RadioDataModified;
        public event RadioDataChangedDelegate RemoveConfigFile;
        public event RadioDataChangedDelegate RadioConfigFileExtracted;
        public event RadioDataChangedDelegate UserProfileDiscovered;
        public event RadioDataChangedDelegate RadioConfigFileExtractedSaved;
        public event RadioDataChangedDelegate RadioProgramCompleted;
        public event RadioDataChangedDelegate RadioOperationFailed;
        public event RadioDataChangedDelegate RadioGetInfoFailed;
        public event ProgressDelegate RadioEventProgress;
        public event ProgressDelegate FeatureDataProgress;
        public event ProgressDelegate InstallSplashScreenProgress;
        public event Action<string, bool> RadioLogExtractCompleted;
        
        public USBIOCOMLib.USBIOInterface3 m_USBInterface;

        private const string XG_USB_GUID = "{693BEEDD-9767-47d8-8288-6B5FBA744B2B}";

        public const string XML_NODE_RPM_PLANINFO = "missionPlan/rpmInfo/planInfo";
        private const string XML_NODE_PLANINFO = "missionPlan/cpaInfo/planInfo";
        private const string XML_ATTR_NAME = "name";
        private const string XML_ATTR_DESCRIPTION = "description";
        private const string XML_NODE_PLAN_TYPE = "missionPlan/xg100PMissionLoad";
        private const string XML_NODE_MOB_PLAN_TYPE = "missionPlan/MissionLoadXG100M";

        private List<MissionPlanProgramInfo> m_missionPlans = null;

        private List<MissionPlanProgramInfo> m_plansToProgram = null;

        private ConnectionManager _operations;
        public bool readSuccessSound = false;
        public bool loadCodeSuccessSound = false;

        private int inforetrivedcount = 0;

        public bool isMoreFileAvailableToRead = false;
        public USBAndBluetoothRadioOperations(ConnectionManager operations)
        {
            _operations = operations;
        }
        /// <summary>
        /// Finalizer: it cancels every task in the static ConnectionManager.Taskcollection, not
        /// just the tasks started by this instance, so collecting any instance stops all radios'
        /// running tasks.
        /// </summary>
        ~USBAndBluetoothRadioOperations()
        {
            if (ConnectionManager.Taskcollection.Count > 0)
            {
                foreach (var item in ConnectionManager.Taskcollection.Values)
                {
                    item.Taskcancel.Cancel();
                }

            }
            m_missionPlans = null;
            m_plansToProgram = null;
            m_USBInterface = null;
        }

        private void Application_ThreadExit(object sender, EventArgs e)
        {
        }

        private void Application_ApplicationExit(object sender, EventArgs e)
        {
        }

        #region to extract multiple radio

        #region to extract all personality files(User Profile,TCI,BCD, etc)
        /// <summary>
        /// Timer callback that reports InProgress once and then stops the timer, so it acts as a
        /// one-shot delay rather than a repeating tick.
        /// </summary>
        public static void ExtractTimer(IProgress<RadioTaskAsyncExProgress> prog, RadioTaskAsyncExProgress args, System.Timers.Timer t)
        {
            args.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.InProgress;
            prog.Report(args);
            t.Stop();
        }

        /// <summary>
        /// call back method for the ruuning thread
        /// </summary>
        /// <param name="prog"></param>
        /// 
        private static void timer_ellap(IProgress<RadioTaskAsyncExProgress> prog, RadioTaskAsyncExProgress cprog, System.Timers.Timer t)
        {
            cprog.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.InProgress;
            cprog.ErrorString = "The radio is performing a task. Please wait till the operation is complete";
            prog.Report(cprog);
            t.Stop();
        }
        #endregion
        /// <summary>
        /// This method is used to extract the Personality Files(UP, TCI, BCD)
        /// </summary>
        /// <param name="index">Radio list</param>
        /// <param name="selectedRadio">selected file names</param>
        public async void ExtractRadio(Connection[] index, string[] selectedRadio, int readCount, bool isVA = false, bool isMoreFileToRead = false)
        {
            // Does nothing unless at least one USB radio is registered and both the radio list and
            // the file list are non-empty.
            if ((_operations[RadioConnType.USB].Count != 0) && (index != null && index.Length > 0 && selectedRadio != null && selectedRadio.Length > 0))
            {
                // Stored on the instance so progress handlers can tell whether another read pass
                // follows this one.
                isMoreFileAvailableToRead = isMoreFileToRead;
                // One Progress object per radio, kept index-aligned with progEngines. Progress<T>
                // captures the synchronization context it is created on, so the handlers run on
                // the caller's (UI) thread.
                IProgress<RadioTaskAsyncExProgress>[] progressJob = new Progress<RadioTaskAsyncExProgress>[index.Length];
                List<IBaseEngine> progEngines = new List<IBaseEngine>();
                try
                {
                    for (int a = 0; a < index.Length; a++)
                    {
                        Progress<RadioTaskAsyncExProgress> progress = new Progress<RadioTaskAsyncExProgress>();
                        // The cast assumes every entry is a USBConnection. A Bluetooth or other
                        // connection throws InvalidCastException, which is caught below.
                        progEngines.Add(((USBConnection)index[a]).Programmer.ProgEngine);
                        progressJob[a] = progress;
                        progress.ProgressChanged += ExtractRadioProgressChanged;
                    }
                }
                catch(Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage("Exception occured in extract personality operation", ex);
                }
                // Runs even if the loop above threw, so the arrays may be only partly filled at
                // this point.
                RadioAsyncTaskExecution.ExtractRadio(progressJob, progEngines, index.ToList(), selectedRadio, RadioConnType.USB, isVA, readCount, isMoreFileAvailableToRead);
            }

        }
        /// <summary>
        /// This Method is used extract feature data from radio(s) (SKF and AT2 files)
        /// </summary>
        /// <param name="index">radio(s) list</param>
        public async void ExtractFeatureData(Connection[] index)
        {
            // Feature data extraction uses the same ProgEngine as personality extraction, but has
            // its own progress handler.
            if ((_operations[RadioConnType.USB].Count != 0) && (index != null && index.Length > 0))
            {
                IProgress<RadioTaskAsyncExProgress>[] progressJob = new Progress<RadioTaskAsyncExProgress>[index.Length];
                List<IBaseEngine> progEngines = new List<IBaseEngine>();
                try
                {
                    for (int a = 0; a < index.Length; a++)
                    {
                        Progress<RadioTaskAsyncExProgress> progress = new Progress<RadioTaskAsyncExProgress>();
                        progEngines.Add(((USBConnection)index[a]).Programmer.ProgEngine);
                        progressJob[a] = progress;
                        progress.ProgressChanged += ExtractFeatureDataProgressChanged;
                    }
                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage("Exception occured in extract feature data operation", ex);
                }
                RadioAsyncTaskExecution.ExtractFeatureData(progressJob, progEngines, index.ToList(), RadioConnType.USB);
            }

        }
       
        /// <summary>
        /// This method is used to extract the Voice Annunciation Files
        /// </summary>
        /// <param name="index">Radio list</param>
        /// <param name="audioFiles">VA File names</param>
        public async void ExtractVAFiles(Connection[] index, string[] audioFiles)
        {
            // Resets the VA event log so each VA operation starts with an empty list of entries.
            usbVAEventLog = new List<Tuple<string, string>>();
            if ((_operations[RadioConnType.USB].Count != 0) && (index != null && index.Length > 0))
            {
                IProgress<RadioTaskAsyncExProgress>[] progressJob = new Progress<RadioTaskAsyncExProgress>[index.Length];
                List<IBaseEngine> progEngines = new List<IBaseEngine>();
                try
                {
                    for (int a = 0; a < index.Length; a++)
                    {
                        Progress<RadioTaskAsyncExProgress> progress = new Progress<RadioTaskAsyncExProgress>();
                        // VA operations use VAProgEngine, not ProgEngine. If the VA engine was
                        // never created for this radio, a null engine is added here.
                        progEngines.Add(((USBConnection)index[a]).Programmer.VAProgEngine);
                        progressJob[a] = progress;
                        progress.ProgressChanged += ExtractVAFilesProgressChanged;
                    }
                }
                catch(Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Translator.Translate.Translate("VAExtractError").ToString(), ex);
                }
                RadioAsyncTaskExecution.ExtractRadio(progressJob, progEngines, index.ToList(), audioFiles, RadioConnType.USB, true);
            }

        }
        /// <summary>
        /// This method is used to extract the Personality Files(BLOB and HELP KIT FILES)
        /// </summary>
        /// <param name="index">Radio list</param>
        /// <param name="userProfiles">selected file names</param>
        public async void ExtractUPFiles(Connection[] index, string[] userProfiles, int readCount, bool isMoreUpFileToRead)
        {

            // Unlike ExtractRadio, an empty or null userProfiles array is not rejected here.
            if ((_operations[RadioConnType.USB].Count != 0) && (index != null && index.Length > 0))
            {
                IProgress<RadioTaskAsyncExProgress>[] progressJob = new Progress<RadioTaskAsyncExProgress>[index.Length];
                List<IBaseEngine> progEngines = new List<IBaseEngine>();
                try
                {
                    for (int a = 0; a < index.Length; a++)
                    {
                        Progress<RadioTaskAsyncExProgress> progress = new Progress<RadioTaskAsyncExProgress>();
                        progEngines.Add(((USBConnection)index[a]).Programmer.ProgEngine);
                        progressJob[a] = progress;
                        progress.ProgressChanged += ExtractUPProgressChanged;
                    }
                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Translator.Translate.Translate("UPExtractError").ToString(), ex);
                }
                // The trailing true marks this call as a user-profile extraction to the shared
                // ExtractRadio path.
                RadioAsyncTaskExecution.ExtractRadio(progressJob, progEngines, index.ToList(), userProfiles, RadioConnType.USB, false, readCount,isMoreUpFileToRead, true);
            }

        }
        #endregion to extract all personality files(User Profile,TCI,BCD, etc)
        #region to remove single or multiple files from radio
        /// <summary>
        /// This method is used to remove the Voice Annunciation audio files
        /// </summary>
        /// <param name="index">Radio list</param>
        /// <param name="audioFiles">VA file names</param>
        public async void RemoveVAFiles(Connection[] index, string[] audioFiles)
        {
            // Fresh VA event log for this removal batch.
            usbVAEventLog = new List<Tuple<string, string>>();
            if ((_operations[RadioConnType.USB].Count != 0) && (index != null && index.Length > 0))
            {
                IProgress<RadioTaskAsyncExProgress>[] progressJob = new Progress<RadioTaskAsyncExProgress>[index.Length];
                List<IBaseEngine> progEngines = new List<IBaseEngine>();
                try
                {
                    for (int a = 0; a < index.Length; a++)
                    {
                        Progress<RadioTaskAsyncExProgress> progress = new Progress<RadioTaskAsyncExProgress>();
                        progEngines.Add(((USBConnection)index[a]).Programmer.VAProgEngine);
                        progressJob[a] = progress;
                        progress.ProgressChanged += RemoveVAProgressChanged;
                    }
                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Translator.Translate.Translate("VADeleteError").ToString(), ex);
                }
                RadioAsyncTaskExecution.RemoveRadio(progressJob, progEngines, index.ToList(), audioFiles, RadioConnType.USB, true);
            }

        }
        #endregion  to remove single or multiple files from radio

        #region to program VA files
        //VA Programming
        /// <summary>
        /// This method is used to Program the single or multiple Voice Annunciation Audio files
        /// </summary>
        /// <param name="index">Selected Radio(s)</param>
        /// <param name="audioFiles">VA file names</param>
        public async void ProgramVA(Connection[] index, string[] audioFiles)
        {
            usbVAEventLog = new List<Tuple<string, string>>();
            if ((_operations[RadioConnType.USB].Count != 0) && (index != null && index.Length > 0))
            {
                IProgress<RadioTaskAsyncExProgress>[] progressJob = new Progress<RadioTaskAsyncExProgress>[index.Length];
                List<IBaseEngine> progEngines = new List<IBaseEngine>();
                try
                {
                    for (int a = 0; a < index.Length; a++)
                    {
                        Progress<RadioTaskAsyncExProgress> progress = new Progress<RadioTaskAsyncExProgress>();

                        // Creates the VA engine lazily on the first VA programming. It reuses the
                        // USB transport already opened by ProgEngine, so ProgEngine must exist
                        // before this point.
                        if (((USBConnection)index[a]).Programmer.VAProgEngine == null)
                        {
                            ((USBConnection)index[a]).Programmer.VAProgEngine = GetNewInstanceOfVAProgrammingEngine();
                            TorteMex.FillLoaderEngine.USBTransport filltrans = null;
                            filltrans = (TorteMex.FillLoaderEngine.USBTransport)(((USBConnection)index[a]).Programmer.ProgEngine.GetAssociatedTransport());
                            ((USBConnection)index[a]).Programmer.VAProgEngine.SetFillTransportToActOn(filltrans);
                            ((USBConnection)index[a]).Programmer.VAProgEngine.XGConnection = index[a];
                            // Starts the engine with an empty audio file list. The files to
                            // program are passed separately to ProgramRadio.
                            List<string> VAFilesList = new List<string>();
                            ((USBConnection)index[a]).Programmer.VAProgEngine.AudioFilesList = VAFilesList.ToArray();
                        }
                        progEngines.Add(((USBConnection)index[a]).Programmer.VAProgEngine);
                        progressJob[a] = progress;
                        ((USBConnection)index[a]).RadioInfo.Connection = (USBConnection)index[a];
                        progress.ProgressChanged += ProgramVAProgressChanged;
                    }
                }
                catch(Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Translator.Translate.Translate("VAProgramError").ToString(), ex);
                }
                // The null argument and true select the VA programming path in the shared
                // ProgramRadio routine.
                RadioAsyncTaskExecution.ProgramRadio(progressJob, progEngines, index.ToList(), audioFiles, null, true, RadioConnType.USB);
            }

        }
        #endregion to program VA files

        #region to extract event logs
        /// <summary>
        /// Used to extract radio event log
        /// </summary>
        /// <param name="conn"></param>
        public async void ExtractRadioEventLog(Connection conn)
        {
            // Single-radio job. Arrays of length one keep the shared multi-radio API.
            IProgress<RadioTaskAsyncExProgress>[] progressJob = new Progress<RadioTaskAsyncExProgress>[1];
            List<IBaseEngine> progEngines = new List<IBaseEngine>();
            try
            {


                Progress<RadioTaskAsyncExProgress> progress = new Progress<RadioTaskAsyncExProgress>();
                progEngines.Add(((USBConnection)conn).Programmer.ProgEngine);
                progressJob[0] = progress;
                progress.ProgressChanged += ExtractRadioProgressChanged;
            }
            catch(Exception ex)
            {
                ConnectionManager.DisplayExceptionMessage("Error Extracting Radio Event Log", ex);
            }
            // A single empty file name is passed as the selection for the event-log extraction.
            RadioAsyncTaskExecution.ExtractRadio(progressJob, progEngines, new List<Connection>() { conn }, new string[] { "" }, RadioConnType.USB);
        }
        #endregion to extract event logs

        #region Retrive the Radio Info using retrive info of multiple radio
#if STALE_MULTIPLERADIOGETINFO // second copy of MultipleRadioGetInfo; the built one is in USBAndBluetoothRadioOperations.GetInfo.cs
        public async void MultipleRadioGetInfo(bool isRefresh = false, string[] radioNames = null)
        {
            IProgress<RadioTaskAsyncExProgress>[] progressJob = null;
            // Refuses to query radios while a download is running and shows a warning instead.
            if (ConnectionManager.IsDownLoadOperationInProgress)
            {
                RPM2_Utilities.ProgressBar.StopProgressbarWithMessage(TorteMex.TALMENEX.RPM.Utilities.Constants.DownloadInProgressWarning);
                return;
            }

            // A refresh always runs, even with no registered USB radios. Otherwise it runs only
            // when USB radios exist.
            if ((_operations[RadioConnType.USB].Count != 0 && isRefresh == false) || isRefresh == true)
            {
                List<Connection> conList = _operations[RadioConnType.USB];
                progressJob = new Progress<RadioTaskAsyncExProgress>[conList.Count];
                List<IBaseEngine> progEngines = new List<IBaseEngine>();
                for (int i = 0; i < conList.Count; i++)
                {
                    Progress<RadioTaskAsyncExProgress> progress = new Progress<RadioTaskAsyncExProgress>();
                    progEngines.Add(((USBConnection)conList[i]).Programmer.ProgEngine);
                    progressJob[i] = progress;
                    progress.ProgressChanged += RadioGetInfoProgressChanged;
                }
                // RadioGetInfo is moved off the UI thread. Progress reports still return to the
                // thread that created each Progress object.
                await Task.Run(() =>
                { RadioAsyncTaskExecution.RadioGetInfo(progressJob, progEngines, isRefresh, radioNames, RadioConnType.USB); });
            }
        }
#endif

        /// <summary>
        /// This method has to work independently for radio ops voice annunciation tab
        /// </summary>
        /// <param name="radioType"></param>
        /// <param name="radioConnection"></param>
        public async void VASingleRadioGetInfo(RadioConnType radioType, Connection radioConnection)
        {
            // Works with any connection type passed in, but the cast below still requires a
            // USBConnection.
            if ((_operations[radioType].Count != 0) && radioConnection != null)
            {
                IProgress<RadioTaskAsyncExProgress>[] progressJob = new Progress<RadioTaskAsyncExProgress>[1];
                List<IBaseEngine> progEngines = new List<IBaseEngine>();
                try
                {
                    Progress<RadioTaskAsyncExProgress> progress = new Progress<RadioTaskAsyncExProgress>();
                    // Uses the VA engine, so the VA tab can refresh without touching the
                    // personality engine.
                    progEngines.Add((((USBConnection)radioConnection).Programmer.VAProgEngine));
                    progressJob[0] = progress;
                    progress.ProgressChanged += VASingleRadioGetInfoProgressChanged;

                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Translator.Translate.Translate("VAGetInfoFailed").ToString(), ex);
                }
                await Task.Run(() => { RadioAsyncTaskExecution.RadioGetInfo(progressJob, progEngines, true, null, radioType); });
            }
        }

        /// <summary>
        /// This method has to work independently for radio ops user profiles
        /// </summary>
        /// <param name="radioType"></param>
        /// <param name="radioConnection"></param>
        public async void UPSingleRadioGetInfo(RadioConnType radioType, Connection radioConnection)
        {
            if ((_operations[radioType].Count != 0) && radioConnection != null)
            {
                IProgress<RadioTaskAsyncExProgress>[] progressJob = new Progress<RadioTaskAsyncExProgress>[1];
                List<IBaseEngine> progEngines = new List<IBaseEngine>();
                try
                {
                    Progress<RadioTaskAsyncExProgress> progress = new Progress<RadioTaskAsyncExProgress>();
                    progEngines.Add(((USBConnection)radioConnection).Programmer.ProgEngine);
                    progressJob[0] = progress;
                    progress.ProgressChanged += UPSingleRadioGetInfoProgressChanged;
                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Translator.Translate.Translate("UPGetInfoFailed").ToString(), ex);
                }
                // true forces a refresh for this one radio; the null means no name filter.
                await Task.Run(() => { RadioAsyncTaskExecution.RadioGetInfo(progressJob, progEngines, true, null, radioType); });
            }
        }

        #endregion Retrive the Radio Info using retrive info of multiple radio

        #region Deactivation of User Profiles
        /// <summary>
        /// This method deactivates all user profiles except BLOB
        /// </summary>
        /// <param name="radioConnection"></param>
        public async void Deactivate(Connection radioConnection)
        {
            if ((_operations[RadioConnType.USB].Count != 0) && radioConnection != null)
            {
                IProgress<RadioTaskAsyncExProgress>[] progressJob = new Progress<RadioTaskAsyncExProgress>[1];
                List<IBaseEngine> progEngines = new List<IBaseEngine>();
                try
                {
                    Progress<RadioTaskAsyncExProgress> progress = new Progress<RadioTaskAsyncExProgress>();
                    progEngines.Add(((USBConnection)radioConnection).Programmer.ProgEngine);
                    progressJob[0] = progress;
                    progress.ProgressChanged += DeactivateProgressChanged;

                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Translator.Translate.Translate("DeactivateUserProfileFailed").ToString(), ex);
                }
                RadioAsyncTaskExecution.Deactivate(progressJob, progEngines, radioConnection, RadioConnType.USB);
            }
        }
        #endregion Deactivation of User Profiles

        #region activate file
        /// <summary>
        /// One entry point for both actions: isActivate chooses between activating and removing the
        /// selected files. isUP marks them as user-profile files.
        /// </summary>
        public async void ActivateOrRemoveFiles(Connection[] index, string[] selectedFiles, bool isActivate, int readCount, bool isUP = false)
        {
            if ((_operations[RadioConnType.USB].Count != 0) && (index != null && index.Length > 0))
            {
                IProgress<RadioTaskAsyncExProgress>[] progressJob = new Progress<RadioTaskAsyncExProgress>[index.Length];
                List<IBaseEngine> progEngines = new List<IBaseEngine>();
                try
                {
                    for (int a = 0; a < index.Length; a++)
                    {
                        Progress<RadioTaskAsyncExProgress> progress = new Progress<RadioTaskAsyncExProgress>();
                        progEngines.Add(((USBConnection)index[a]).Programmer.ProgEngine);
                        progressJob[a] = progress;
                        progress.ProgressChanged += ActivateOrRemoveProgressChanged;
                    }
                }
                catch (Exception ex)
                {
                    ConnectionManager.DisplayExceptionMessage(Translator.Translate.Translate("ActivateOrRemoveFileException").ToString(), ex);
                }
                RadioAsyncTaskExecution.ActivateOrRemoveFiles(progressJob, progEngines, index.ToList(), selectedFiles, RadioConnType.USB, isActivate, readCount, isUP);
            }
        }
        #endregion activate file

        /// <summary>
        /// Wires the engine's callbacks to this instance. Every engine created here keeps a
        /// reference to this object through these handlers.
        /// </summary>
        private XGProgrammingEngine GetNewInstanceOfXGProgrammingEngine()
        {
            XGProgrammingEngine programmingEngine = new XGProgrammingEngine();

            programmingEngine.RadioInfoRetrieved += new XGProgrammingEngine.RadioInfoRetrievedHandler(m_programmingEngine_RadioInfoRetrieved);
            programmingEngine.ActionCompleted += new XGProgrammingEngine.ActionCompletedHandler(m_programmingEngine_ActionCompleted);
            programmingEngine.MissionPlansExtracted += new XGProgrammingEngine.MissionPlansExtractedHandler(m_programmingEngine_MissionPlansExtracted);
            programmingEngine.MissionPlansUPExtracted += new XGProgrammingEngine.MissionPlansUPExtractedHandler(m_programmingEngine_MissionPlansUPExtracted);
            return programmingEngine;
        }

        /// <summary>
        /// The VA engine reports progress through its own ProgressChanged event as well as info and
        /// completion.
        /// </summary>
        private VAProgrammingEngine GetNewInstanceOfVAProgrammingEngine()
        {
            VAProgrammingEngine programmingEngine = new VAProgrammingEngine();

            programmingEngine.RadioInfoRetrieved += new VAProgrammingEngine.RadioInfoRetrievedHandler(this.m_programmingEngine_VARadioInfoRetrieved);
            programmingEngine.ActionCompleted += new VAProgrammingEngine.ActionCompletedHandler(this.m_programmingEngine_VAActionCompleted);
            programmingEngine.ProgressChanged += new VAProgrammingEngine.ProgressChangedHandler(m_programmingEngine_VAProgressChanged);

            return programmingEngine;
        }
        #region helper methods
        private void DeleteConnections(string radioName, RadioTaskAsyncExProgress progress = null)
        {
            try
            {
                // The radio is removed from the manager before listeners are told. Handlers of
                // USBConnectionChanged therefore no longer find it in the list.
                ConnectionManager.GetConnectionManager().RemoveSpecificRadioFromRadioList(RadioConnType.USB, radioName);
                if (USBConnectionChanged != null)
                    USBConnectionChanged(RadioConnectionOperation.Removed, RadioConnType.USB, radioName, false);
                        
                if (progress != null)
                {
                    // Stops the radio's timer so it cannot fire a report for a connection that is
                    // being dropped.
                    progress.currentCon.CurrentTimer.Stop();
                    progress.currentCon.Currentprogress = null;
                    progress.IsRadioDisconnected = false;
                    progress.currentCon = null;
                    progress.progeng = null;
                    // Only clears the local parameter. The caller's reference is unaffected, but
                    // the fields cleared above are shared.
                    progress = null;
                }
                Logger.Info(Logger.ScreenType.BackEnd, nameof(USBAndBluetoothRadioOperations), "DeleteConnections(string radioName, RadioTaskAsyncExProgress progress = null)", "Radio Operations", ".", "Connection removed successfully", radioName);
            }
            catch (Exception ex)
            {
                ConnectionManager.DisplayExceptionMessage("Delete Connections Failed!", ex);
            }
        }

        #endregion helper methods

        #region CALLBACK APIS

        public void m_programmingEngine_RadioInfoRetrieved(object sender, XGProgrammingEngine.RadioInformation radio)
        {
            // Any info callback clears the in-progress flag, even one whose name matches no known
            // connection.
            isgetinfoinprogress = false;
            bool addRadio = false;
            string radioName = string.Empty;
            foreach (USBConnection curRadio in connectionList)
            {
                // Matching is by the engine's RadioName. The VA callback below matches on
                // RadioSerialNumber instead.
                if (curRadio.Programmer.ProgEngine.RadioName == radio.Name)
                {
                    USBConnection USBRadio = curRadio;
                    if (curRadio.Programmer.ProgEngine != null)
                        curRadio.Programmer.ProgEngine.XGConnection = USBRadio;
                    if (curRadio.Programmer.VAProgEngine != null)
                        curRadio.Programmer.VAProgEngine.XGConnection = USBRadio;
                    // Adds 25% only while no final status has been set, so a finished or failed
                    // operation's percentage is left alone.
                    if (curRadio.Currentprogress.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.None)
                    {
                        curRadio.Currentprogress.ProgressPercentage += 25;
                        curRadio.Report.Report(curRadio.Currentprogress);
                    }
                    // The chassis serial number is the preferred key. The engine's radio name is
                    // used only when the serial is empty.
                    radioName = string.IsNullOrEmpty(radio.ChInfo.ChSerialNumber) == false ? radio.ChInfo.ChSerialNumber : radio.Name;
                    // A radio already registered under this key is passed in, so its existing
                    // details are merged rather than replaced.
                    if (!_operations[RadioConnType.USB].Contains(radioName))
                    {
                        USBRadio.SetRadioDetails(radio, (XGProgrammingEngine)sender);
                    }
                    else
                    {
                        USBRadio.SetRadioDetails(radio, (XGProgrammingEngine)sender, true, _operations[radioName, RadioConnType.USB]);
                    }
                    
                    // For the XG100P_M model the serial number is taken from the chassis info,
                    // overriding the earlier value.
                    if (curRadio.RadioName == RadioNames.XG100P_M)
                        curRadio.RadioSerialNumber = radio.ChInfo.ChSerialNumber;
                    if (ConnectionToSpecificEsnVerified != null)
                        ConnectionToSpecificEsnVerified(USBRadio.RadioSerialNumber, USBRadio);
                    // While an LTE request is pending, the method returns here. The timer keeps
                    // running, the radio is not stored in the manager, no Added event fires, and
                    // the progress bar is not stopped.
                    if (curRadio.LteRequest != LTEPEMRequest.None)
                        return;
                    else
                        addRadio = true;
                    curRadio.CurrentTimer.Stop();
                    // Stores or overwrites the connection under the serial-based key, so a
                    // reconnected radio replaces its old entry.
                    _operations[radioName, RadioConnType.USB] = USBRadio;
                    // Counts radios that have answered. When every connection in connectionList
                    // has reported, the batch is marked successful and the count restarts at zero.
                    // Example: with 3 connections, the third callback triggers the completion
                    // block.
                    inforetrivedcount++;
                    bool allInfoRetrieved = inforetrivedcount >= connectionList.Count;
                    if (allInfoRetrieved)
                        inforetrivedcount = 0;
                    if (allInfoRetrieved && curRadio.Currentprogress.ProgressStatus == RadioTaskProgress.ProgressStatusEnum.None)
                    {
                        inforetrivedcount = 0;
                        curRadio.Currentprogress.CurrentIndex = 1;
                        curRadio.Currentprogress.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.Successful;
                        // Held at 99 rather than 100, and marked Success through ProgressStatus.
                        curRadio.Currentprogress.ProgressPercentage = 99;
                        curRadio.Currentprogress.ErrorString = Translator.Translate.Translate("RadiogetInfo").ToString(); ;
                        foreach (var process in curRadio.Currentprogress.ProcessCollections)
                        {
                            process.processstatus = RadioTaskProgress.ProgressStatusEnum.Successful.ToString();
                        }
                        curRadio.Report.Report(curRadio.Currentprogress);
                        // Reads the enum member's DescriptionAttribute for the log. A RadioNames
                        // value without that attribute makes the [0] index throw.
                        if (curRadio != null)
                            _operations.EventLogForRadioOperations(curRadio.Currentprogress.ErrorString
                                                                   ,
                                                                  curRadio.RadioSerialNumber
                                                                     , ((DescriptionAttribute)(curRadio.RadioName)
                                                                     .GetType()
                                                                     .GetField(curRadio.RadioName.ToString())
                                                                     .GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description
                                                                     , curRadio.RadioType.ToString()
                                                                     , "ReadRadioInfo"
                                                                     , string.Empty
                                                                     , string.Empty
                                                                     , string.Empty
                                                                     , strCompleted
                                                                     , EventLogEntryType.Information
                                                                     );
                        Logger.Info(Logger.ScreenType.BackEnd, nameof(USBAndBluetoothRadioOperations), "m_programmingEngine_RadioInfoRetrieved(object sender, XGProgrammingEngine.RadioInformation radio)", "Radio Operations", "Radio Information Retrieved successfully");
                    }
                    break;
                }
            }

            // Added is raised only when a radio was actually matched and not held back by an LTE
            // request.
            if (USBConnectionChanged != null & addRadio)
            { USBConnectionChanged(RadioConnectionOperation.Added, RadioConnType.USB, radioName, false); }
            // Reached for unmatched radios too, so the progress bar stops even when no connection
            // matched.
            RPM2_Utilities.ProgressBar.StopProgressbar();
        }

        public void m_programmingEngine_VARadioInfoRetrieved(object sender, XGProgrammingEngine.RadioInformation radio)
        {
            foreach (USBConnection curRadio in connectionList)
            {
                // A VA response is matched by serial number. This relies on the USB info callback
                // having already set RadioSerialNumber.
                if (curRadio.RadioSerialNumber == radio.Name)
                {
                    USBConnection USBRadio = curRadio;
                    if (curRadio.Programmer.VAProgEngine != null)
                        curRadio.Programmer.VAProgEngine.XGConnection = USBRadio;
                    // Same key rule as the USB callback: chassis serial first, then the radio
                    // name.
                    string radioName = string.IsNullOrEmpty(radio.ChInfo.ChSerialNumber) == false ? radio.ChInfo.ChSerialNumber : radio.Name;
                    if (!_operations[RadioConnType.USB].Contains(radioName))
                    {
                        USBRadio.SetVARadioDetails(radio, (VAProgrammingEngine)sender);
                    }
                    else
                    {
                        USBRadio.SetVARadioDetails(radio, (VAProgrammingEngine)sender, true, _operations[radioName, RadioConnType.USB]);
                    }
                    Logger.Info(Logger.ScreenType.VoiceAnnunciation, nameof(USBAndBluetoothRadioOperations), "m_programmingEngine_VARadioInfoRetrieved(object sender, RadioInformation radio)", "Radio Operations", "VA Radio Information Retrieved successfully");
                    break;
                }
            }
            RPM2_Utilities.ProgressBar.StopProgressbar();
        }
        #endregion CALLBACK APIS
    }
}
