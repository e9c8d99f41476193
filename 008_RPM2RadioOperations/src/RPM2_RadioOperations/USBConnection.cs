/*
 * Builds a USB connection record from radio information read by one of two programming engines. It
 * binds that engine and the engine's transport to the record and releases them on disposal.
 * SetRadioDetails and SetVARadioDetails both call SetDetails with a flag that selects the standard
 * or the voice-annunciation path. Each path copies a different subset of radio fields, points the
 * engine at the chosen serial number, hands the engine to the DeviceProgrammer and takes the
 * engine's transport. SetDetails then rebuilds the USB status-message table; when an earlier
 * record for the same radio is passed, it inherits that record's unit IDs and disposes it.
 * Dispose(bool) holds the object's monitor while it disposes the engine, programmer and transport.
 */
using TorteMex.TALMENEX.RPM.XG100P.RadioComms;
using TorteMex.FillLoaderEngine;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;

using System.Linq;
using System.Timers;
using System.Windows;
using System.Threading;


namespace RPM2_RadioOperations
{
    #region USB Class
    /// <summary>
    /// Contains radio details read through USB transport
    /// </summary>
    public class USBConnection : Connection
    {
        /// <summary>
        /// Null from construction until SetDetails assigns the engine's transport, and nulled again
        /// by Dispose(true). Code that reads Transport outside that window must allow for null.
        /// </summary>
        private IFillTransport transport;
        public DeviceProgrammer Programmer
        {
            get { return programmer; }
            set { programmer = value; }
        }
        private string fpgaVersion;
        private string desVersion;
        private string aesVersion;
        /// <summary>
        /// Created in the constructor and given an engine by SetDetails. Dispose(true) disposes it
        /// and sets it to null.
        /// </summary>
        private DeviceProgrammer programmer;
        private int transportID;
        /// <summary>
        /// Set from the radio's LTE part number in SetDetails. It is overwritten whenever a
        /// registered engine raises LTEPartNumberRetrieved, so it holds whichever value arrived
        /// last.
        /// </summary>
        public string LtePN { get; set; }
        private string baseRadioSerialNumber;
        #region CTor
        /// <summary>
        /// Leaves Transport null and creates an empty DeviceProgrammer. The record has no engine or
        /// transport until SetRadioDetails or SetVARadioDetails has run.
        /// </summary>
        public USBConnection()
            : base()
        {
            transport = null;
            programmer = new DeviceProgrammer();
        }
        #endregion

