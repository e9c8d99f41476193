/*
 * Holds the state of a radio reached over the network through a libNetRadioDiscovery RadioClient:
 * component and LTE version strings, its IP address, two timers, a UI-updated flag and a flag for
 * the MISS command. Nothing here starts the timers or attaches handlers; they are created stopped
 * and exposed for callers to start, replace or reconfigure. SetDetails, independent of the rest,
 * builds the WiFi table that maps fixed radio status texts to an action and a progress percentage.
 */
using libNetRadioDiscovery;
using System.Collections.Generic;
using RPM2_Utilities;
using System.Timers;
using RPM2_RadioOperations; 


namespace RPM2_RadioOperations
{
    public class WIFIConnection : Connection
    {
        #region WifiConnection Variables

        private string fpgaVersion;
        private string desVersion;
        private string aesVersion;
        /// <summary>
        /// The four LTE strings start as "N/A", while the FPGA, DES and AES versions and the IP
        /// address start null, so reading an unset LTE value gives "N/A" rather than null.
        /// </summary>
        private string lteSwVersion = "N/A";
        private string lteBuildDate = "N/A";
        private string ltePartNo = "N/A";
        private string lteHwRev = "N/A";
        private string ipAddress;
        private bool _uIUpdated=false;
        private RadioClient wificlient;
        /// <summary>
        /// Built with the parameterless constructor, so its Interval is the System.Timers default
        /// of 100 ms until a caller changes it.
        /// </summary>
        private System.Timers.Timer m_getMissWait = new System.Timers.Timer();
        /// <summary>
        /// Starts true, so a MISS command is allowed until a caller sets it false.
        /// </summary>
        private bool _availableForMISSCmd = true;
        /// <summary>
        /// The initializer can use radioTTL, declared further down, because it is a const. The
        /// interval is 120000 ms (two minutes), and the timer stays stopped until Start is called
        /// or Enabled is set.
        /// </summary>
        private System.Timers.Timer unresponsiveTimer = new System.Timers.Timer(radioTTL);
        public System.Timers.Timer UnresponsiveTimer
        {
            get
            {
                return unresponsiveTimer;
            }

            set
            {
                unresponsiveTimer = value;
            }
        }
        private const int radioTTL = 120000;
        #endregion
        #region Properties

        public System.Timers.Timer GetMissWait
        {
            get
            {
                return m_getMissWait;
            }

            set
            {
                m_getMissWait = value;
            }
        }
        public bool AvailableForMISSCmd
        {
            get
            {
                return _availableForMISSCmd;
            }

            set
            {
                _availableForMISSCmd = value;
            }
        }

        public RadioClient WifiClient
        {
            get
            {
                return wificlient;
            }

            set
            {
                wificlient = value;
            }
        }

        public bool UIUpdated
        {
            get
            {
                return _uIUpdated;
            }

            set
            {
                _uIUpdated = value;
            }
        }

        public string AesVersion
        {
            get
            {
                return aesVersion;
            }

            set
            {
                aesVersion = value;
            }
        }

        public string DesVersion
        {
            get
            {
                return desVersion;
            }

            set
            {
                desVersion = value;
            }
        }

        public string IpAddress
        {
            get
            {
                return ipAddress;
            }

            set
            {
                ipAddress = value;
            }
        }
        public string LTESwVersion
        {
            get
            {
                return lteSwVersion;
            }

            set
            {
                lteSwVersion = value;
            }
        }
        public string LTEBuildDate
        {
            get
            {
                return lteBuildDate;
            }

            set
            {
                lteBuildDate = value;
            }
        }
        public string LTEPartNo
        {
            get
            {
                return ltePartNo;
            }

            set
            {
                ltePartNo = value;
            }
        }
        public string LTEHwRev
        {
            get
            {
                return lteHwRev;
            }

            set
            {
                lteHwRev = value;
            }
        }
        #endregion

        #region constructor
        /// <summary>
        /// Only MissionPlanList is created here; unlike COMConnection, no method in this class
        /// clears or fills it.
        /// </summary>
        public WIFIConnection()
        {
            this.MissionPlanList = new List<string>();
        }
        #endregion

