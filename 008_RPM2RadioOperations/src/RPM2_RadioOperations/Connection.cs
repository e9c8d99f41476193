/*
 * Holds what is known about one connected radio as plain get/set properties: serial numbers,
 * firmware and part details, control-head data, audio and user-profile lists, mission plans, LTE
 * request state and progress reporting. A subclass fills these after reading the radio, and
 * callers read them back. Only disposal carries logic. Dispose() guards with a start flag and
 * calls the virtual Dispose(bool). The protected disposed flag lets an override skip work that has
 * already been done. The timer created with the object is the only resource released here, and
 * only on the disposing path.
 */
using TorteMex.FillLoaderEngine;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;

using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Threading;
using System.Windows.Threading;
using Timer = System.Timers.Timer;

namespace RPM2_RadioOperations
{    
    /// <summary>
    /// Abstract with a protected constructor, so every connection is created as a
    /// transport-specific subclass. The base assigns nothing beyond field initialisers, so each
    /// descriptive property stays null, false or zero until a subclass or caller sets it.
    /// </summary>
    public abstract class Connection:IDisposable
    {
        #region "Private variables"
        private string radioSerialNumber;
        private string radioSerialNumberForLog;
        private string frequencySup;
        private string msgTooltip;
        /// <summary>
        /// Keyed by connection type, with the ordered status messages for that transport as the
        /// value. It is null until assigned, so readers must check it before indexing.
        /// </summary>
        private Dictionary<RadioConnType, List<RadioResponseCollection>> radioResponses;
        private string firmwareVersion;
        private string firmwareBuild;
        private DateTime firmwareDate;
        private string partNumber;
        private bool isControlHead = false;
        private bool isMobileRadioAttached;
        private string chSerialNumber;
        private string chSWVersion;
        private string audioFileName;
        private string[] audioFileList;
        private string[] userProfileList;
        private string _activeUserProfile;
        private uint flashSizeAvailable;
        private IBaseEngine baseengine;
        private List<string> missionPlanList;
        private string activeMissionPlan;
        /// <summary>
        /// Exposes the threadManualReset field. The class never creates or signals the event, so it
        /// is null until a caller assigns one. Dispose(bool) does not touch it, so whoever assigns
        /// it must release it.
        /// </summary>
        public ManualResetEvent ThreadManualReset
        {
            get { return threadManualReset;}
            set { threadManualReset = value; }
        }
        RadioTaskAsyncExProgress currentprogress;
        IProgress<RadioTaskAsyncExProgress> report;
        IBaseRadioInfo radioInfo;
        /// <summary>
        /// Protected so an override of Dispose(bool) can test and set the same flag. Once it is
        /// true, the base Dispose(bool) does nothing.
        /// </summary>
        protected bool disposed = false;
        ManualResetEvent threadManualReset;
        RPM2_Utilities.LTEPEMRequest lteRequest;
        RPM2_Utilities.LTEPEMResult lteResult;
        bool isLTEPowerOn;
        string friendlyName;
        string usbDeviceID;
        string firmwareReadVersions;
        #endregion

        #region "Public variables"
        public LTEPEMRequest LteRequest
        {
            get
            { return lteRequest; }
            set
            { lteRequest = value; }

        }
        public LTEPEMResult LteResult
        {
            get
            { return lteResult; }
            set
            { lteResult = value; }

        }
        public bool IsLTEPowerOn
        {
            get
            { return isLTEPowerOn;}
            set
            { isLTEPowerOn=value;}
        }
        /// <summary>
        /// A timer is created with each connection so callers always get one back; nothing here
        /// starts or stops it, and it is disposed with the connection.
        /// </summary>
        public Timer CurrentTimer
        {
            get { return m_currentTimer; }
            set { m_currentTimer = value; }
        }

        public bool IsBusy
        {
            get { return m_isBusy; }
            set { m_isBusy = value; }
        }
        public string ActiveMissionPlan
        {
            get { return activeMissionPlan; }
            set { activeMissionPlan = value; }
        }
        public List<string> MissionPlanList
        {
            get { return missionPlanList; }
            set { missionPlanList = value; }
        }
        public RadioTaskAsyncExProgress Currentprogress
        {
            get { return currentprogress; }
            set { currentprogress = value; }
        }
        public IProgress<RadioTaskAsyncExProgress> Report
        {
            get { return report; }
            set { report = value; }
        }
        public bool IsControlHead
        {
            get { return isControlHead; }
            set { isControlHead = value; }
        }
        public IBaseEngine ProgEngine
        {
            get { return baseengine; }
            set { baseengine = value; }
        }
        public IBaseRadioInfo RadioInfo
        {
            get { return radioInfo; }
            set { radioInfo = value; }
        }
        /// <summary>
        /// Starts as UndefinedRadio and keeps that value until a caller or subclass assigns a
        /// specific radio.
        /// </summary>
        private Radios radioName = Radios.UndefinedRadio;