        /// <summary>
        /// Standard path. SetDetails casts sender to the XG engine when isVA is false, so this
        /// wrapper is what guarantees that cast. When radioexist is true, existingRadioDetail must
        /// be a USBConnection with a transport, because SetDetails casts it and reads its
        /// Transport.
        /// </summary>
        public void SetRadioDetails(TorteMex.TALMENEX.RPM.XG100P.RadioComms.XGProgrammingEngine.RadioInformation radio, TorteMex.TALMENEX.RPM.XG100P.RadioComms.XGProgrammingEngine sender, bool radioexist = false, Connection existingRadioDetail = null)
        {
            SetDetails(radio, sender, false, radioexist, existingRadioDetail);
        }
        /// <summary>
        /// Voice-annunciation path. It fills only the audio, flash-size and friendly-name fields
        /// plus the shared tables. Serial number, firmware, part and control-head fields keep
        /// whatever values the object already held.
        /// </summary>
        public void SetVARadioDetails(TorteMex.TALMENEX.RPM.XG100P.RadioComms.XGProgrammingEngine.RadioInformation radio, VoiceAnnunciation.VAProgrammingEngine sender, bool radioexist = false, Connection existingRadioDetail = null)
        {
            SetDetails(radio, sender, true, radioexist, existingRadioDetail);
        }
        /// <summary>
        /// Order matters: each branch assigns Transport before the radioexist check at the end,
        /// which compares this record's transport type with the earlier record's. radio.ChInfo must
        /// be non-null, because it is read before either branch.
        /// </summary>
        void SetDetails(TorteMex.TALMENEX.RPM.XG100P.RadioComms.XGProgrammingEngine.RadioInformation radio, IBaseEngine sender, bool isVA, bool radioexist = false, Connection existingRadioDetail = null)
        {
            RadioInfo = radio;
            // Prefers the control head's serial number and falls back to the radio's Name when
            // that is null or empty. For example, with ChSerialNumber empty and Name "R1", both
            // engines are told to operate on "R1".
            string sernum = string.IsNullOrEmpty(radio.ChInfo.ChSerialNumber) ? radio.Name : radio.ChInfo.ChSerialNumber;            
            if (!isVA)
            {
                TorteMex.TALMENEX.RPM.XG100P.RadioComms.XGProgrammingEngine xgEng = (TorteMex.TALMENEX.RPM.XG100P.RadioComms.XGProgrammingEngine)sender;
                // RadioName is taken from the radio only for XL radios. Otherwise it keeps its
                // current value, which for a new object is UndefinedRadio.
                if (xgEng.XLRadio)
                {
                    RadioName = radio.RadioType;
                }
                ActiveMissionPlan = radio.ActiveMissionPlan;
                // ToList copies the plan sequence into a new list, so later edits to
                // MissionPlanList leave the radio-information object unchanged.
                MissionPlanList = radio.MissionPlanList.ToList();
                PartNumber = radio.PartNumber;
                FpgaVersion = radio.FpgaVersion;
                LtePN = radio.LTEPartNo;
                xgEng.RadioOnWhichToOperate = sernum;
                programmer.ProgEngine = xgEng;
                // The transport comes from the same engine object the programmer now holds.
                // Dispose(true) disposes both the programmer and this transport through this
                // record.
                Transport = xgEng.GetAssociatedTransport();
            }
            else
            {
                // The cast holds because SetVARadioDetails is the only caller that passes isVA as
                // true, and its sender parameter has this type.
                VoiceAnnunciation.VAProgrammingEngine VAEngine = (VoiceAnnunciation.VAProgrammingEngine)sender;
                AudioFiles = radio.AudioFilesList;
                AudioFileName = VAEngine.AudioConfigFileNameInRadio;
                FlashSizeAvailable = radio.FlashSize;
                VAEngine.RadioOnWhichToOperate = sernum;
                programmer.VAProgEngine = VAEngine;
                Transport = VAEngine.GetAssociatedTransport();
            }

            // A fresh dictionary on every call, so a repeat call replaces the table rather than
            // adding to it. The single Add of the USB key below therefore never meets a duplicate
            // key.
            this.RadioResponses = new Dictionary<RadioConnType, List<RadioResponseCollection>>();

            // Ordered message table for each action type. Within each action the entries start at
            // 5, and the numbers never decrease down the list. Some numbers repeat; LoadCode, for
            // example, has two entries at 85 and two at 90. Most texts come from Translate and the
            // rest are fixed English strings. The table is rebuilt, and the lookups rerun, on
            // every SetDetails call.
            List<RadioResponseCollection> RadioResponse = new List<RadioResponseCollection> {                 
                 new RadioResponseCollection(ActionType.GetPersonalityList, Translate.Translate("ConnectingRadioResponseText").ToString(),5),
                 new RadioResponseCollection(ActionType.GetPersonalityList, Translate.Translate("PreparingRadioResponseText").ToString(),50),
                 new RadioResponseCollection(ActionType.GetPersonalityList, Translate.Translate("InstallFileSuccessRadioResponseText").ToString(),80),
                 new RadioResponseCollection(ActionType.GetPersonalityList, Translate.Translate("ExtractingRadioResponseText").ToString(),85),
                 new RadioResponseCollection(ActionType.GetPersonalityList, Translate.Translate("GetFileSuccessRadioResponseText").ToString(),90),

                new RadioResponseCollection(ActionType.RemoveFiles, Translate.Translate("ConnectingRadioResponseText").ToString(),5),
                new RadioResponseCollection(ActionType.RemoveFiles, Translate.Translate("RemovingRadioResponseText").ToString(),50),
                new RadioResponseCollection(ActionType.RemoveFiles, Translate.Translate("RemoveSuccessRadioResponseText").ToString(), 80),
                new RadioResponseCollection(ActionType.RemoveFiles, Translate.Translate("PreparingPersonalitylistRadioResponseText").ToString(), 85),
                new RadioResponseCollection(ActionType.RemoveFiles, Translate.Translate("GetpersonalitySuccessRadioResponseText").ToString(), 90),

                new RadioResponseCollection(ActionType.ActivateFile, Translate.Translate("ConnectingRadioResponseText").ToString(),5),
                new RadioResponseCollection(ActionType.ActivateFile, Translate.Translate("ActivatingRadioResponseText").ToString(),50),
                new RadioResponseCollection(ActionType.ActivateFile, Translate.Translate("ActivationSuccessRadioResponseText").ToString(), 80),
                new RadioResponseCollection(ActionType.ActivateFile, Translate.Translate("PreparingPersonalitylistRadioResponseText").ToString(), 85),
                new RadioResponseCollection(ActionType.ActivateFile, Translate.Translate("GetpersonalitySuccessRadioResponseText").ToString(), 90),

                new RadioResponseCollection(ActionType.LoadCode, Translate.Translate("ConnectingRadioResponseText").ToString(),5),
                new RadioResponseCollection(ActionType.LoadCode, Translate.Translate("SendingRadioResponseText").ToString(),40),
                new RadioResponseCollection(ActionType.LoadCode, Translate.Translate("InstallingRadioResponseText").ToString(),50),
                new RadioResponseCollection(ActionType.LoadCode, Translate.Translate("InstallFileSuccessRadioResponseText").ToString(),80),
                new RadioResponseCollection(ActionType.LoadCode, Translate.Translate("ActivatingRadioResponseText").ToString(), 85),
                new RadioResponseCollection(ActionType.LoadCode, Translate.Translate("ActivationSuccessRadioResponseText").ToString(), 85),
                new RadioResponseCollection(ActionType.LoadCode, Translate.Translate("PreparingPersonalitylistRadioResponseText").ToString(), 90),
                new RadioResponseCollection(ActionType.LoadCode, Translate.Translate("GetpersonalitySuccessRadioResponseText").ToString(), 90),

                new RadioResponseCollection(ActionType.AddAudio, Translate.Translate("ConnectingRadioResponseText").ToString(),5),
                new RadioResponseCollection(ActionType.AddAudio, Translate.Translate("PreparingRadioResponseText").ToString(),50),
                new RadioResponseCollection(ActionType.AddAudio, Translate.Translate("InstallFileSuccessRadioResponseText").ToString(),80),
                new RadioResponseCollection(ActionType.AddAudio, Translate.Translate("ExtractingRadioResponseText").ToString(),85),
                new RadioResponseCollection(ActionType.AddAudio, Translate.Translate("GetFileSuccessRadioResponseText").ToString(),90),

                new RadioResponseCollection(ActionType.Addup, Translate.Translate("ConnectingRadioResponseText").ToString(),5),
                new RadioResponseCollection(ActionType.Addup, Translate.Translate("SendingRadioResponseText").ToString(),40),
                new RadioResponseCollection(ActionType.Addup, Translate.Translate("InstallingRadioResponseText").ToString(),50),
                new RadioResponseCollection(ActionType.Addup, Translate.Translate("UPInstallSuccessRadioResponseText").ToString(),60),
                new RadioResponseCollection(ActionType.Addup, Translate.Translate("RetrievingRadioInfoRadioResponseText").ToString(),65),
                new RadioResponseCollection(ActionType.Addup, Translate.Translate("TestCommandSuccessRadioResponseText").ToString(),70),
                new RadioResponseCollection(ActionType.Addup, Translate.Translate("RetrievingUPRadioResponseText").ToString(),75),
                new RadioResponseCollection(ActionType.Addup, Translate.Translate("RetrievingUPCompletedRadioResponseText").ToString(),80),
                new RadioResponseCollection(ActionType.Addup, "Retrieving Active User Profile",90),

                new RadioResponseCollection(ActionType.RemoveUP, Translate.Translate("ConnectingRadioResponseText").ToString(),5),
                new RadioResponseCollection(ActionType.RemoveUP, Translate.Translate("RemovingRadioResponseText").ToString(),40),
                new RadioResponseCollection(ActionType.RemoveUP, "Remove UP file successful",60),
                new RadioResponseCollection(ActionType.RemoveUP, "Reverting to Default Fill",70),
                new RadioResponseCollection(ActionType.RemoveUP, Translate.Translate("ActivationSuccessRadioResponseText").ToString(),75),
                new RadioResponseCollection(ActionType.RemoveUP, Translate.Translate("RetrievingRadioInfoRadioResponseText").ToString(),80),
                new RadioResponseCollection(ActionType.RemoveUP, Translate.Translate("TestCommandSuccessRadioResponseText").ToString(),80),
                new RadioResponseCollection(ActionType.RemoveUP, Translate.Translate("RetrievingUPRadioResponseText").ToString(),85),
                new RadioResponseCollection(ActionType.RemoveUP, Translate.Translate("RetrievingUPCompletedRadioResponseText").ToString(),85),
                new RadioResponseCollection(ActionType.RemoveUP, "Retrieving Active User Profile",90),

                new RadioResponseCollection(ActionType.ActivateUP, Translate.Translate("ConnectingRadioResponseText").ToString(),5),
                new RadioResponseCollection(ActionType.ActivateUP, Translate.Translate("ActivatingRadioResponseText").ToString(),50),
                new RadioResponseCollection(ActionType.ActivateUP, Translate.Translate("ActivationSuccessRadioResponseText").ToString(),70),
                new RadioResponseCollection(ActionType.ActivateUP, Translate.Translate("RetrievingRadioInfoRadioResponseText").ToString(),75),
                new RadioResponseCollection(ActionType.ActivateUP, Translate.Translate("TestCommandSuccessRadioResponseText").ToString(),80),
                new RadioResponseCollection(ActionType.ActivateUP, Translate.Translate("RetrievingUPRadioResponseText").ToString(),85),
                new RadioResponseCollection(ActionType.ActivateUP, Translate.Translate("RetrievingUPRadioResponseText").ToString(),85),
                new RadioResponseCollection(ActionType.ActivateUP, "Retrieving Active User Profile",90),

                new RadioResponseCollection(ActionType.DeActivateUP, Translate.Translate("ConnectingRadioResponseText").ToString(),5),
                new RadioResponseCollection(ActionType.DeActivateUP, "Deactivating",50),
                new RadioResponseCollection(ActionType.DeActivateUP, "Deactivation Successful",70),
                new RadioResponseCollection(ActionType.DeActivateUP, Translate.Translate("RetrievingRadioInfoRadioResponseText").ToString(),75),
                new RadioResponseCollection(ActionType.DeActivateUP, Translate.Translate("TestCommandSuccessRadioResponseText").ToString(),80),
                new RadioResponseCollection(ActionType.DeActivateUP, Translate.Translate("RetrievingUPRadioResponseText").ToString(),85),
                new RadioResponseCollection(ActionType.DeActivateUP, Translate.Translate("RetrievingUPCompletedRadioResponseText").ToString(),85),
                new RadioResponseCollection(ActionType.DeActivateUP, "Retrieving Active User Profile",90),

                new RadioResponseCollection(ActionType.Software, Translate.Translate("ConnectingRadioResponseText").ToString(),5),
                new RadioResponseCollection(ActionType.Software, "Programming",20),
                new RadioResponseCollection(ActionType.Software, "Installing",90),
                new RadioResponseCollection(ActionType.Software, "Send Firmware Successful",95),
                new RadioResponseCollection(ActionType.Software, "Load Code operation was successful",98),

                new RadioResponseCollection(ActionType.Firmware, Translate.Translate("ConnectingRadioResponseText").ToString(),5),
                new RadioResponseCollection(ActionType.Firmware, "Programming",20),
                new RadioResponseCollection(ActionType.Firmware, Translate.Translate("InstallingRadioResponseText").ToString(),90),
                new RadioResponseCollection(ActionType.Firmware, Translate.Translate("InstallFileSuccessRadioResponseText").ToString(),95),
                new RadioResponseCollection(ActionType.Firmware, "Load Code operation was successful",98),

                new RadioResponseCollection(ActionType.Flash, "Connecting To Radio",5),
                new RadioResponseCollection(ActionType.Flash, "Cleaning Control head", 20),
                new RadioResponseCollection(ActionType.Flash, "Clean Complete",30),
                new RadioResponseCollection(ActionType.Flash, "Programming",50),
                new RadioResponseCollection(ActionType.Flash, "Installing",75),
                new RadioResponseCollection(ActionType.Flash, "Validating firmware file", 80),
                new RadioResponseCollection(ActionType.Flash, "Control head reprogramming", 90),
                new RadioResponseCollection(ActionType.Flash, "Control head rebooting",95),
                new RadioResponseCollection(ActionType.Flash, "Load Code operation was successful", 98),

                new RadioResponseCollection(ActionType.CreatePersonality, "Connecting To Radio",5),
                new RadioResponseCollection(ActionType.CreatePersonality, "Programming",20),
                new RadioResponseCollection(ActionType.CreatePersonality, "Installing",90),
                new RadioResponseCollection(ActionType.CreatePersonality, "Install Module Successful",95),
                new RadioResponseCollection(ActionType.CreatePersonality, "Load Code operation was successful",98),

                new RadioResponseCollection(ActionType.FirmwareUpdate, "Connecting To Radio",5),
                new RadioResponseCollection(ActionType.FirmwareUpdate, "Cleaning Control head",20),
                new RadioResponseCollection(ActionType.FirmwareUpdate, "Clean Complete",20),
                new RadioResponseCollection(ActionType.FirmwareUpdate, "Sending firmware",30),
                new RadioResponseCollection(ActionType.FirmwareUpdate, "Installing File - This will take some time. Please Wait...",35),
                new RadioResponseCollection(ActionType.FirmwareUpdate, "Verification of firmware started",40),
                new RadioResponseCollection(ActionType.FirmwareUpdate, "Verification of firmware complete",45),
                new RadioResponseCollection(ActionType.FirmwareUpdate, "Sending firmware to the radio",65),
                new RadioResponseCollection(ActionType.FirmwareUpdate, "Programming radio. This will take some time. Please Wait. DO NOT power off the radio until programming has completed",90),
                new RadioResponseCollection(ActionType.FirmwareUpdate, "Update complete!",95),
                new RadioResponseCollection(ActionType.FirmwareUpdate, "Load Code operation was successful", 98),

                new RadioResponseCollection(ActionType.WriteFriendly, Translate.Translate("ConnectingRadioResponseText").ToString(),5),
                new RadioResponseCollection(ActionType.WriteFriendly, Translate.Translate("WriteFriendlyRadioResponseText").ToString(),90),
                };

            RadioResponses.Add(RadioConnType.USB, RadioResponse);
            // Reset to empty on every call. It is replaced only when an earlier record whose
            // transport has the same runtime type is passed in.
            UnitIds = new Dictionary<string, string>();
            if (!isVA)
            {
                // Standard path only. The radio's Name is recorded as the serial number even when
                // the engine was pointed at the control-head serial above.
                RadioSerialNumber = radio.Name;
                FirmwareVersion = radio.FirmwareVersion;
                FirmwareBuild = radio.FirmwareBuild;
                FirmwareDate = radio.BuildDate;
                DesVersion = radio.DesVersion;
                AesVersion = radio.AesVersion;
                FrequencySup = radio.FrequencySup;
                MsgTooltip = radio.MsgTooltip;
                ChSerialNumber = radio.ChInfo.ChSerialNumber;
                ChSWVersion = radio.ChInfo.ChSWVersion;
                // A non-empty control-head software version marks a control head, and
                // IsMobileRadioAttached takes the same value. For example, an empty ChSWVersion
                // gives false for both.
                IsControlHead = !String.IsNullOrEmpty(radio.ChInfo.ChSWVersion);
                IsMobileRadioAttached = IsControlHead ? true : false;
            }
            // Assigned on both paths, unlike the fields in the block above.
            FriendlyName = radio.FriendlyName;
            
            // When radioexist is true, existingRadioDetail is cast without a type check and its
            // Transport is read directly. A null record or one of another connection type throws
            // here.
            if (radioexist)
            {
                USBConnection existingRadioConn = (USBConnection)existingRadioDetail;
                // Compares runtime transport types, not instances. A match carries the unit IDs
                // over by reference, so both records then share one dictionary. A mismatch leaves
                // this record with its new empty dictionary and leaves the earlier record
                // undisposed.
                if (existingRadioConn.Transport.GetType() == this.Transport.GetType())
                {
                    UnitIds = existingRadioConn.UnitIds;
                    // The stored record can be this very connection (a later info read of the
                    // same radio); it is then kept, not disposed.
                    if (!ReferenceEquals(existingRadioConn, this))
                        existingRadioConn.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets IFillTransport that exit
        /// </summary>
        public IFillTransport Transport
        {
            get { return transport; }
            set
            {
                transport = value;
            }
        }
        #region FPGA Version

        public string FpgaVersion
        {
            get { return fpgaVersion; }
            set { fpgaVersion = value; }
        }

        #endregion

        #region DES Version

        public string DesVersion
        {
            get { return desVersion; }
            set { desVersion = value; }
        }

        #endregion

        #region AES Version
        public string AesVersion
        {
            get { return aesVersion; }
            set { aesVersion = value; }
        }
        #endregion Aes version

        public int TransportID
        {
            get { return transportID; }
            set
            {
                transportID=value;
            }
        }
        /// <summary>
        /// Subscribes to the engine's part-number event. The engine then holds a reference to this
        /// object until UnregisterForLtePNUpdate is called with the same engine instance.
        /// </summary>
        public void RegisterForLtePNUpdate(TorteMex.TALMENEX.RPM.XG100P.RadioComms.XGProgrammingEngine eng)
        {
            eng.LTEPartNumberRetrieved += Eng_LTEPartNumberRetrieved;
        }
        void Eng_LTEPartNumberRetrieved(string ltePN)
        {
            this.LtePN = ltePN;
        }
        public void UnregisterForLtePNUpdate(TorteMex.TALMENEX.RPM.XG100P.RadioComms.XGProgrammingEngine eng)
        {
            eng.LTEPartNumberRetrieved-=Eng_LTEPartNumberRetrieved;
        }
        public string BaseRadioSerialNumber
        {
            get { return baseRadioSerialNumber; }
            set { baseRadioSerialNumber = value; }
        }

        /// <summary>
        /// Holds this object's monitor throughout, so concurrent calls dispose one at a time.
        /// Setting disposed first means any re-entry returns without repeating work, including the
        /// nested call further down.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            // The monitor is reentrant, so the nested Dispose() below can call back into this
            // method on the same thread without blocking.
            System.Threading.Monitor.Enter(this);
            if (!disposed)
            {
                disposed = true;
                // The programmer's engine is disposed outside the disposing check, so this happens
                // whether disposing is true or false.
                if (programmer != null && programmer.ProgEngine != null)
                {
                    programmer.ProgEngine.Dispose(true); // Also dispose of the programming engine in the programmer.
                }
                if (disposing)
                {
                    // Programmer and Transport are released only when disposing is true. They are
                    // then nulled, so later reads see them as gone.
                    if (Programmer != null)
                    {
                        Programmer.Dispose();
                        Programmer = null;
                    }
                    if (this.Transport != null)
                    {
                        this.Transport.Dispose();
                        this.Transport = null;
                    }
                }
                // Calls the base Dispose(). If disposal started there, disposeStarted is already
                // true and only finalization is suppressed. If this method was called directly,
                // Dispose() sets the flag and calls Dispose(true) again, which finds disposed true
                // and does nothing.
                Dispose();
                // Forces a full collection and blocks until pending finalizers finish, all before
                // the monitor is released. A caller of Dispose therefore waits for that work too.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            System.Threading.Monitor.Exit(this);
        }
    }
    #endregion
}
