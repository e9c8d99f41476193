/*
 * Runs one parsed command-line action against one radio and turns its outcome into a CliErrorCodes
 * exit value. Run wraps Execute, prints the result line and can append a History record. Execute
 * finds the radio, by COM port when no ESN is given and by ESN over USB otherwise, then starts the
 * requested ConnectionManager operation. Those operations end asynchronously: Await resets one
 * event, starts the operation and blocks until OnStatusEnded stores the final state and message
 * and sets the event. Because that event and those fields are shared, only one operation may be
 * awaited at a time.
 */
using RPM2_Model;
using RPM2_RadioOperations;
using RPM2_Utilities;
using RPM2_Utilities.CsvHelper;
using RPM2_ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using DeviceAction = RPM2_CLI.CommandLineArguments.DeviceAction;

namespace RPM2_CLI
{
    /// <summary>
    /// Runs the one action of a checked command line (behind the licence check): console mode on,
    /// the radio found, the action handed to the ConnectionManager and its StatusEnded awaited,
    /// the History line written and the outcome turned into a CliErrorCodes value.
    /// </summary>
    class ActionRunner
    {
        /// <summary>
        /// Timeouts in milliseconds: 30 seconds for the USB radio to answer, one hour for an
        /// operation.
        /// </summary>
        internal static int FindTimeoutMs = 30000;
        internal static int OperationTimeoutMs = 3600000;

        private readonly CommandLineArguments arguments;
        private readonly ManualResetEventSlim ended = new ManualResetEventSlim();
        /// <summary>
        /// The state and message of the last accepted StatusEnded, which Await reads after the
        /// event is set.
        /// </summary>
        private RadioTaskProgress.ProgressStatusEnum endState;
        private string endMessage = string.Empty;
        /// <summary>
        /// True only while the COM poll runs, so that a GetInfo end is accepted as the poll's end
        /// then and ignored at all other times.
        /// </summary>
        private bool acceptInfoEnd;
        /// <summary>
        /// Set by FindUSBRadio or FindCOMRadio and used by every action that follows.
        /// </summary>
        private RadioConnType type;
        private Connection con;

        public ActionRunner(CommandLineArguments arguments)
        {
            this.arguments = arguments;
        }

        public int Run()
        {
            // The start time for the History record, taken before anything can throw.
            DateTime start = DateTime.Now;
            int code;
            string status;
            try
            {
                code = Execute(out status);
            }
            catch (Exception e)
            {
                // GetBaseException walks the InnerException chain, so the code and the message
                // both come from the innermost exception.
                e = e.GetBaseException();
                code = Program.ErrorCodeFor(e);
                status = e.Message;
            }
            string result = CliErrorCodes.GetErrorCodeStringForValue(code);
            // The status follows a colon only when there is one; otherwise only the code's text is
            // printed.
            Console.WriteLine(string.IsNullOrEmpty(status) ? result : result + ": " + status);
            // The History record includes the status only in verbose mode, with line breaks turned
            // into spaces so the status stays on one line.
            if (arguments.OutputEntered)
                new History(arguments.OutputFilePath).AddNew(arguments.ESN, arguments.Action, code == CliErrorCodes.SUCCESS, start, DateTime.Now, arguments.InputArguments.Trim(),
                    arguments.Verbose && !string.IsNullOrEmpty(status) ? result + " - " + status.Replace(Environment.NewLine, " ") : result);
            return code;
        }