        #region functions
        /// <summary>
        /// Replaces RadioResponses with a new dictionary holding only the WIFI entry, so repeated
        /// calls don't hit a duplicate-key Add. The texts are literal, not translated. The same
        /// text can appear under several actions, so a text identifies one entry only together with
        /// its CurrentAction. Within each action, the percentages rise in list order.
        /// </summary>
        public void SetDetails()
        {
            this.RadioResponses = new Dictionary<RadioConnType, List<RadioResponseCollection>>();

            List<RadioResponseCollection> wifiResponseList = new List<RadioResponseCollection>();
            wifiResponseList.Add(new RadioResponseCollection(ActionType.EXTRACT, "EXTRACT STARTED", 10));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.EXTRACT, "EXTRACT COMPLETE", 60));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.EXTRACT, "MISSION_FILL EXTRACT", 90));
            // The profile extract uses the same start and complete texts as EXTRACT at the same 10
            // and 60 percent, differing only in its final text.
            wifiResponseList.Add(new RadioResponseCollection(ActionType.EXTRACT_PROFILE, "EXTRACT STARTED", 10));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.EXTRACT_PROFILE, "EXTRACT COMPLETE", 60));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.EXTRACT_PROFILE, "MISSION_FILL PROFILE EXTRACT", 90));

            wifiResponseList.Add(new RadioResponseCollection(ActionType.REMOVE, "REMOVE STARTED", 30));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.REMOVE, "INSTALL MISSION_FILL REMOVE", 60));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.REMOVE, "REMOVE COMPLETE", 90));
            // REMOVE_PROFILE repeats REMOVE's start and complete texts at 30 and 90 percent; only
            // the middle install text names the profile.
            wifiResponseList.Add(new RadioResponseCollection(ActionType.REMOVE_PROFILE, "REMOVE STARTED", 30));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.REMOVE_PROFILE, "INSTALL MISSION_FILL PROFILE REMOVE", 60));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.REMOVE_PROFILE, "REMOVE COMPLETE", 90));

            wifiResponseList.Add(new RadioResponseCollection(ActionType.FILL, "VERIFICATION STARTED", 30));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.FILL, "VERIFICATION COMPLETE", 40));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.FILL, "INSTALL STARTED", 60));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.FILL, "INSTALL COMPLETE", 90));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.FILL_PROFILE, "VERIFICATION STARTED", 30));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.FILL_PROFILE, "VERIFICATION COMPLETE", 40));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.FILL_PROFILE, "INSTALL STARTED", 60));
            // The profile fill's last step maps to 98, whereas INSTALL COMPLETE under plain FILL
            // maps to 90.
            wifiResponseList.Add(new RadioResponseCollection(ActionType.FILL_PROFILE, "INSTALL COMPLETE", 98));

            // Each completion action has a single text at 90 percent; "PROFILE COMPLETE" serves
            // both the profile fill and the profile remove completion.
            wifiResponseList.Add(new RadioResponseCollection(ActionType.FILL_COMPLETE, "FILL COMPLETE", 90));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.FILL_COMPLETE_PROFILE, "PROFILE COMPLETE", 90));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.REMOVE_PROFILE_COMPLETE, "PROFILE COMPLETE", 90));

            // Under DES_STATUS, "VERIFICATION COMPLETE" at 80 is also the opening of the manifest
            // text at 10, so the two differ only by the path suffix.
            wifiResponseList.Add(new RadioResponseCollection(ActionType.DES_STATUS, "VERIFICATION COMPLETE: /DOS/MANIFEST.XML", 10));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.DES_STATUS, "PARSING INSTALL MANIFEST: /DOS/MANIFEST.XML", 30));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.DES_STATUS, "PARSING MISC PACKAGE COMPLETE", 40));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.DES_STATUS, "VERIFICATION COMPLETE", 80));

            // APP_BURN reuses the two manifest texts from DES_STATUS, with the parsing step at 20
            // here instead of 30.
            wifiResponseList.Add(new RadioResponseCollection(ActionType.APP_BURN, "VERIFICATION COMPLETE: /DOS/MANIFEST.XML", 10));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.APP_BURN, "PARSING INSTALL MANIFEST: /DOS/MANIFEST.XML", 20));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.APP_BURN, "COMPATIBILITY CHECKING COMPLETE", 25));
            wifiResponseList.Add(new RadioResponseCollection(ActionType.APP_BURN, "VERIFICATION COMPLETE", 30));
            // The install start is the last APP_BURN entry and jumps straight to 90; no APP_BURN
            // completion text is listed.
            wifiResponseList.Add(new RadioResponseCollection(ActionType.APP_BURN, "INSTALL STARTED: DAYTONA.BIN", 90));

            RadioResponses.Add(RadioConnType.WIFI, wifiResponseList);
        }
        #endregion
    }
}
