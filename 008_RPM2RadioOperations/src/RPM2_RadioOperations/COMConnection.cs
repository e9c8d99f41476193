/*
 * Keeps identity, firmware versions and Tx/Rx limits for a radio reached over a serial port, plus
 * the progress-text table for that link. SetRadioDetails copies a
 * COMProgrammingEngine.RadioInformation into these fields, and InitCOMPort blanks the same fields
 * again. Both methods clear MissionPlanList, which the constructor creates. SetDetails works
 * independently of both and rebuilds RadioResponses with translated COM texts.
 */
using RPM2_RadioOperations;
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Text;
using RPM2_Utilities;
using System.IO.Ports;

namespace RPM2_RadioOperations
{
    public class COMConnection : Connection
    {
        #region Local Variables
        private string _comDevicePath = null;
        private bool _isCOMPortAvailable;
        private bool _isPollPortRequested;
        private int _COMPortNumber;
        #endregion 
        public COMConnection()
        {
            MissionPlanList = new List<string>();
        }
        #region Public Variables 
        public COMProgrammingEngine COMEngine;
        public string RadioTypeCode;
        public string PersVer;
        public string m_persName;
        public string RPMVersion;
        public string FlashVersion;
        /// <summary>
        /// Limits copied from RadioInformation by SetRadioDetails and set back to 0 by InitCOMPort;
        /// they also read 0 before any SetRadioDetails call.
        /// </summary>
        public double dTxMax;
        public double dTxMin;
        public double dRxMax;
        public double dRxMin;
        #endregion

        #region Properties

         public string COMDevicePath
         {
             get { return _comDevicePath; }
             set { _comDevicePath = value; }
         }

        public bool IsCOMPortAvailable
        {
            get { return _isCOMPortAvailable; }
            set { _isCOMPortAvailable = value; }
        }

        public bool IsPollPortRequested
        {
            get { return _isPollPortRequested; }
            set { _isPollPortRequested = value; }
        }

        public int COMPortNumber
        {
            get { return _COMPortNumber; }
            set { _COMPortNumber = value; }
        }

        #endregion

        public void SetRadioDetails(COMProgrammingEngine.RadioInformation Radioinfo)
        {
            // Clearing first keeps the list at exactly the one persona name added below, even when
            // this runs again for another radio.
            MissionPlanList.Clear();
            RadioSerialNumber = Radioinfo.RadioSerialNumber;
            RadioTypeCode = Radioinfo.RadioType;
            PersVer = Radioinfo.PersVer;
            //in case of comconnection we have only one mpf for each radio
            MissionPlanList.Add(Radioinfo.PersName);
            ActiveMissionPlan = Radioinfo.PersName;
            RPMVersion = Radioinfo.RPMVersion;
            FlashVersion = Radioinfo.FlashVersion;
            // RadioType is parsed as hexadecimal, e.g. "1A" gives 26, and that number is cast to
            // Radios below. Non-hex characters throw FormatException, and the cast stores the
            // number even when no Radios member has that value.
            int RadioCode = Convert.ToInt32(RadioTypeCode, 16);
         
            // Round-trips the version string through UTF-8 bytes before storing it. A null
            // FirmwareVersion makes GetBytes throw ArgumentNullException after the fields above
            // are already set.
            byte[] values = Encoding.UTF8.GetBytes(Radioinfo.FirmwareVersion);
            FirmwareVersion = Encoding.UTF8.GetString(values, 0, values.Length);
            this.RadioName = (Radios)RadioCode;
            dTxMax = Radioinfo.dTxMax;
            dTxMin = Radioinfo.dTxMin;
            dRxMax = Radioinfo.dRxMax;
            dRxMin = Radioinfo.dRxMin;
        }
        /// <summary>
        /// Replaces RadioResponses with a new dictionary holding only the COM entry, so repeated
        /// calls don't hit a duplicate-key Add. All four texts use BASE_APP_ECHO_TEST: the first
        /// three at 85 percent and the last at 95. Each text is looked up through the translator by
        /// key.
        /// </summary>
        public void SetDetails()
        {
            RadioResponses = new Dictionary<RadioConnType, List<RadioResponseCollection>>();
            // ---COM---
            List<RadioResponseCollection> comResponseList = new List<RadioResponseCollection>();
            comResponseList.Add((new RadioResponseCollection(ActionType.BASE_APP_ECHO_TEST, Translator.Translate.Translate("InitializeRadioResponseText").ToString(), 85)));
            comResponseList.Add(new RadioResponseCollection(ActionType.BASE_APP_ECHO_TEST, Translator.Translate.Translate("QueryingBurnApp").ToString(), 85));
            comResponseList.Add(new RadioResponseCollection(ActionType.BASE_APP_ECHO_TEST, Translator.Translate.Translate("QueryingBootApp").ToString(), 85));
            comResponseList.Add(new RadioResponseCollection(ActionType.BASE_APP_ECHO_TEST, Translator.Translate.Translate("DESLoadModule").ToString(), 95));
            RadioResponses.Add(RadioConnType.COM, comResponseList);
        }
        /// <summary>
        /// The chained assignment sets all seven strings to string.Empty. COMDevicePath,
        /// COMPortNumber, the two flags and RadioName keep their values.
        /// </summary>
        public void InitCOMPort()
        {
            ActiveMissionPlan = RadioTypeCode = PersVer = RadioSerialNumber = RPMVersion = FlashVersion = FirmwareVersion = string.Empty;
            MissionPlanList.Clear();
            dTxMax =0;
            dTxMin = 0;
            dRxMax =0;
             dRxMin = 0;
        }
    }
}