        private int Execute(out string status)
        {
            status = string.Empty;
            // SendAscii goes straight to xgremotecmd and needs none of the ConnectionManager setup
            // below.
            if (arguments.Action == DeviceAction.SendAscii)
                return SendAscii(out status);

            // These static switches put the shared radio layer into console behaviour before any
            // radio is searched for.
            PersonalityDistributor.IsFromCLI = true;
            ConnectionManager.IsConsole = true;
            SetTranslator();
            // Subscribed before the search, because FindCOMRadio already awaits a poll. It is
            // removed in finally, so no end reaches this runner after Execute returns.
            ConnectionManager.StatusEnded += OnStatusEnded;
            try
            {
                ConnectionManager cm = ConnectionManager.GetConnectionManager();
                // An empty ESN means the COM port argument selects the radio.
                int found = string.IsNullOrEmpty(arguments.ESN) ? FindCOMRadio(cm) : FindUSBRadio(cm);
                if (found != CliErrorCodes.SUCCESS)
                {
                    // endMessage holds the reason the find step set, such as the port not being
                    // found or the USB ESN not answering.
                    status = endMessage;
                    return found;
                }
                // A single-element array for the calls that take a list of connections.
                Connection[] cons = { con };
                switch (arguments.Action)
                {
                    case DeviceAction.GetRadioInfo:
                        // TrimEnd drops the trailing space that is left when FirmwareBuild is
                        // empty.
                        Console.WriteLine($"ESN: {con.RadioSerialNumber}{Environment.NewLine}Type: {con.RadioName}{Environment.NewLine}Firmware: {con.FirmwareVersion} {con.FirmwareBuild}".TrimEnd());
                        return CliErrorCodes.SUCCESS;
                    // Finding and polling the radio on the port is the whole action.
                    case DeviceAction.SetCOMPort:
                        return CliErrorCodes.SUCCESS;
                    case DeviceAction.GetPersonalityList:
                        // Writes one "name,True/False" line per personality. For plans A and B
                        // with B active, the lines are "A,False" and "B,True". A null list gives
                        // no lines.
                        var lines = (con.MissionPlanList ?? new List<string>()).Select(p => p + "," + (p == con.ActiveMissionPlan)).ToArray();
                        if (string.IsNullOrWhiteSpace(arguments.GetPersListSavePath))
                            Array.ForEach(lines, Console.WriteLine);
                        else
                            File.WriteAllLines(arguments.GetPersListSavePath, lines);
                        return CliErrorCodes.SUCCESS;
                    case DeviceAction.ReadPersonality:
                        return ReadPersonality(cm, out status);
                    case DeviceAction.WritePersonality:
                    case DeviceAction.WritePersonalityWithOverrides:
                    case DeviceAction.WriteAndActivatePersonality:
                    case DeviceAction.WriteAndActivatePersonalityWithOverrides:
                        return WritePersonality(cm, out status);
                    case DeviceAction.ActivatePersonality:
                    case DeviceAction.RemovePersonality:
                        bool activate = arguments.Action == DeviceAction.ActivatePersonality;
                        // One call both activates and removes. The flag picks the mode and which
                        // argument supplies the name.
                        return Await(() => cm.ActivateorRemoveFiles(type, cons, new[] { activate ? arguments.ActivatePersName : arguments.RemovePersName }, activate), out status);
                    case DeviceAction.LoadCode:
                        // The CLI says HHC where the COM engine knows the CH731 HHC main app.
                        string codeType = arguments.CodeType == "HHC" ? LoadCodeType.HHC731MainApp.ToString() : arguments.CodeType;
                        // An empty code type is passed as null, not as an array holding an empty
                        // string.
                        return Await(() => cm.LoadCode(type, cons, new[] { arguments.LoadCodeFile }, string.IsNullOrEmpty(codeType) ? null : new[] { codeType }), out status);
                    case DeviceAction.CH100Firmware:
                        return Await(() => cm.LoadCode(type, cons, new[] { arguments.LoadCH100File }, new[] { LoadCodeType.CH100Firmware.ToString() }), out status);
                    case DeviceAction.LoadEncryptionModule:
                        string[] modules = arguments.EncryptionModuleFiles;
                        // Over COM every module file gets its own XGEncryption type entry; over
                        // USB no types are passed.
                        return Await(() => cm.LoadCode(type, cons, modules, type == RadioConnType.COM ? modules.Select(m => LoadCodeType.XGEncryption.ToString()).ToArray() : null), out status);
                    case DeviceAction.WriteFeatureDataFile:
                        return Await(() => cm.FeatureData(type, cons, new[] { arguments.WriteFeatureDataFile }), out status);
                    case DeviceAction.ReadFeatureDataFile:
                        // The output folder is created and handed to the manager through
                        // FeatureDataPath before the read starts.
                        Directory.CreateDirectory(arguments.ReadFeatureDataFilePath);
                        cm.FeatureDataPath = arguments.ReadFeatureDataFilePath;
                        return Await(() => cm.ReadFeatureData(type, cons), out status);
                }
                // Reached only for an action that none of the cases above handles.
                return CliErrorCodes.INVALID_ARGUMENT;
            }
            finally
            {
                ConnectionManager.StatusEnded -= OnStatusEnded;
            }
        }