        public Radios RadioName
        {
            get { return radioName; }
            set { radioName = value; }
        }
        public bool IsMobileRadioAttached
        {
            get { return isMobileRadioAttached; }
            set { isMobileRadioAttached = value; }
        }
        public string ChSerialNumber
        {
            get { return chSerialNumber; }
            set { chSerialNumber = value; }
        }
        public string ChSWVersion
        {
            get { return chSWVersion; }
            set { chSWVersion = value; }
        }
        public string AudioFileName
        {
            get { return audioFileName; }
            set { audioFileName = value; }
        }
        public string[] AudioFiles
        {
            get { return audioFileList; }
            set { audioFileList = value; }
        }
        public string[] UserProfileList
        {
            get { return userProfileList; }
            set { userProfileList = value; }
        }
        public string ActiveUserProfile
        {
            get { return _activeUserProfile; }
            set { _activeUserProfile = value; }
        }
        public uint FlashSizeAvailable
        {
            get { return flashSizeAvailable; }
            set { flashSizeAvailable = value; }
        }
        /// <summary>
        /// Created with the object, so CurrentTimer is non-null unless a caller replaces it. The
        /// setter does not dispose the previous timer, so whoever replaces it must dispose the old
        /// one.
        /// </summary>
        private Timer m_currentTimer=new Timer();
        /// <summary>
        /// Empty rather than null by default, so TempPath can be used in string operations before
        /// it is ever set.
        /// </summary>
        private string tempPath="";

        public string PartNumber
        {
            get { return partNumber; }
            set { partNumber = value; }
        }
        
        public string FirmwareVersion
        {
            get { return firmwareVersion; }
            set { firmwareVersion = value; }
        }

        public string FirmwareBuild
        {
            get { return firmwareBuild; }
            set { firmwareBuild = value; }
        }

        public DateTime FirmwareDate
        {
            get { return firmwareDate; }
            set { firmwareDate = value; }
        }
        
        public string RadioSerialNumber
        {
            get { return radioSerialNumber; }
            set { radioSerialNumber = value; }
        }

        public string RadioSerialNumberForLog
        {
            get { return radioSerialNumberForLog; }
            set { radioSerialNumberForLog = value; }
        }

        public string FrequencySup
        {
            get { return frequencySup; }
            set { frequencySup = value; }
        }

        public string MsgTooltip
        {
            get { return msgTooltip; }
            set { msgTooltip = value; }
        }
        private Dictionary<string, string> unitIds;
        public Dictionary<string, string> UnitIds
        {
            get { return unitIds; }
            set { unitIds = value; }
        }

        public RadioConnType RadioType { get; set; }

        public string FriendlyName
        {
            get { return friendlyName; }
            set { friendlyName = value; }
        }

        public Dictionary<RadioConnType, List<RadioResponseCollection>> RadioResponses
        {
            get { return radioResponses; }
            set { radioResponses = value; }
        }

        public string FirmwareReadVersions
        {
            get { return firmwareReadVersions; }
            set { firmwareReadVersions = value; }
        }

        #endregion
        public string USBDeviceID
        {
            get { return usbDeviceID; }
            set { usbDeviceID = value; }
        }
        public string TempPath
        {
            get { return tempPath; }
            set { tempPath = value; }
        }
        public string LtePartNum { get; set; }
        #region CTors
        protected Connection()
        {
        }
        #endregion
        
        private bool m_isBusy=false;
        /// <summary>
        /// Set before Dispose(bool) runs, so a call back into Dispose() from inside an override
        /// skips the inner call instead of recursing.
        /// </summary>
        private bool disposeStarted = false;

        /// <summary>
        /// Runs Dispose(bool) once and suppresses finalization; a subclass may call this from
        /// Dispose(bool) without it running again.
        /// </summary>
        public void Dispose()
        {           
            if (!disposeStarted)
            {
                disposeStarted = true;
                Dispose(true);
            }
            // Runs on every call, including repeats and the nested call from an override;
            // suppressing finalization more than once has no further effect.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Releases owned resources the first time it runs. Dispose() passes true, meaning managed
        /// objects may be touched. An override that does not call this base method takes over the
        /// disposed flag and the timer itself.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // The null check covers a caller having set CurrentTimer to null. The managed
                // timer is touched only when disposing is true.
                if (disposing && m_currentTimer != null)
                {
                    m_currentTimer.Dispose();
                }
                // Note disposing has been done.
                disposed = true;             
            }
        }        
    }
}
