/*
 * Finds the USB radios that are attached, rebuilds the USB connection list from them and starts
 * reading radio information, either for all radios or for one radio. MultipleRadioGetInfo counts
 * the devices and drops stale USB entries that are not in progress. It then configures a transport
 * per eligible device and builds a USBConnection with a new programming engine for each. Finally
 * it hands the connections and matching progress reporters to
 * RadioAsyncTaskExecution.ReadRadioInfo. The two single-radio methods reuse an existing list
 * entry, prepare its engine and read only that radio. The isgetinfoinprogress flag is shared
 * across calls and gates whether discovery runs.
 */
namespace RPM2_RadioOperations
{
    using TorteMex.FillLoaderEngine;
    using RPM2_Utilities;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using static RPM2_Utilities.RadioTaskProgress;

    public partial class USBAndBluetoothRadioOperations : IRadioOperations, IDisposable
    {
        /// <summary>
        /// Delegate signature that takes a progress reporter together with the progress value to
        /// report through it.
        /// </summary>
        public delegate void TImeoutExp(IProgress<RadioTaskAsyncExProgress> prog, RadioTaskAsyncExProgress cprog);

        /// <summary>
        /// The method contains no await, so despite being async void it runs to completion on the
        /// caller's thread. Its exceptions are handled by the outer catch and are not passed back
        /// to the caller. radioNames, when given, limits configuration to devices whose serial
        /// number is in the array.
        /// </summary>
        public async void MultipleRadioGetInfo(bool isRefresh, string[] radioNames = null)
        {
            try
            {
                // While a previous discovery is marked in progress, this call does not enumerate
                // anything: the else branch clears the flag and stops the progress bar, so the
                // next call runs discovery.
                if (isgetinfoinprogress==false)
                {
                    if (ConfigureUSBInterface(true))
                    {
                        int devicecount = 0;
                        // Reset here and raised further down for each device that is skipped
                        // because it is an XG-100P or already busy in a task.
                        inforetrivedcount = 0;
                        try
                        {
                            // If enumeration throws, the error is shown and devicecount stays 0,
                            // so the no-devices branch below clears the USB list.
                            m_USBInterface.EnumerateDevices(XG_USB_GUID, out devicecount);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("USB Enumerate Devices Failed!" + ex.StackTrace);
                            ConnectionManager.DisplayExceptionMessage("USB Enumerate Devices Failed!", ex);
                        }
                        var connections = new List<Connection>();
                        // Collects the entries to drop into a separate list, so connectionList can
                        // be changed while looping over the copy. Entries without a serial number,
                        // and radios listed in RadiosInProgress, are kept.
                        foreach (var usbcon in connectionList)
                            if (usbcon.RadioType == RadioConnType.USB && usbcon.RadioSerialNumber != null && !ConnectionManager.GetConnectionManager().RadiosInProgress.ContainsKey(usbcon.RadioSerialNumber))
                                connections.Add(usbcon);
                        if (devicecount > 0)
                            ProgressBar.ShowProgressBar("Discovering USB Radios");
                        foreach (var con in connections)
                        {
                            connectionList.Remove(con);

                            var conn = (USBConnection)con;
                            // A connection with an active progress entry first reports it with
                            // Remove set, so whoever shows that progress can drop it before the
                            // radio is disposed.
                            if (conn.Currentprogress != null)
                            {
                                conn.Currentprogress.Remove = true;
                                conn.Report.Report(conn.Currentprogress);
                            }
                            ConnectionManager.GetConnectionManager().RemoveandDisposeSpecificRadio(RadioConnType.USB, con.RadioSerialNumber);
                        }

                        // Raised after the stale entries are gone, so listeners see the list as it
                        // stands before new radios are added.
                        USBConnectionChanged?.Invoke(RadioConnectionOperation.Refreshed, RadioConnType.USB, string.Empty, false);

                        List<Connection> newFoundRadiosConnections = new List<Connection>();
                        var newUSBTransports = new List<IProgress<RadioTaskAsyncExProgress>>();
                        if (devicecount != 0)
                        {
                            int newRadioCount = 0;
                            List<string> ConsoleUsbSerialNumber = new List<string>();

                            for (int device = 0; device < devicecount; device++)
                            {
                                USBConnection usbCon = null;
                                bool IsFound = true;
                                bool IsInProcess = false;
                                USBTransport transport = new USBTransport(device);
                                // With isRefresh false every device is considered. With isRefresh
                                // true, a device whose non-empty serial number is already in
                                // RadiosInProgress is skipped and marked not found.
                                if (!isRefresh || string.IsNullOrEmpty(transport.m_serialNumber) || (!string.IsNullOrEmpty(transport.m_serialNumber) && !ConnectionManager.GetConnectionManager().RadiosInProgress.ContainsKey(transport.m_serialNumber)))
                                {
                                    // A channel-type device is matched against the ChSerialNumber
                                    // of each running task's current connection. Any other device
                                    // is matched directly against the task collection keys.
                                    if (transport.m_productName == "UNITY XG-100CH")
                                    {
                                        foreach (var prog in ConnectionManager.Taskcollection)
                                        {
                                            if (prog.Value != null && prog.Value.Progress != null && prog.Value.Progress.currentCon != null && prog.Value.Progress.currentCon.ChSerialNumber != null)
                                                if (transport.m_serialNumber == prog.Value.Progress.currentCon.ChSerialNumber)
                                                {
                                                    IsInProcess = true;
                                                    break;
                                                }
                                        }
                                    }
                                    else
                                        IsInProcess = ConnectionManager.Taskcollection.ContainsKey(transport.m_serialNumber);
                                    // XG-100P devices and devices already busy in a task are not
                                    // configured. They only increase inforetrivedcount.
                                    if (transport.m_productName != "UNITY XG-100P" && !IsInProcess)
                                    {
                                        if (radioNames == null)
                                        {
                                            // A Configure result of 0 means success. On any other
                                            // result the transport is unconfigured and the device
                                            // is left out.
                                            if (transport.Configure() == 0)
                                            {
                                                newRadioCount++;

                                                usbCon = new USBConnection();
                                                usbCon.RadioSerialNumber = transport.m_serialNumber;
                                                usbCon.TransportID = device;

                                                // The new engine is bound to this transport and
                                                // shared by the Programmer and the connection, so
                                                // both refer to the same engine instance.
                                                usbCon.Programmer.ProgEngine = GetNewInstanceOfXGProgrammingEngine();
                                                usbCon.Programmer.ProgEngine.SetFillTransportToActOn(transport);
                                                usbCon.ProgEngine = usbCon.Programmer.ProgEngine;
                                                usbCon.USBDeviceID = transport.DeviceId;
                                                connectionList.Add(usbCon);
                                                // Only the XG-100CH product string sets a RadioName
                                                // here. Other radios keep whatever name
                                                // USBConnection starts with.
                                                if(transport.m_productName == "UNITY XG-100CH")
                                                { 
                                                    usbCon.RadioName = Radios.XG100C;
                                                   
                                                }

                                                newFoundRadiosConnections.Add(usbCon);
                                            }
                                            else
                                            {
                                                transport.Unconfigure();
                                                IsFound = false;
                                            }
                                        }
                                        else
                                        {
                                            // do 5 times  then move on to next
                                            if (radioNames.Contains(transport.m_serialNumber))
                                            {
                                                // Up to five Configure attempts are made. The loop
                                                // ends on the first success, so each listed device
                                                // is added at most once.
                                                for (var retry = 5; retry > 0; --retry)
                                                {
                                                    if (transport.Configure() == 0)
                                                    {
                                                        newRadioCount++;

                                                        usbCon = new USBConnection();
                                                        usbCon.RadioSerialNumber = transport.m_serialNumber;
                                                        // In console mode with names given, TransportID is
                                                        // the number of radios already added rather than the
                                                        // device index. For example, if devices 0 and 3
                                                        // match the names, they get IDs 0 and 1.
                                                        usbCon.TransportID = ConnectionManager.IsConsole && radioNames != null ? ConsoleUsbSerialNumber.Count : device;

                                                        usbCon.Programmer.ProgEngine = GetNewInstanceOfXGProgrammingEngine();
                                                        usbCon.Programmer.ProgEngine.SetFillTransportToActOn(transport);
                                                        usbCon.ProgEngine = usbCon.Programmer.ProgEngine;
                                                        usbCon.USBDeviceID = transport.DeviceId;
                                                        connectionList.Add(usbCon);
                                                        ConsoleUsbSerialNumber.Add(usbCon.RadioSerialNumber);
                                                        if (transport.m_productName == "UNITY XG-100CH")
                                                        {
                                                            usbCon.RadioName = Radios.XG100C;

                                                        }
                                                        newFoundRadiosConnections.Add(usbCon);
                                                        IsFound = true;
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        // Blocks the thread for a random 300 to 799 ms after
                                                        // each failed attempt. Five failures add up to
                                                        // roughly 1.5 to 4 seconds.
                                                        Thread.Sleep(new Random().Next(300, 800));
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                transport.Unconfigure();
                                                IsFound = false;
                                            }
                                        }
                                       
                                    }
                                    else
                                    {
                                        inforetrivedcount++;
                                        IsFound = false;
                                    }
                                }
                                else
                                    IsFound = false;
                                // IsFound starts true for each device. It is cleared only by the
                                // skip branches and by a failed attempt on the single-Configure
                                // path. Each device still marked found gets one progress reporter.
                                if (IsFound == true)
                                {
                                    var prog = new Progress<RadioTaskAsyncExProgress>();
                                    newUSBTransports.Add(prog);


                                    // A successful status reported on any one of these reporters
                                    // stops the shared progress bar.
                                    prog.ProgressChanged += (s, e) =>
                                    {
                                        if (e.ProgressStatus == ProgressStatusEnum.Successful)
                                            ProgressBar.StopProgressbar();
                                    };
                                }

                                // In console mode, scanning stops as soon as as many radios have
                                // been added as there are names, leaving any later devices
                                // unexamined.
                                if (ConnectionManager.IsConsole && radioNames != null && ConsoleUsbSerialNumber.Count == radioNames.Length)
                                    break;
                            }
                            // If devices were enumerated but none were configured, only the
                            // progress bar is stopped and no read is started.
                            if (devicecount > 0 && newRadioCount == 0)
                                ProgressBar.StopProgressbar();
                            else
                            {
                                // Set before the read starts, so a further call to this method
                                // clears the flag instead of discovering again.
                                isgetinfoinprogress = true;
                                RadioAsyncTaskExecution.ReadRadioInfo(newUSBTransports.ToArray(),
                                    newUSBTransports.ToArray().Count(), newFoundRadiosConnections, RadioConnType.USB);
                            }
                        }
                        else
                        {
                            // With no devices found, every USB entry is cleared, including radios
                            // in progress that the earlier loop kept.
                            connectionList.Clear();
                            _operations.ClearRadioList(RadioConnType.USB);
                            USBConnectionChanged?.Invoke(RadioConnectionOperation.Refreshed, RadioConnType.USB, string.Empty, false);
                            ProgressBar.StopProgressbar();
                        }
                    }
                }
                else
                {
                    // Resets the gate without discovering, so the next call can run discovery.
                    isgetinfoinprogress = false;
                    ProgressBar.StopProgressbar();
                }
                
            }
            catch (Exception ex)
            {
                ProgressBar.StopProgressbar();
                ConnectionManager.DisplayExceptionMessage("MultipleRadioGetInfo Failed!", ex);
            }


        }
        /// <summary>
        /// Looks up the given radio by serial number in connectionList and uses only the first
        /// match. If no entry matches, nothing happens. The entry is cast to USBConnection, and a
        /// failed cast is caught and shown like any other error.
        /// </summary>
        public async void VASingleRadioGetInfo(Connection radioConnection, RadioConnType radioType)
        {
            try
            {
                for (int i = 0; i < this.connectionList.Count; i++)
                {
                    if (radioConnection.RadioSerialNumber == this.connectionList[i].RadioSerialNumber)
                    {
                        var usbOp = this;

                        USBConnection con = null;
                        con = (USBConnection)this.connectionList[i];

                        // A fresh VA engine is created on each call and given the current audio
                        // configuration path before the read starts.
                        con.Programmer.VAProgEngine = GetNewInstanceOfVAProgrammingEngine();
                        con.Programmer.VAProgEngine.AudioConfigPath = _operations.AudioConfigPath;
                        var newConn = new List<Connection>();
                        newConn.Add(con);
                        var progRadioTask = new Progress<RadioTaskAsyncExProgress>();

                        // Forwards every progress update, together with this connection, to
                        // RadioEventProgress when a handler is attached.
                        progRadioTask.ProgressChanged += (s, e) =>
                        {
                            if (usbOp.RadioEventProgress != null)
                            {
                                this.RadioEventProgress(con, (e));

                            }
                        };
                        IProgress<RadioTaskAsyncExProgress>[] threads =
                        {
                            progRadioTask,
                        };
                        // The read covers only this one connection, with one reporter.
                        RadioAsyncTaskExecution.ReadRadioInfo(threads, threads.Count(), newConn, radioType, true);
                        break;
                    }
                }


            }
            catch (Exception ex)
            {
                ConnectionManager.DisplayExceptionMessage("VA Single Radio GetInfo Failed!", ex);
            }


        }
        /// <summary>
        /// Works like the VA variant, but it reuses the connection's existing programming engine,
        /// setting only its UP configuration path, and it also handles disconnects.
        /// </summary>
        public async void UpSingleRadioGetInfo(Connection radioConnection, RadioConnType radioType)
        {
            try
            {
                for (int i = 0; i < this.connectionList.Count; i++)
                {
                    if (radioConnection.RadioSerialNumber == this.connectionList[i].RadioSerialNumber)
                    {
                        var usbOp = this;

                        USBConnection con = null;
                        con = (USBConnection)this.connectionList[i];

                        con.Programmer.ProgEngine.UPConfigPath = _operations.UPConfigPath;
                        var newConn = new List<Connection>();
                        newConn.Add(con);
                        var progRadioTask = new Progress<RadioTaskAsyncExProgress>();

                        progRadioTask.ProgressChanged += (s, e) =>
                        {
                            if (usbOp.RadioEventProgress != null)
                            {
                                this.RadioEventProgress(con, (e));
                            }
                            if (e.IsRadioDisconnected)
                            {
                                // When a progress update reports the radio disconnected, the
                                // connection is deleted using the serial number carried by the
                                // reporting engine's connection, not by the captured one.
                                this.DeleteConnections(e.progeng.XGConnection.RadioSerialNumber, e);
                            }
                    };
                        IProgress<RadioTaskAsyncExProgress>[] threads =
                        {
                            progRadioTask,
                        };
                        // The read covers only this connection, with one reporter; the trailing
                        // arguments are passed on to ReadRadioInfo unchanged.
                        RadioAsyncTaskExecution.ReadRadioInfo(threads, threads.Count(), newConn, radioType, false, false, -1, true);
                        break;
                    }
                }


            }
            catch (Exception ex)
            {
                // The failure message is looked up through the translator by key rather than given
                // as fixed text.
                ConnectionManager.DisplayExceptionMessage(Translator.Translate.Translate("UPGetInfoFailed").ToString(), ex);
            }


        }
    }
    /// <summary>
    /// Pairs an ESN with an in-progress flag and a ManualResetEvent, for code that needs to track
    /// and signal work per ESN.
    /// </summary>
    public class wifithreading
    {
        public string ESN { get; set; }
        public bool inrpogress { get; set; }
        public ManualResetEvent threadobject { get; set; }
        /// <summary>
        /// Sets only the flag and the event. ESN stays null until it is assigned.
        /// </summary>
        public wifithreading(bool inprogres, ManualResetEvent the)
        {
            inrpogress = inprogres;
            threadobject = the;
        }
    }

}