        /// <summary>
        /// The radio layer's messages come from 013's translator, which only the GUI's start sets. The translator is
        /// a WPF value converter: where WPF is absent (Mono) it cannot load and the messages stay untranslated.
        /// </summary>
        private static void SetTranslator()
        {
            try
            {
                // Because the construction sits in its own method, a missing assembly or type
                // surfaces when that method is compiled on this call, inside the try. Only those
                // three load failures are swallowed; any other exception propagates.
                CreateTranslator();
            }
            catch (Exception e) when (e is FileNotFoundException || e is TypeLoadException || e is MissingMethodException)
            {
            }
        }

        private static void CreateTranslator()
        {
            Translator.Translate = new ResxTranslationProvider();
        }

        /// <summary>USB: the radio with the ESN, from a get-info limited to that ESN.</summary>
        private int FindUSBRadio(ConnectionManager cm)
        {
            type = RadioConnType.USB;
            // Limits the console get-info to this one ESN.
            ConnectionManager.RadioNamesFromConsole = new[] { arguments.ESN };
            var verified = new ManualResetEventSlim();
            // The event can report other ESNs, and only a case-insensitive match with the
            // requested one releases the wait.
            Action<string> onVerified = esn => { if (string.Equals(esn, arguments.ESN, StringComparison.OrdinalIgnoreCase)) verified.Set(); };
            cm.ConnectionToSpecificEsnVerified += onVerified;
            try
            {
                // Success is decided by the wait below, not by this call.
                cm.GetRadioInfo(type, arguments.ESN);
                if (!verified.Wait(FindTimeoutMs))
                {
                    endMessage = $"No USB radio with ESN {arguments.ESN} answered.";
                    // On timeout, a non-empty USB collection means the ESN is wrong
                    // (SPECIFIED_ESN_INVALID), and an empty one means DEVICE_NOT_READY.
                    return cm.GetRadioCollection(type).Count > 0 ? CliErrorCodes.SPECIFIED_ESN_INVALID : CliErrorCodes.DEVICE_NOT_READY;
                }
            }
            finally
            {
                cm.ConnectionToSpecificEsnVerified -= onVerified;
            }
            // Verification alone isn't enough; the connection must also be in the USB collection
            // before it can be used.
            con = cm.GetRadioCollection(type).FirstOrDefault(c => string.Equals(c.RadioSerialNumber, arguments.ESN, StringComparison.OrdinalIgnoreCase));
            return con != null ? CliErrorCodes.SUCCESS : CliErrorCodes.DEVICE_NOT_READY;
        }

        /// <summary>COM: "/c 1" is COM1; the port must exist and the radio on it answer a poll.</summary>
        private int FindCOMRadio(ConnectionManager cm)
        {
            type = RadioConnType.COM;
            // Accepts "1" or "COM1"; for example, "/c 1" becomes "COM1".
            string port = arguments.COMPort.StartsWith("COM") ? arguments.COMPort : "COM" + arguments.COMPort;
            cm.AddCOMPorts();
            // Ports are matched case-insensitively against each COM connection's device path.
            con = cm.GetRadioCollection(type).FirstOrDefault(c => string.Equals(((COMConnection)c).COMDevicePath, port, StringComparison.OrdinalIgnoreCase));
            if (con == null)
            {
                endMessage = $"{port} not found.";
                return CliErrorCodes.INVALID_INPUT_DEVICE;
            }
            // acceptInfoEnd lets the poll's end through OnStatusEnded even if it is reported as a
            // GetInfo action. The flag is cleared right after the wait.
            acceptInfoEnd = true;
            string status;
            int polled = Await(() => cm.PollCOMPort(new[] { con }), out status);
            acceptInfoEnd = false;
            endMessage = status;
            // A failed or timed-out poll is always reported as DEVICE_NOT_READY, and its message
            // is kept for the status line.
            return polled == CliErrorCodes.SUCCESS ? polled : CliErrorCodes.DEVICE_NOT_READY;
        }

