/*
 * Runs radio reads, writes and maintenance jobs on background tasks, one per connection. The
 * public entry points choose an action type and a translated description, then hand Run or RunInfo
 * a delegate that calls the engine method matching the engine's concrete type. Run ties each job
 * to the connection's entry in ConnectionManager.Taskcollection, using its progress slot and
 * cancellation token. RunInfo stores the progress on the connection itself and tracks its own
 * cancellation sources in GetinfoTasks. Any exception from the status start or the engine call is
 * caught and reported as a failed status, so a job never faults its task.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Jalvelin.AAC;
using libNetRadioDiscovery;
using RPM2_Utilities;
using TorteMex.TALMENEX.RPM.XG100P.RadioComms;
using VoiceAnnunciation;
using static RPM2_Utilities.Translator;

namespace RPM2_RadioOperations
{
    /// <summary>
    /// Runs every radio job: one task per connection, started under the connection's
    /// cancellation token in ConnectionManager.Taskcollection. A job's progress object is set up
    /// through ConnectionManager.StatusStart (status panel and timers), the engine of the
    /// connection's transport does the work and ends the job through its completion events.
    /// Writes first ask the view model for the data through RadioProgram, RadioUPProgram or
    /// ProgramCOMradio.
    /// </summary>
    public static class RadioAsyncTaskExecution
    {
        /// <summary>
        /// Raised once per selected personality inside a write task, on a worker thread. With no
        /// subscriber, every plan fails validation in ProgramRadio.
        /// </summary>
        public static event RadioProgramDelegate RadioProgram;
        /// <summary>
        /// Raised once per selected user profile in ProgramUPRadio. Its returned plan is sent
        /// without further checks.
        /// </summary>
        public static event RadioProgramUPDelegate RadioUPProgram;
        /// <summary>
        /// Raised before each COM personality write. A non-empty error stops the remaining
        /// personalities of that radio.
        /// </summary>
        public static event ProgramCOMDelegate ProgramCOMradio;

        /// <summary>Cancellation sources of the running radio-info reads.</summary>
        public static List<CancellationTokenSource> GetinfoTasks = new List<CancellationTokenSource>();

        /// <summary>
        /// Status timer interval handed to ConnectionManager.StatusStart, in milliseconds as far as
        /// that call uses it.
        /// </summary>
        private const int StatusTimerInterval = 1000;

        #region Helpers
        /// <summary>
        /// COM connections are keyed by device path and all others by radio serial number. This
        /// must match the key under which the task entry was stored in Taskcollection.
        /// </summary>
        private static string Key(Connection con)
        {
            COMConnection com = con as COMConnection;
            return com != null ? com.COMDevicePath : con.RadioSerialNumber;
        }

        /// <summary>
        /// Uses CancellationToken.None when the connection has no task entry, so the job then
        /// cannot be cancelled through the collection. A token passed to Task.Run only stops the
        /// task from starting; it does not stop work that is already running.
        /// </summary>
        private static CancellationToken Token(Connection con)
        {
            TaskCurrentCollection task;
            return ConnectionManager.Taskcollection.TryGetValue(Key(con), out task) ? task.Taskcancel.Token : CancellationToken.None;
        }

        /// <summary>
        /// Either flag counts: a mobile radio attached to the connection, or a radio name of a
        /// mobile type.
        /// </summary>
        private static bool IsMobile(Connection con)
        {
            return con.IsMobileRadioAttached || CommonFunctionalities.IsMobileType(con.RadioName);
        }

        /// <summary>
        /// Builds a job's progress object and, when the connection has a task entry, also stores it
        /// as that entry's Progress. This is why the args must be created before the job starts.
        /// </summary>
        private static RadioTaskAsyncExProgress NewArgs(Connection con, RadioConnType type, ActionType action)
        {
            RadioTaskAsyncExProgress args = new RadioTaskAsyncExProgress();
            args.CurrentRadioType = type;
            args.CurrentAction = action;
            args.RadioSerialNumber = con.RadioSerialNumber;
            args.Name = Key(con);
            TaskCurrentCollection task;
            if (ConnectionManager.Taskcollection.TryGetValue(Key(con), out task))
                task.Progress = args;
            return args;
        }

        /// <summary>Starts the job's status (panel entry, timers) and runs the work on its own task.</summary>
        private static void Run(IProgress<RadioTaskAsyncExProgress>[] progress, IList<IBaseEngine> engines, IList<Connection> cons,
            RadioConnType type, ActionType action, string description, List<string> items,
            Action<IBaseEngine, Connection, RadioTaskAsyncExProgress, IProgress<RadioTaskAsyncExProgress>, int> work)
        {
            // Stops at the shortest of the three lists. For example, 3 connections with 2 progress
            // objects start only 2 jobs.
            for (int i = 0; i < cons.Count && i < progress.Length && i < engines.Count; i++)
            {
                // Copies the loop variable because all iterations of a for loop share one
                // variable. A lambda that captured i directly would see its final value.
                int index = i;
                IBaseEngine engine = engines[i];
                Connection con = cons[i];
                // Null engines or connections are skipped, but the later ones keep their own index
                // and progress slot.
                if (engine == null || con == null)
                    continue;
                IProgress<RadioTaskAsyncExProgress> prog = progress[i];
                RadioTaskAsyncExProgress args = NewArgs(con, type, action);
                Task.Run(() =>
                {
                    try
                    {
                        // Status start comes before the work, so the panel entry and timers exist
                        // when the engine begins reporting. If it throws, the work is not run at
                        // all.
                        ConnectionManager.StatusStart(args, prog, description, engine, con, items, description, StatusTimerInterval);
                        work(engine, con, args, prog, index);
                    }
                    catch (Exception ex)
                    {
                        // Only the failure path ends the status here. Success is left to the
                        // engine's completion events.
                        ConnectionManager.FailedStatusUpdate(ex.Message, args, prog);
                    }
                }, Token(con));
            }
        }

        /// <summary>Info reads report to the radio list only: the progress is set on the connection without a panel entry.</summary>
        private static void RunInfo(IProgress<RadioTaskAsyncExProgress>[] progress, IList<IBaseEngine> engines, IList<Connection> cons,
            RadioConnType type, ActionType action, Action<IBaseEngine, Connection> work)
        {
            // Engines are not part of the bound, because a missing or short engine list falls back
            // to the connection's own ProgEngine.
            for (int i = 0; i < cons.Count && i < progress.Length; i++)
            {
                Connection con = cons[i];
                if (con == null)
                    continue;
                IBaseEngine engine = engines != null && i < engines.Count ? engines[i] : con.ProgEngine;
                RadioTaskAsyncExProgress args = NewArgs(con, type, action);
                // Info reads start with no status and an empty process list. UpdateReadStatus
                // later looks up items in that list by name.
                args.ProgressStatus = RadioTaskProgress.ProgressStatusEnum.None;
                args.ProcessCollections = new List<RadioTaskProgress.ProcessCollection>();
                args.progeng = engine;
                args.currentCon = con;
                // The connection keeps the progress and reporter so engine callbacks can report
                // without the task entry. This is the Currentprogress and Report that the
                // read-status code uses.
                con.Currentprogress = args;
                con.Report = progress[i];
                // Each info read gets its own cancellation source, separate from the connection's
                // task entry, so the running reads can be found through GetinfoTasks.
                CancellationTokenSource source = new CancellationTokenSource();
                lock (GetinfoTasks)
                    GetinfoTasks.Add(source);
                Task.Run(() =>
                {
                    try
                    {
                        work(engine, con);
                    }
                    catch (Exception ex)
                    {
                        ConnectionManager.FailedStatusUpdate(ex.Message, args, con.Report);
                    }
                    finally
                    {
                        // Runs on success, failure or exception, so a finished read never stays in
                        // GetinfoTasks.
                        lock (GetinfoTasks)
                            GetinfoTasks.Remove(source);
                    }
                }, source.Token);
            }
        }

        private static string Text(string key)
        {
            // Looks up the translated text for a resource key and returns it as a string.
            return Translate.Translate(key).ToString();
        }
        #endregion

        #region Reads
        public static void ExtractRadio(IProgress<RadioTaskAsyncExProgress>[] progress, List<IBaseEngine> engines, List<Connection> cons, string[] files,
            RadioConnType type, bool isVA = false, int readCount = 0, bool isMoreFileToRead = false, bool isUP = false)
        {
            // A single empty file name means a request for the event log. For example, files =
            // {""} gives GetRadioEventLog and no item list for the status panel.
            bool isEventLog = files.Length == 1 && string.IsNullOrEmpty(files[0]);
            // The VA flag wins over the user-profile flag, and both win over the event-log case.
            ActionType action = isVA ? ActionType.ExtractAudio : isUP ? ActionType.ExtractUPFiles : isEventLog ? ActionType.GetRadioEventLog : ActionType.ExtractFiles;
            string description = Text(isVA ? "ExtractAudio" : isUP ? "ExrtUPread" : "ExrtRadioread");
            Run(progress, engines, cons, type, action, description, isEventLog ? null : files.ToList(), (engine, con, args, prog, i) =>
            {
                // Engine type decides first: a VA engine always extracts VA files whatever isVA
                // says. A COM engine without isVA reads the personality and ignores the file list.
                if (engine is VAProgrammingEngine)
                    ((VAProgrammingEngine)engine).ExtractVAFiles(files);
                else if (engine is XGProgrammingEngine && isUP)
                    ((XGProgrammingEngine)engine).ExtractUPFiles(files, IsMobile(con), readCount, isMoreFileToRead);
                else if (engine is XGProgrammingEngine)
                    ((XGProgrammingEngine)engine).ExtractFiles(files, IsMobile(con), readCount, isMoreFileToRead);
                else if (engine is COMProgrammingEngine && isVA)
                    ((COMProgrammingEngine)engine).ExtractVAFiles(files);
                else if (engine is COMProgrammingEngine)
                    ((COMProgrammingEngine)engine).ReadRadioPersonality();
                else if (engine is WiFiRadioProgrammingEngine)
                    ((WiFiRadioProgrammingEngine)engine).ExtractFiles(files, ((WIFIConnection)con).WifiClient, readCount, isMoreFileToRead, isUP);
            });
        }

        public static void ExtractFeatureData(IProgress<RadioTaskAsyncExProgress>[] progress, List<IBaseEngine> engines, List<Connection> cons, RadioConnType type)
        {
            Run(progress, engines, cons, type, ActionType.ExtractFeatureData, Text("ExtractFeatureData"), null, (engine, con, args, prog, i) =>
            {
                // Engines other than XG and WiFi do nothing here, and the job then depends on the
                // status timers alone.
                if (engine is XGProgrammingEngine)
                    ((XGProgrammingEngine)engine).ExtractFeatureData();
                else if (engine is WiFiRadioProgrammingEngine)
                    ((WiFiRadioProgrammingEngine)engine).ReadFeatureData(((WIFIConnection)con).WifiClient);
            });
        }

        /// <summary>Reads the radio info of newly found radios (VA info, user profiles when asked).</summary>
        public static void ReadRadioInfo(IProgress<RadioTaskAsyncExProgress>[] progress, int count, List<Connection> cons, RadioConnType type,
            bool isVA = false, bool isRefresh = false, int index = -1, bool isUP = false)
        {
            // Picks each connection's engine by transport. USB uses the programmer's VA or normal
            // engine depending on isVA, COM uses its COM engine, and all others use ProgEngine.
            List<IBaseEngine> engines = cons.Select(c => c is USBConnection
                ? (isVA ? ((USBConnection)c).Programmer.VAProgEngine : ((USBConnection)c).Programmer.ProgEngine)
                : c is COMConnection ? ((COMConnection)c).COMEngine : c.ProgEngine).ToList();
            // The action type is GetSupportedAudioFileNames for VA reads and GetInfo otherwise.
            RunInfo(progress, engines, cons, type, isVA ? ActionType.GetSupportedAudioFileNames : ActionType.GetInfo, (engine, con) => GetInfo(engine, isVA, isUP));
        }

        public static void RadioGetInfo(IProgress<RadioTaskAsyncExProgress>[] progress, List<IBaseEngine> engines, bool isRefresh, string[] radioNames, RadioConnType type)
        {
            // Connections come from the engines, so a null engine gives a null connection, which
            // RunInfo skips.
            List<Connection> cons = engines.Select(e => e?.XGConnection).ToList();
            RunInfo(progress, engines, cons, type, ActionType.GetInfo, (engine, con) =>
            {
                // A null name list means every radio. Otherwise only radios whose serial number is
                // listed are read, and the rest get a started progress with no read.
                if (radioNames == null || radioNames.Contains(con.RadioSerialNumber))
                    GetInfo(engine, engine is VAProgrammingEngine, false);
            });
        }

        /// <summary>
        /// The same type dispatch as the extract path: a VA engine reads audio info even when isVA
        /// is false, and isUP only matters for the XG engine.
        /// </summary>
        private static void GetInfo(IBaseEngine engine, bool isVA, bool isUP)
        {
            if (engine is VAProgrammingEngine)
                ((VAProgrammingEngine)engine).GetAudioInfo();
            else if (engine is XGProgrammingEngine && isUP)
                ((XGProgrammingEngine)engine).GetUserProfileInfo();
            else if (engine is XGProgrammingEngine)
                ((XGProgrammingEngine)engine).GetRadioInfo();
            else if (engine is COMProgrammingEngine && isVA)
                ((COMProgrammingEngine)engine).GetAudioInfo();
            else if (engine is COMProgrammingEngine)
                ((COMProgrammingEngine)engine).GetXGRadioInfo();
        }

        public static void GetCOMPortsInfo(IProgress<RadioTaskAsyncExProgress>[] progress, int count, List<Connection> cons, RadioConnType type)
        {
            // No engines are passed, so the delegate's engine is the connection's ProgEngine,
            // which is unused. The connection itself must be a COMConnection; any other type fails
            // the cast and is reported as a failed status.
            RunInfo(progress, null, cons, type, ActionType.GetCOMPortsInfo, (engine, con) => ((COMConnection)con).COMEngine.GetCOMPortsInfo());
        }

        public static void PollCOMPort(IProgress<RadioTaskAsyncExProgress>[] progress, int count, List<IBaseEngine> engines, List<Connection> cons)
        {
            // Always a COM job: the engine must be a COMProgrammingEngine, and the poll reads the
            // XG radio info through it.
            RunInfo(progress, engines, cons, RadioConnType.COM, ActionType.COMPollPort, (engine, con) => ((COMProgrammingEngine)engine).GetXGRadioInfo());
        }
        #endregion

        #region Writes
        /// <summary>Personalities (or VA files) to the radios: the view model turns each selected personality into a plan.</summary>
        public static void ProgramRadio(IProgress<RadioTaskAsyncExProgress>[] progress, List<IBaseEngine> engines, List<Connection> cons, string[] selectedPers,
            ObservableCollection<object> selectedperslist, bool isVA, RadioConnType type)
        {
            // The selected personality names also become the item list for the status panel.
            Run(progress, engines, cons, type, isVA ? ActionType.ProgramVA : ActionType.SendFiles, Text(isVA ? "ProgramVA" : "WritePersonality"), selectedPers.ToList(), (engine, con, args, prog, i) =>
            {
                // VA and COM engines program the given names directly and skip the plan building
                // below.
                if (engine is VAProgrammingEngine)
                {
                    ((VAProgrammingEngine)engine).ProgramVA(selectedPers);
                    return;
                }
                if (engine is COMProgrammingEngine)
                {
                    ((COMProgrammingEngine)engine).ProgramVA(selectedPers);
                    return;
                }
                List<MissionPlanProgramInfo> plans = new List<MissionPlanProgramInfo>();
                string error = string.Empty;
                // Each radio gets a folder named after its serial number under the accessible
                // path. Directory.CreateDirectory does nothing if it already exists.
                string folder = CommonFunctionalities.GetAccessiblePath() + con.RadioSerialNumber;
                Directory.CreateDirectory(folder);
                // Names and view-model objects are paired by position, up to the shorter list.
                for (int p = 0; p < selectedPers.Length && p < selectedperslist.Count; p++)
                {
                    MissionPlanProgramInfo plan = new MissionPlanProgramInfo(null, selectedPers[p], false);
                    // The handler receives the plan with its folder as FullPath and may return a
                    // different plan object.
                    plan.FullPath = folder;
                    if (RadioProgram != null)
                        plan = RadioProgram(ref plan, selectedPers[p], selectedperslist[p], AacClientComponent.Instance.GetElectronicFingerPrint(), con.RadioName, con.RadioSerialNumber, ref error);
                    // A plan fails when an error is set, the plan is null, or it has no Plan and
                    // no file at FullPath. With no handler, FullPath is still the folder, and
                    // File.Exists is false for a directory, so the job fails.
                    if (!string.IsNullOrEmpty(error) || plan == null || (plan.Plan == null && !File.Exists(plan.FullPath)))
                        throw new InvalidOperationException(string.IsNullOrEmpty(error) ? Text("FailRadioWrite") : error);
                    plans.Add(plan);
                }
                // Only XG and WiFi engines send the plans; for other engines the built plans are
                // not sent.
                if (engine is XGProgrammingEngine)
                    ((XGProgrammingEngine)engine).SendFiles(plans, IsMobile(con));
                else if (engine is WiFiRadioProgrammingEngine)
                    ((WiFiRadioProgrammingEngine)engine).SendFiles(plans, ((WIFIConnection)con).WifiClient);
            });
        }

        /// <summary>User profiles to the radios: the view model writes each profile's file.</summary>
        public static void ProgramUPRadio(IProgress<RadioTaskAsyncExProgress>[] progress, List<IBaseEngine> engines, List<Connection> cons, string[] selectedUP,
            ObservableCollection<object> selectedUPlist, RadioConnType type)
        {
            // Unlike ProgramRadio, this path has no VA or COM branch and does not check the plans
            // the handler returns.
            Run(progress, engines, cons, type, ActionType.SendUPFiles, Text("WriteUP"), selectedUP.ToList(), (engine, con, args, prog, i) =>
            {
                string folder = CommonFunctionalities.GetAccessiblePath() + con.RadioSerialNumber;
                Directory.CreateDirectory(folder);
                List<MissionPlanProgramInfo> plans = new List<MissionPlanProgramInfo>();
                for (int p = 0; p < selectedUP.Length && p < selectedUPlist.Count; p++)
                {
                    MissionPlanProgramInfo plan = new MissionPlanProgramInfo(null, selectedUP[p], false);
                    plan.FullPath = folder;
                    if (RadioUPProgram != null)
                        plan = RadioUPProgram(ref plan, selectedUP[p], selectedUPlist[p], con.RadioName, con.RadioSerialNumber);
                    plans.Add(plan);
                }
                if (engine is XGProgrammingEngine)
                    ((XGProgrammingEngine)engine).SendUPFiles(plans, IsMobile(con));
                else if (engine is WiFiRadioProgrammingEngine)
                    ((WiFiRadioProgrammingEngine)engine).SendUPFile(plans, ((WIFIConnection)con).WifiClient, folder).Wait();
            });
        }

        /// <summary>COM personality write: the view model writes the personality file, then the engine sends it.</summary>
        public static Task COMWritePersonality(IProgress<RadioTaskAsyncExProgress>[] progress, List<IBaseEngine> engines, List<Connection> cons, string[] selectedPers,
            ObservableCollection<object> selectedperslist)
        {
            // Returns the tasks so callers can await every COM write. Each task catches its own
            // exceptions, so failures show up as status updates, not as a faulted result.
            List<Task> tasks = new List<Task>();
            // Bounded by connections and progress only. Every engine in that range must be a
            // COMProgrammingEngine, because the cast happens before the task starts.
            for (int i = 0; i < cons.Count && i < progress.Length; i++)
            {
                COMProgrammingEngine engine = (COMProgrammingEngine)engines[i];
                Connection con = cons[i];
                IProgress<RadioTaskAsyncExProgress> prog = progress[i];
                RadioTaskAsyncExProgress args = NewArgs(con, RadioConnType.COM, ActionType.COMProgram);
                tasks.Add(Task.Run(() =>
                {
                    try
                    {
                        ConnectionManager.StatusStart(args, prog, Text("WritePersonality"), engine, con, selectedPers.ToList(), Text("WritePersonality"), StatusTimerInterval);
                        // The fingerprint and its license type are read once per radio and reused
                        // for each personality.
                        string licenseName = AacClientComponent.Instance.GetElectronicFingerPrint();
                        string licenseType = AacClientComponent.Instance.GetElectronicFingerPrintLicenseType();
                        for (int p = 0; p < selectedPers.Length && p < selectedperslist.Count; p++)
                        {
                            string error = string.Empty;
                            // The handler prepares the personality first. A non-empty error stops
                            // this radio's remaining personalities through the throw below.
                            ProgramCOMradio?.Invoke(selectedperslist[p], selectedPers[p], con.RadioSerialNumber, licenseName, licenseType, ref error);
                            if (!string.IsNullOrEmpty(error))
                                throw new InvalidOperationException(error);
                            // The engine also receives the whole selection list, not just the
                            // current item.
                            engine.WriteRadioPersonality(selectedPers[p], selectedperslist, licenseName);
                        }
                    }
                    catch (Exception ex)
                    {
                        ConnectionManager.FailedStatusUpdate(ex.Message, args, prog);
                    }
                }, Token(con)));
            }
            return Task.WhenAll(tasks);
        }

        public static void WriteFriendlyName(IProgress<RadioTaskAsyncExProgress>[] progress, List<IBaseEngine> engines, List<Connection> cons, string[] names, RadioConnType type)
        {
            Run(progress, engines, cons, type, ActionType.WriteFriendlyName, Text("WriteRadName"), null, (engine, con, args, prog, i) =>
            {
                // Radios beyond the name list take the last name. For example, three radios with
                // {"A","B"} get A, B and B.
                string name = i < names.Length ? names[i] : names[names.Length - 1];
                if (engine is XGProgrammingEngine)
                    ((XGProgrammingEngine)engine).WriteFriendlyName(name);
                else if (engine is WiFiRadioProgrammingEngine)
                    ((WiFiRadioProgrammingEngine)engine).WriteFriendlyName(name, ((WIFIConnection)con).WifiClient);
            });
        }

        public static void InstallSplashScreen(IProgress<RadioTaskAsyncExProgress>[] progress, int start, List<IBaseEngine> engines, List<Connection> cons, string[] files, RadioConnType type)
        {
            Run(progress, engines, cons, type, ActionType.InstallSplashScreen, Text("InstallSplashScreen"), files.ToList(), (engine, con, args, prog, i) =>
            {
                // Only the first file is sent, to every radio.
                if (engine is XGProgrammingEngine)
                    ((XGProgrammingEngine)engine).SendSplashScreen(files[0]);
                else if (engine is WiFiRadioProgrammingEngine)
                    ((WiFiRadioProgrammingEngine)engine).SendInstallSplashScreen(files[0], ((WIFIConnection)con).WifiClient);
            });
        }

        public static void FeatureData(IProgress<RadioTaskAsyncExProgress>[] progress, int start, List<IBaseEngine> engines, List<Connection> cons, string[] files, RadioConnType type)
        {
            Run(progress, engines, cons, type, ActionType.SendFeatureData, Text("SendFeatureData"), files.ToList(), (engine, con, args, prog, i) =>
            {
                // Each radio takes its own file when there is one, otherwise the first. For
                // example, files {"f1"} for two radios sends f1 to both.
                string file = i < files.Length ? files[i] : files[0];
                if (engine is XGProgrammingEngine)
                    ((XGProgrammingEngine)engine).SendFeatureData(file);
                else if (engine is WiFiRadioProgrammingEngine)
                    ((WiFiRadioProgrammingEngine)engine).WriteFeatureData(file, ((WIFIConnection)con).WifiClient);
            });
        }

        /// <summary>Firmware to the radios. USB takes the radio, control-head and encryption-module files in that order.</summary>
        public static void LoadCode(IProgress<RadioTaskAsyncExProgress>[] progress, int start, List<IBaseEngine> engines, List<Connection> cons, string[] code,
            RadioConnType type, string[] codeType, bool waitForUpgrade)
        {
            Run(progress, engines, cons, type, ActionType.LoadRadioCode, "Load Code", code.ToList(), (engine, con, args, prog, i) =>
            {
                if (engine is XGProgrammingEngine)
                {
                    XGProgrammingEngine xg = (XGProgrammingEngine)engine;
                    // The XG engine reads its paths from fields by position: radio, control head,
                    // then two encryption-module files. Missing positions are set to null so paths
                    // from an earlier job do not carry over.
                    xg.m_pathToFirmware = code.Length > 0 ? code[0] : null;
                    xg.m_pathToCHfirmware = code.Length > 1 ? code[1] : null;
                    xg.m_pathenc1ToFirmware = code.Length > 2 ? code[2] : null;
                    xg.m_pathenc2ToFirmware = code.Length > 3 ? code[3] : null;
                    xg.SendFirmware(code[0], IsMobile(con));
                }
                else if (engine is COMProgrammingEngine)
                    ((COMProgrammingEngine)engine).LoadCode(code, codeType, waitForUpgrade);
                else if (engine is WiFiRadioProgrammingEngine)
                    ((WiFiRadioProgrammingEngine)engine).SendFirmware(code, ((WIFIConnection)con).WifiClient);
            });
        }
        #endregion

        #region Activate, remove, deactivate, format
        public static void ActivateOrRemoveFiles(IProgress<RadioTaskAsyncExProgress>[] progress, List<IBaseEngine> engines, List<Connection> cons, string[] files,
            RadioConnType type, bool isActivate, int readCount, bool isUP = false)
        {
            // Four actions come from the two flags. For example, isActivate true with isUP false
            // gives ActivateFile.
            ActionType action = isActivate ? (isUP ? ActionType.ActivateUPFile : ActionType.ActivateFile) : (isUP ? ActionType.RemoveUPFiles : ActionType.RemoveFiles);
            string description = Text(isActivate ? (isUP ? "ActivateUP" : "ActivatePersonality") : (isUP ? "RemoveUP" : "RemovePersonality"));
            Run(progress, engines, cons, type, action, description, files.ToList(), (engine, con, args, prog, i) =>
            {
                if (engine is XGProgrammingEngine)
                {
                    XGProgrammingEngine xg = (XGProgrammingEngine)engine;
                    // Activation uses only the first file, while removal takes the whole list.
                    if (isActivate && isUP) xg.ActivateUPFile(files[0], IsMobile(con));
                    else if (isActivate) xg.ActivateFile(files[0], IsMobile(con));
                    else if (isUP) xg.RemoveUPFiles(files, IsMobile(con));
                    else xg.RemoveFiles(files, IsMobile(con));
                }
                else if (engine is WiFiRadioProgrammingEngine)
                {
                    WiFiRadioProgrammingEngine wifi = (WiFiRadioProgrammingEngine)engine;
                    RadioClient client = ((WIFIConnection)con).WifiClient;
                    if (isActivate && isUP) wifi.ActivateUserProfile(files[0], client, isUP);
                    else if (isActivate) wifi.ActivatePersonality(files[0], client);
                    else wifi.RemoveFiles(files, client, isUP);
                }
            });
        }

        public static void Deactivate(IProgress<RadioTaskAsyncExProgress>[] progress, List<IBaseEngine> engines, Connection con, RadioConnType type)
        {
            // A single connection is wrapped in a list, so only the first progress object and
            // engine are used.
            Run(progress, engines, new List<Connection> { con }, type, ActionType.DeactivateUPFile, Text("DeactivateUP"), null, (engine, c, args, prog, i) =>
            {
                if (engine is XGProgrammingEngine)
                    ((XGProgrammingEngine)engine).DeactivateUPFile();
                else if (engine is WiFiRadioProgrammingEngine)
                    ((WiFiRadioProgrammingEngine)engine).DeactivateUPFile(((WIFIConnection)c).WifiClient);
            });
        }

        public static void RemoveRadio(IProgress<RadioTaskAsyncExProgress>[] progress, List<IBaseEngine> engines, List<Connection> cons, string[] files, RadioConnType type, bool isVA)
        {
            Run(progress, engines, cons, type, ActionType.RemoveAudio, Text("RemoveAudio"), files.ToList(), (engine, con, args, prog, i) =>
            {
                // Only VA and COM engines remove audio files; other engines do nothing here.
                if (engine is VAProgrammingEngine)
                    ((VAProgrammingEngine)engine).RemoveVAFiles(files);
                else if (engine is COMProgrammingEngine)
                    ((COMProgrammingEngine)engine).RemoveVAFiles(files);
            });
        }

        public static void FormatFlashDrive(IProgress<RadioTaskAsyncExProgress>[] progress, List<IBaseEngine> engines, List<Connection> cons, RadioConnType type, bool isVA)
        {
            // Every engine must be a COMProgrammingEngine. Any other type fails the cast and Run
            // reports the job as failed.
            Run(progress, engines, cons, type, ActionType.FormatFlashDrive, Text("FormatFlashDrive"), null, (engine, con, args, prog, i) =>
                ((COMProgrammingEngine)engine).FormatFlashDriveCOM());
        }
        #endregion
    }
}
