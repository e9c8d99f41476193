/*
 * Runs request-response exchanges with a radio through a RadioClient. Each helper first marks the
 * radio's cmdstatus entry as InProgress, then sends one request, then polls until that entry
 * changes or a timeout passes. Public operations follow a fixed order: open a session, reuse or
 * obtain an acquire, run their commands, release, then stop the session. Batches go through
 * RunCommands, which stops at the first failing command and always reports through TaskClearence,
 * while info reads run on a pool task and raise MissionPlanListChanged.
 */
using libNetRadioDiscovery;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace RPM2_RadioOperations
{
    /// <summary>
    /// Session, acquire and transfer helpers over 019's RadioClient: each sends one request and
    /// waits for the response handlers to move cmdstatus on from INPROGRESS.
    /// </summary>
    public partial class WiFiRadioProgrammingEngine : IBaseEngine
    {
        /// <summary>True when the radio answered the last acquire and has not been released since.</summary>
        private bool acquirestatus(string radioName)
        {
            // A radio with no entry counts as not acquired, so unknown names never cause a lookup
            // failure.
            return scquirestatus.ContainsKey(radioName) && scquirestatus[radioName];
        }

        private void SetInProgress(string radioName)
        {
            // Must run before each request is sent; otherwise CommandWait could see the status
            // left by the previous command and return at once.
            cmdstatus[radioName] = RadioTaskProgress.ProgressStatusEnum.InProgress;
        }

        /// <summary>Waits until a response handler has set the radio's status, or the time is up.</summary>
        private bool CommandWait(string radioName, int waitms, bool keepWaiting)
        {
            // The deadline uses wall-clock time; with waitms 10000 the wait gives up after about
            // 10 s, plus up to one 50 ms sleep.
            DateTime end = DateTime.Now.AddMilliseconds(waitms);
            // The loop also ends when the radio has no cmdstatus entry, and that case returns true
            // as if the command had finished.
            while (cmdstatus.ContainsKey(radioName) && cmdstatus[radioName] == RadioTaskProgress.ProgressStatusEnum.InProgress)
            {
                // With keepWaiting true the deadline is ignored, and the wait lasts until the
                // status changes.
                if (!keepWaiting && DateTime.Now > end)
                    return false;
                Thread.Sleep(50);
            }
            return true;
        }

        private bool AcquireRadio(RadioClient client, ref string message)
        {
            SetInProgress(client.Name);
            // Success needs three things: the client accepts the request, the status changes
            // within 10 s, and scquirestatus is true. A timeout short-circuits before
            // acquirestatus is read.
            if (client.Acquire() && CommandWait(client.Name, 10000, false) && acquirestatus(client.Name))
            {
                message = "Radio acquired";
                return true;
            }
            message = "Request to acquire the radio failed";
            return false;
        }

        private void Release(RadioClient client)
        {
            SetInProgress(client.Name);
            // If the client refuses the request there is nothing to wait for, and the wait result
            // is ignored either way.
            if (client.Release())
                CommandWait(client.Name, 10000, false);
        }

        private void StopSession(RadioClient client)
        {
            client.StopRadioClientSession();
        }

        private bool SendFileCmd(string path, RadioClient client, int waitms, ref string message)
        {
            SetInProgress(client.Name);
            // The status is read only after CommandWait returned true. Any end state other than
            // Successful counts as a failed send.
            if (client.SendFile(path) && CommandWait(client.Name, waitms, false)
                && cmdstatus[client.Name] == RadioTaskProgress.ProgressStatusEnum.Successful)
            {
                message = Path.GetFileName(path) + " sent";
                return true;
            }
            message = Path.GetFileName(path) + " send failed";
            return false;
        }

        private static string RemoveExtension(string path)
        {
            // Cuts at the last dot, so "plan.v2.xmz" gives "plan.v2". A path with no dot gives an
            // empty string, not the path.
            return string.IsNullOrEmpty(path) || !path.Contains(".") ? string.Empty : path.Substring(0, path.LastIndexOf('.'));
        }

        private static bool DeleteFile(string path)
        {
            try
            {
                // Returns true only when a file was actually deleted; a null path, a missing file
                // or any exception yields false.
                if (path != null && File.Exists(path))
                {
                    File.Delete(path);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        private static MessageBoxResult ShowMessageBox(string message, string names, string esn, MessageBoxButton buttons)
        {
            // The message is a format string: {0} receives the names and {1} the esn, and the esn
            // also becomes the caption.
            return MessageBox.Show(string.Format(message, names, esn), esn, buttons);
        }

        /// <summary>A found radio becomes a Wi-Fi connection; its session then reads the radio info.</summary>
        public async Task GetRadioInfoAsync(RadioClient client, bool isUP)
        {
            ConnectionManager manager = ConnectionManager.GetConnectionManager();
            // A connection is registered only once per radio name, so repeated calls just read the
            // info again.
            if (!manager[RadioConnType.WIFI].Contains(client.Name))
            {
                WIFIConnection con = new WIFIConnection();
                con.WifiClient = client;
                con.RadioSerialNumber = client.Name;
                con.ProgEngine = this;
                con.SetDetails();
                manager[client.Name, RadioConnType.WIFI] = con;
                ConnectionChanged?.Invoke(RadioConnectionOperation.Added, RadioConnType.WIFI, client.Name, false);
            }
            await GetinfoTask(client, string.Empty, isUP);
        }

        /// <summary>Reads the radio info and the personality list (MISS), and the user profiles when asked.</summary>
        public Task GetinfoTask(RadioClient client, string args, bool isUP)
        {
            return Task.Run(() =>
            {
                string message = args;
                // When the session cannot start the task returns here, so neither the profile
                // discovery nor MissionPlanListChanged happens.
                if (!StartSession(client, ref message))
                    return;
                // An acquire that is still held is reused instead of requesting another.
                if (acquirestatus(client.Name) || AcquireRadio(client, ref message))
                {
                    if (!getinfolist.Contains(client.Name))
                        getinfolist.Add(client.Name);
                    SetInProgress(client.Name);
                    if (client.GetRadioInfo())
                        CommandWait(client.Name, 10000, false);
                    SendAscii(client, "MISS", true, ActionType.ReadBasicRadio, 20000, ref message);
                    Release(client);
                }
                StopSession(client);
                if (isUP)
                    DiscoverUserProfile(client);
                MissionPlanListChanged?.Invoke(client.Name, EventArgs.Empty);
            });
        }

        public void GetMissData(RadioClient client, string args)
        {
            // The returned task is not awaited, so this returns as soon as the read is queued.
            GetinfoTask(client, args, false);
        }

        /// <summary>Sends each personality file to the radio and installs it.</summary>
        public void SendFiles(List<MissionPlanProgramInfo> plans, RadioClient client)
        {
            RunCommands(client, plans.Count, (msgRef, i) =>
            {
                string path = plans[i].FullPath;
                // Each plan is sent and then installed by its file name, with 1,000,000 ms allowed
                // for the transfer and 700,000 ms for the install. A failure in either ends the
                // batch.
                return SendFileCmd(path, client, 1000000, ref msgRef.Value)
                    && SendAscii(client, "Install " + Path.GetFileName(path), true, ActionType.SendFiles, 700000, ref msgRef.Value);
            });
        }

        public void RemoveFiles(string[] names, RadioClient client, bool isUP)
        {
            RunCommands(client, names.Length, (msgRef, i) =>
                SendAscii(client, (isUP ? "install mission_fill profile remove " : "Install mission_fill remove ") + names[i] + ".xmz", true, ActionType.RemoveFiles, 50000, ref msgRef.Value));
        }

        public void WriteFriendlyName(string name, RadioClient client)
        {
            RunCommands(client, 1, (msgRef, i) => SendAscii(client, "RADIO NAME " + name, true, ActionType.WriteFriendlyName, 20000, ref msgRef.Value));
        }

        /// <summary>
        /// A reference-type holder lets the lambdas and RunCommands share one message string, since
        /// a ref parameter cannot be captured by a lambda.
        /// </summary>
        private class MessageRef { public string Value = string.Empty; }

        /// <summary>One session and acquire around a series of commands; the job ends through TaskClearence.</summary>
        private void RunCommands(RadioClient client, int count, Func<MessageRef, int, bool> command)
        {
            MessageRef message = new MessageRef();
            bool success = false;
            try
            {
                if (StartSession(client, ref message.Value))
                {
                    if (acquirestatus(client.Name) || AcquireRadio(client, ref message.Value))
                    {
                        success = true;
                        // The loop stops at the first command that returns false, leaving success
                        // false.
                        for (int i = 0; i < count && success; i++)
                            success = command(message, i);
                        // Release and StopSession run only on the normal path; an exception skips
                        // both and goes straight to the catch.
                        Release(client);
                    }
                    StopSession(client);
                }
            }
            catch (Exception ex)
            {
                message.Value = ex.Message;
                success = false;
            }
            finally
            {
                // Runs on every path, including a failed session or acquire, where success is
                // false and the message holds the reason. The count is passed as given, not as the
                // number of commands done.
                TaskClearence(client.Name, success, message.Value, count, true);
            }
        }
    }
}