        /// <summary>The personality read arrives through the radio layer's extract events and is saved as .prsx under /path.</summary>
        private int ReadPersonality(ConnectionManager cm, out string status)
        {
            // With no name given, the active personality is read. The file is named after the
            // personality, or after the ESN when that is empty too. Name "FIRE1" with path
            // "C:\out" gives "C:\out\FIRE1.prsx".
            string name = string.IsNullOrEmpty(arguments.ReadPersName) ? con.ActiveMissionPlan : arguments.ReadPersName;
            string dir = arguments.Path;
            Directory.CreateDirectory(dir);
            string target = Path.Combine(dir, (string.IsNullOrEmpty(name) ? con.RadioSerialNumber : name) + ".prsx");
            // USB and Wi-Fi reads deliver mission-plan XML here, and the handler reports the
            // conversion result through ok.
            RadioExtractDelegate onUsb = (XmlDocument doc, string sender, bool sound, Radios radio, ref bool ok, ref string error) =>
                ok = new PMHelper().GetPersFromMissionPlanXML(doc.OuterXml, target, ref error);
            // COM reads deliver an EE file instead, which a different PMHelper method converts.
            ReadCOMDelegate onCom = (string eeFile, int portNo, string persName, bool sound, Radios radio, ref bool ok, ref string error, string esn) =>
                ok = new PMHelper().GetCPersonalityFromEEFL(target, eeFile, portNo.ToString(), radio, esn);
            // Both handlers are attached before the read starts and detached in finally, because
            // ReadCOMradio is a static event that would otherwise keep this handler.
            cm.UsbRadio.RadioExtracted += onUsb;
            COMRadioOperations.ReadCOMradio += onCom;
            try
            {
                int code = Await(() =>
                {
                    if (type == RadioConnType.COM)
                        cm.ReadRadio(((COMConnection)con).COMDevicePath, new[] { name });
                    else
                        cm.ReadUSBandWifi(type, con.RadioSerialNumber, new[] { name });
                }, out status);
                // On success the status line shows the saved file path.
                if (code == CliErrorCodes.SUCCESS)
                    status = target;
                return code;
            }
            finally
            {
                cm.UsbRadio.RadioExtracted -= onUsb;
                COMRadioOperations.ReadCOMradio -= onCom;
            }
        }

        /// <summary>/w, /wa, /wo, /wao: the .prsx loaded through PMHelper (with the radio's overrides row), written, then activated for /wa and /wao.</summary>
        private int WritePersonality(ConnectionManager cm, out string status)
        {
            string file = arguments.WritePersFile;
            // A missing file is thrown, not returned, and Run maps it to a code through
            // Program.ErrorCodeFor.
            if (!File.Exists(file))
                throw new FileNotFoundException("Personality file not found.", file);
            using (var pm = new PMHelper())
            using (new RadioOpertations())
            {
                try
                {
                    pm.Load(file);
                }
                catch (Exception e) when (!(e is IOException) && !(e is UnauthorizedAccessException))
                {
                    throw new InvalidDataException(e.Message, e);
                }
                PersonalityModel model = pm.GetPersonalityModel();
                if (arguments.Action == DeviceAction.WritePersonalityWithOverrides || arguments.Action == DeviceAction.WriteAndActivatePersonalityWithOverrides)
                    LoadOverrides(model, con.RadioSerialNumber);
                // No file paths are passed; the loaded model itself is written under its own name.
                int code = Await(() => cm.WriteRadio(type, new[] { con }, new string[0], new[] { model.Name }, new ObservableCollection<object> { model }), out status);
                // Stops after the write if the write failed or if the action has no activate step.
                if (code != CliErrorCodes.SUCCESS || (arguments.Action != DeviceAction.WriteAndActivatePersonality && arguments.Action != DeviceAction.WriteAndActivatePersonalityWithOverrides))
                    return code;
                // Activation uses the ActivatePersName argument, not the name of the written
                // model.
                return Await(() => cm.ActivateorRemoveFiles(type, new[] { con }, new[] { arguments.ActivatePersName }, true), out status);
            }
        }

        /// <summary>The overrides CSV row whose first column (COM/ESN) is this radio's ESN, checked and held as the GUI's CSV import holds it.</summary>
        private void LoadOverrides(PersonalityModel model, string esn)
        {
            string file = arguments.WritePersOverridesFile;
            if (!File.Exists(file))
                throw new FileNotFoundException("Overrides file not found.", file);
            using (var reader = new CsvReader(file, Encoding.Default))
            {
                while (reader.ReadNextRecord())
                {
                    List<string> row = reader.Fields;
                    // Rows are matched case-insensitively on the first column. Empty rows and rows
                    // for other radios are skipped, and only the first match is used.
                    if (row.Count == 0 || !string.Equals(row[0], esn, StringComparison.OrdinalIgnoreCase))
                        continue;
                    // The ESN is upper-cased and used as the dictionary key, so the key doesn't
                    // depend on how the CSV spelled it.
                    row[0] = esn.ToUpper();
                    var overrides = new ImportCSVoverride(model) { ESN = row[0], IsEnteredOverride = false, CurrentPersonalityModel = model };
                    overrides.FillSystemsData();
                    if (!overrides.ImportFromCSV(row))
                        throw new InvalidDataException("Invalid override data for " + row[0] + ".");
                    // Replaces any existing override dictionary with one that holds only this
                    // radio.
                    model.CsvWithESNList = new Dictionary<string, IOverridePersonality> { { row[0], overrides } };
                    return;
                }
            }
            // Reached when no row matched, including when the file is empty.
            throw new InvalidDataException("No overrides for " + esn + " in " + file + ".");
        }

        /// <summary>/ascii: the ECH command through xgremotecmd; the results go to the console or the output file.</summary>
        private int SendAscii(out string status)
        {
            string[] results;
            bool ok = xgremotecmd.RemoteCommandRunner.RunCommands(new[] { arguments.ESN, arguments.AsciiString }, false, out results, fromRpm2CLI: true);
            status = string.Empty;
            // A failed run gives DEVICE_NOT_READY with an empty status.
            if (!ok)
                return CliErrorCodes.DEVICE_NOT_READY;
            if (string.IsNullOrEmpty(arguments.AsciiOutputFile))
                Array.ForEach(results, Console.WriteLine);
            else
                File.WriteAllLines(arguments.AsciiOutputFile, results);
            return CliErrorCodes.SUCCESS;
        }

        /// <summary>Starts one operation and waits for its StatusEnded.</summary>
        private int Await(System.Action start, out string status)
        {
            // The event is reset before start, because the end may be raised before start returns;
            // resetting afterwards could lose it.
            ended.Reset();
            start();
            // A timeout returns without stopping the operation. A late end only sets the event,
            // and the next Reset clears it.
            if (!ended.Wait(OperationTimeoutMs))
            {
                status = "The radio did not finish the operation.";
                return CliErrorCodes.DEVICE_NOT_READY;
            }
            status = endMessage;
            // Only Successful counts as success. Any other final state becomes
            // UNKNOWN_ERROR_OCCURRED, with the radio's completion message as the status.
            return endState == RadioTaskProgress.ProgressStatusEnum.Successful ? CliErrorCodes.SUCCESS : CliErrorCodes.UNKNOWN_ERROR_OCCURRED;
        }

        private void OnStatusEnded(RadioTaskAsyncExProgress args, IProgress<RadioTaskAsyncExProgress> progress, RadioTaskProgress.ProgressStatusEnum procState,
            RadioConnType radioType, string radioName, string completionMessage)
        {
            // A late end of the get-info that found the radio is not the action's end.
            if (procState == RadioTaskProgress.ProgressStatusEnum.InProgress || (!acceptInfoEnd && args.CurrentAction == ActionType.GetInfo))
                return;
            // Both fields are written before Set, so the woken Await reads this end's state and
            // message.
            endState = procState;
            endMessage = completionMessage;
            ended.Set();
        }
    }
}
