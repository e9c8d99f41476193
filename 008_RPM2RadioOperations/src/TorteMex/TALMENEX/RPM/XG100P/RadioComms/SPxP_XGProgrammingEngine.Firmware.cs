/*
 * Builds the request scripts the engine runs against the radio: mission activation, friendly-name
 * programming, revert to the default fill, and firmware or LTE module operations. Most builders
 * replace m_currentScript with a new FillScript that starts at request 1. PrepareClearCH instead
 * adds to the script already there. Each Request carries RequestResponse entries that pair an
 * expected radio reply with a result type and the ID of the request to run next.
 * PrepareFirmwareScript picks one builder from the firmware file extension, the mobile flag and
 * XGConnection.LteRequest. The LTE power and version builders start lteCommandTimer through
 * SetTimerForLTE; if it elapses, lteCommandTimer_Elapsed may set XGConnection.LteResult and then
 * calls ReportFailure.
 */
using System;
using System.IO;
using TorteMex.FillLoaderEngine;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using RPM2_RadioOperations;
using System.Timers;
using System.Text;
using System.Text.RegularExpressions;

namespace TorteMex.TALMENEX.RPM.XG100P.RadioComms
{
    public sealed partial class XGProgrammingEngine : IStatusDisplay, IProgSessionStatus, IDisposable, IBaseEngine
    {
        /// <summary>
        /// Builds a two-request script. Request 1 activates the plan named in
        /// m_missionPlanToActivate, and request 2 sends MISS to read back a list that ends on
        /// END-OF-LIST. Both outcomes of request 1 point to request 2, so the list is read whether
        /// activation reports complete or failed. The list request's ID, 2, is stored in
        /// GetPersoanlityRequestId.
        /// </summary>
        private void PrepareMRUActivationScript()
        {
            m_currentScript = new FillScript();

            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            // requestID is post-incremented as each ID is taken, so after request 1 takes 1 it
            // holds 2, which is the next-request ID given to request 1's responses.
            int requestID = 1; // start request id=1

            TorteMex.FillLoaderEngine.Request request = new TorteMex.FillLoaderEngine.Request();
            request.DisplayName = "Activating " + m_missionPlanToActivate;
            request.ID = requestID++;
            request.SendTimeout = m_configData.MobileActivationSendTimeout;
            request.ReceiveTimeout = m_configData.MobileActivationReceiveTimeout;
            request.Command = "MISSION_FILL ACTIVATE " + m_missionPlanToActivate;
            request.CommandType = RequestType.RPM_COMMAND;

            // Regex.Escape escapes the leading asterisk and the other pattern characters, so the
            // status text can serve as a pattern without '*' acting as a quantifier. Both
            // responses name requestID, which is now 2.
            RequestResponse response1 = new RequestResponse(requestID, System.Text.RegularExpressions.Regex.Escape("* MISSIONFILLSTATUS: FILL COMPLETE"), ResponseType.Success, "Activation Completed Successful");
            request.AddResponse(response1);
            RequestResponse response2 = new RequestResponse(requestID, System.Text.RegularExpressions.Regex.Escape("* MISSIONFILLSTATUS: ACTIVATION FAILED"), ResponseType.Error, "Activation Failed");
            request.AddResponse(response2);

            m_currentScript.AddRequest(request);

            TorteMex.FillLoaderEngine.Request requestgetpersonality = new TorteMex.FillLoaderEngine.Request();
            requestgetpersonality.DisplayName = Translate.Translate("PreparingPersonalitylistRadioResponseText").ToString();
            // The ID 2 goes to the request and to GetPersoanlityRequestId in one statement;
            // requestID then becomes 3.
            GetPersoanlityRequestId = requestgetpersonality.ID = requestID++;
            requestgetpersonality.SendTimeout = m_configData.PortableExtractionRequestSendTimeout;
            requestgetpersonality.ReceiveTimeout = m_configData.PortableExtractionRequestReceiveTimeout;
            requestgetpersonality.Command = "MISS";
            requestgetpersonality.CommandType = RequestType.RPM_COMMAND;

            RequestResponse response03 = new RequestResponse(requestID, "END-OF-LIST", ResponseType.Success, Translate.Translate("GetpersonalitySuccessRadioResponseText").ToString());

            requestgetpersonality.AddResponse(response03);

            m_currentScript.AddRequest(requestgetpersonality);
            // No request 3 is added, so the 3 passed to the constructor is replaced with -1, the
            // same next-ID that the one-request scripts in this file pass directly to their
            // responses. The change is made after AddResponse and after the request is added to
            // the script.
            response03.RequestID = -1;
        }

        public void PrepareRevertToDefaultFillScript()
        {
            // The mobile and portable revert scripts are identical apart from the configuration
            // entries used for the send and receive timeouts.
            if (m_isMobile)
                PrepareMobileRevertToDefaultFillScript();
            else
                PreparePortableRevertToDefaultFillScript();
        }

        /// <summary>
        /// Two-request script. Request 1 sets the radio name to _friendlyName, and request 2 reads
        /// it back with a bare RADIO NAME. Both outcomes of request 1 lead to request 2. As in
        /// PrepareMRUActivationScript, GetPersoanlityRequestId receives 2, the ID of the read-back
        /// request.
        /// </summary>
        public void PrepareSendFriendlyNameFillScript()
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            int requestID = 1; // start request id=1

            TorteMex.FillLoaderEngine.Request request = new TorteMex.FillLoaderEngine.Request();
            request.DisplayName = "Programming Friendly Name";
            request.ID = requestID++;
            request.SendTimeout = m_configData.PortableRemoveSendTimout;
            request.ReceiveTimeout = m_configData.PortableRemoveSendTimout;
            request.Command = "RADIO NAME " + _friendlyName;
            request.CommandType = RequestType.RPM_COMMAND;

            // Both the success and the error reply name requestID, now 2, as the next request.
            RequestResponse response1 = new RequestResponse(requestID, "MISSIONFILLSTATUS: FILL COMPLETE", ResponseType.Success, "Update Friendly Name Successful");
            request.AddResponse(response1);
            RequestResponse response2 = new RequestResponse(requestID, "MISSIONFILLSTATUS: ACTIVATION FAILED", ResponseType.Error, "Update Friendly Name Failed");
            request.AddResponse(response2);

            m_currentScript.AddRequest(request);

            TorteMex.FillLoaderEngine.Request requestgetpersonality = new TorteMex.FillLoaderEngine.Request();
            requestgetpersonality.DisplayName = "Retriving friendly name ";
            GetPersoanlityRequestId = requestgetpersonality.ID = requestID++;
            requestgetpersonality.SendTimeout = m_configData.PortableExtractionRequestSendTimeout;
            requestgetpersonality.ReceiveTimeout = m_configData.PortableExtractionRequestReceiveTimeout;
            requestgetpersonality.Command = "RADIO NAME";
            requestgetpersonality.CommandType = RequestType.RPM_COMMAND;

            // The expected reply is the name just written, so success on request 2 matches the
            // value request 1 sent. Its next ID is changed to -1 below because no request 3
            // exists.
            RequestResponse response03 = new RequestResponse(requestID, _friendlyName, ResponseType.Success, "Update Friendly Name Successful");

            requestgetpersonality.AddResponse(response03);
            response03.RequestID = -1;

            m_currentScript.AddRequest(requestgetpersonality);
        }


        /// <summary>
        /// Single-request script that sends "Mission default" with the ID fixed at 1. Both
        /// responses pass -1 as the next ID, so there is no second step to move to. The timeouts
        /// come from the portable configuration entries.
        /// </summary>
        public void PreparePortableRevertToDefaultFillScript()
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            TorteMex.FillLoaderEngine.Request request = new TorteMex.FillLoaderEngine.Request();
            request.DisplayName = "Reverting to Default Fill";
            request.ID = 1;
            request.SendTimeout = m_configData.PortableDefaultFillSendTimout;
            request.ReceiveTimeout = m_configData.PortableDefaultFillReceiveTimout;
            request.Command = "Mission default";
            request.CommandType = RequestType.RPM_COMMAND;

            RequestResponse response1 = new RequestResponse(-1, "MISSIONFILLSTATUS: FILL COMPLETE", ResponseType.Success, "Activation Successful");
            request.AddResponse(response1);
            RequestResponse response2 = new RequestResponse(-1, "MISSIONFILLSTATUS: ACTIVATION FAILED", ResponseType.Error, "Activation Failed");
            request.AddResponse(response2);

            m_currentScript.AddRequest(request);
        }

        /// <summary>
        /// Same script as the portable version except that the timeouts come from the mobile
        /// configuration entries.
        /// </summary>
        public void PrepareMobileRevertToDefaultFillScript()
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            TorteMex.FillLoaderEngine.Request request = new TorteMex.FillLoaderEngine.Request();
            request.DisplayName = "Reverting to Default Fill";
            request.ID = 1;
            request.SendTimeout = m_configData.MobileDefaultFillSendTimout;
            request.ReceiveTimeout = m_configData.MobileDefaultFillReceiveTimout;
            request.Command = "Mission default";
            request.CommandType = RequestType.RPM_COMMAND;

            RequestResponse response1 = new RequestResponse(-1, "MISSIONFILLSTATUS: FILL COMPLETE", ResponseType.Success, "Activation Successful");
            request.AddResponse(response1);
            RequestResponse response2 = new RequestResponse(-1, "MISSIONFILLSTATUS: ACTIVATION FAILED", ResponseType.Error, "Activation Failed");
            request.AddResponse(response2);

            m_currentScript.AddRequest(request);
        }

        /// <summary>
        /// Adds a control-head cleanup request to the script already in m_currentScript rather than
        /// creating one, so the caller must create the script first. The request takes ID 1, and
        /// its single response points to ID 2, which is also the return value, so a following
        /// request can be given that ID. The timeouts are fixed at 5000 rather than read from
        /// configuration.
        /// </summary>
        int PrepareClearCH()
        {
            TorteMex.FillLoaderEngine.Request request = new TorteMex.FillLoaderEngine.Request();
            request.DisplayName = string.Format("Cleaning Control head");
            request.ID = 1;
            request.SendTimeout = 5000;
            request.ReceiveTimeout = 5000;
            request.Command = "INSTALL CLEANUP";
            request.CommandType = RequestType.RPM_COMMAND;

            RequestResponse response1 = new RequestResponse(request.ID + 1, "", ResponseType.Success, "Clean Complete");
            request.AddResponse(response1);
            m_currentScript.AddRequest(request);
            return (request.ID + 1);
        }

        /// <summary>
        /// Chooses and runs one script builder. isPAF and isFpgaFw are worked out from the
        /// extension of m_pathToFirmware, then the branches are tried in order and the first match
        /// wins. The mobile-with-isPAF branch comes before any LTE request check, and the portable
        /// firmware builder is the last resort. If no branch matches, m_currentScript is left as it
        /// was. Example: a portable radio with firmware "update.ccm" and LteRequest
        /// PEM_CCM_PRESENCE_CHECK_PowerON gets isFpgaFw true and isPAF false, so it runs the
        /// presence check with the 180000 timer.
        /// </summary>
        public void PrepareFirmwareScript()
        {
            bool alwaysCleanCH = false;
            // isPAF starts true. With no firmware path, a mobile radio goes to the mobile firmware
            // builder, and a portable one falls through the LTE checks to the portable builder.
            bool isPAF = true;


            if (xgconnection.RadioName == Radios.XG25P_P25R && !string.IsNullOrEmpty(m_pathToFirmware))
            {
                // string.Compare with ignoreCase true returns 0 on a case-insensitive match, so an
                // ".esse" or ".ESSE" extension sets isPAF false for this radio type.
                isPAF = (string.Compare(Path.GetExtension(m_pathToFirmware), ".esse", true) != 0); // esse file for Direct Programming.
            }
            if ((CommonFunctionalities.IsXLType(xgconnection.RadioName) || XGConnection.RadioName == Radios.XGPM_PEM50P)
                 && !string.IsNullOrEmpty(m_pathToFirmware))
            {
                // The same rule applies to XL-type radios and XGPM_PEM50P, with ".clme" as the
                // extension that clears isPAF.
                isPAF = (string.Compare(Path.GetExtension(m_pathToFirmware).ToLower(), ".clme", true) != 0); // clme file for Direct Programming.
            }
            bool isFpgaFw = false; ;

            if (!string.IsNullOrEmpty(m_pathToFirmware))
            {
                // Path.GetExtension returns the extension with its leading dot, which is why every
                // comparison below includes the dot.
                string fileName = Path.GetExtension(m_pathToFirmware);
                isFpgaFw = fileName.ToLower() == ".ccm" || fileName.ToLower() == ".mcm" || fileName.ToLower() == ".hbf";

                // A ".paf" file or any of the three FPGA extensions sets isPAF false, overriding
                // the results above. Such files never reach the mobile or portable firmware
                // builders and can only be handled by the LTE branches.
                if ((fileName.ToLower() == ".paf") || (isFpgaFw))
                    alwaysCleanCH = isPAF = false;
            }


            // The LTE builders below set StartRequestID to 1, so their first request has to take
            // this ID.
            int reqNo = 1;

            if (alwaysCleanCH)
            {
                m_currentScript = new FillScript();
                m_currentScript.StartRequestID = 1;
                m_currentScript.AbortEntryPoint = -1;
                reqNo = PrepareClearCH();
                PrepareMRUFirmwareScript(reqNo);
            }
            else if (m_isMobile && isPAF)
            {
                // A mobile radio with isPAF true stops here, even if XGConnection.LteRequest holds
                // an LTE request.
                PrepareMobileFirmwareScript(reqNo);
            }
            else if (XGConnection.LteRequest == LTEPEMRequest.PEM_CCM_PRESENCE_CHECK_PowerON)
            {
                // isFpgaFw selects the 180000 timer instead of 60000.
                PreparePortableLTEPEMCheckPowerOn(isFpgaFw);
            }
            else if (XGConnection.LteRequest == LTEPEMRequest.PEM_CCM_UPDATE_SOFTWARE_WITH_RADIOCODE_POWER_ON)
            {
                // isFpgaFw selects both the 165000 receive timeout and the 180000 timer.
                PreparePortableLTEPEMSoftewarePowerOnRadioCode(reqNo, isFpgaFw);
            }
            else if (XGConnection.LteRequest == LTEPEMRequest.PEM_CCM_UPDATE_SOFTWARE_WITH_RADIOCODE)
            {
                PreparePortableLTEPEMSoftewareRadioCode(reqNo);
            }
            else if (XGConnection.LteRequest == LTEPEMRequest.LTE_CCM_UPDATE_SOFTWARE_WITH_RADIOCODE)
            {
                PrepareLTECCMSoftewareRadioCode(reqNo);
            }
            else if (XGConnection.LteRequest == LTEPEMRequest.LTE_POWER_OFF_WITH_RADIOCODE)
            {
                PrepareLTEPowerOff(reqNo);
            }
            else if (XGConnection.LteRequest == LTEPEMRequest.SW_VERSION_CHECK_WITH_RADIOCODE)
            {
                PrepareLTECCMSoftewareVerCheck(reqNo);
            }
            else if (isPAF)
            {
                // Reached only when no LTE request matched; with isPAF false, no script is
                // prepared at all.
                PreparePortableFirmwareScript(reqNo);
            }
        }

        /// <summary>
        /// Sends one request that reads the LTE power status. Every listed reply, including power
        /// off and port not connected, is Success with next ID -1; only STATE_ERR is
        /// RESULT_FAILED_CONTINUE. The power-on and power-off replies are each listed with and
        /// without the colon, so both spellings match. The LTE timer is started after the request
        /// is added.
        /// </summary>
        private void PreparePortableLTEPEMCheckPowerOn(bool isCCM = false)
        {
            int reqNo = 1;
            
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            TorteMex.FillLoaderEngine.Request request = new TorteMex.FillLoaderEngine.Request();
            request.DisplayName = string.Format("Checking LTE power status");
            request.ID = reqNo++;
            request.SendTimeout = m_configData.LTESoftwarePowerOnSendTimeout;
            request.ReceiveTimeout = m_configData.LTESoftwarePowerOnReciveTimeout;
            request.Command = "LTE POWERSTATUS";
            request.CommandType = RequestType.RPM_COMMAND;

            RequestResponse response1 = new RequestResponse(-1, "LTE POWERSTATUS : POWER_ON", ResponseType.Success, "LTE Status : LTE Power status ON");
            request.AddResponse(response1);

            RequestResponse response2 = new RequestResponse(-1, "LTE POWERSTATUS POWER_ON", ResponseType.Success, "LTE Status : LTE Power status ON");
            request.AddResponse(response2);
            RequestResponse response3 = new RequestResponse(-1, "LTE_OFF_POWER_ON", ResponseType.Success, "LTE Status : LTE Off Power status ON");
            request.AddResponse(response3);
            RequestResponse response4 = new RequestResponse(-1, "LTE POWERSTATUS : POWER_OFF", ResponseType.Success, "LTE Status : LTE Power status OFF");
            request.AddResponse(response4);
            RequestResponse response5 = new RequestResponse(-1, "LTE POWERSTATUS POWER_OFF", ResponseType.Success, "LTE Status : LTE Power status OFF");
            request.AddResponse(response5);
            RequestResponse response6 = new RequestResponse(-1, "ERROR: PORT NOT CONNECTED", ResponseType.Success, "LTE Status : Port not connected for LTE");
            request.AddResponse(response6);
            RequestResponse response7 = new RequestResponse(-1, "LTE POWERSTATUS STATE_ERR", ResponseType.RESULT_FAILED_CONTINUE, "LTE Status : LTE Power status Error");
            request.AddResponse(response7);

            m_currentScript.AddRequest(request);
            // The CCM variant allows 180000 before lteCommandTimer_Elapsed records
            // PEM_PRESENCE_OFF and reports failure; otherwise it allows 60000.
            if(isCCM)
                SetTimerForLTE(180000);
            else
                SetTimerForLTE(60000);
        }

        /// <summary>
        /// Sends LTE POWER ON as a single request with the caller's ID. StartRequestID is fixed at
        /// 1, so this relies on requestID being 1, which PrepareFirmwareScript passes.
        /// </summary>
        private void PreparePortableLTEPEMSoftewarePowerOnRadioCode(int requestID, bool isCCM=false)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
            TorteMex.FillLoaderEngine.Request request = new TorteMex.FillLoaderEngine.Request();
            request.DisplayName = "Turning On LTE Power...";
            request.ID = requestID++;
            request.SendTimeout = m_configData.LTESoftwarePowerOnSendTimeout;
            // With isCCM, the receive timeout is 165000, a little under the 180000 timer set
            // below. Otherwise the configured receive timeout is paired with the 60000 timer.
            request.ReceiveTimeout = isCCM ? 165000 : m_configData.LTESoftwarePowerOnReciveTimeout;
            request.Command = "LTE POWER ON";
            request.CommandType = RequestType.RPM_COMMAND;



            RequestResponse response1 = new RequestResponse(-1, "LTE UPDATE TO ASCII : LTE_INFO_PARTNUMBER", ResponseType.Success, "LTE Status : LTE Power-up Complete");
            request.AddResponse(response1);

            RequestResponse response2 = new RequestResponse(-1, "LTE POWER_ON", ResponseType.Success, "LTE Status : Turning LTE Power ON");
            request.AddResponse(response2);

            // This reply is TIMEOUT_PASSED, while the other three, including the already-on error,
            // are Success. All four have next ID -1.
            RequestResponse response3 = new RequestResponse(-1, "LTE POWER ON", ResponseType.TIMEOUT_PASSED, "LTE Status : Turning LTE Power ON");
            request.AddResponse(response3);

            RequestResponse response4 = new RequestResponse(-1, "ERROR: NETWORK ALREADY ON", ResponseType.Success, "LTE Status : LTE Power already ON");// alredy on
            request.AddResponse(response4);

            m_currentScript.AddRequest(request);
            
            // The timer choice is the same as in the presence check: 180000 for CCM and 60000
            // otherwise.
            if (isCCM)
                SetTimerForLTE(180000);
            else
                SetTimerForLTE(60000);
        }

        /// <summary>
        /// Sends LTE POWER OFF. Each of the three replies, including the already-off error, is
        /// Success with next ID -1. If the 60000 timer elapses while LTE_POWER_OFF_WITH_RADIOCODE
        /// is pending, LteResult becomes PEM_PROGRAMMING_NOT_SUCCESS and failure is reported.
        /// </summary>
        private void PrepareLTEPowerOff(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            TorteMex.FillLoaderEngine.Request request = new TorteMex.FillLoaderEngine.Request();
            request.DisplayName = string.Format("Programming {0} {1}", Path.GetFileName(m_pathToFirmware), "LteCCMSoftWare");
            request.ID = requestID++;
            request.SendTimeout = m_configData.LTESoftwarePowerOnSendTimeout;
            request.ReceiveTimeout = m_configData.LTESoftwarePowerOnReciveTimeout;
            request.Command = "LTE POWER OFF";
            request.CommandType = RequestType.RPM_COMMAND;

            RequestResponse response1 = new RequestResponse(-1, "LTE UPDATE TO ASCII : POWER_OFF", ResponseType.Success, "LTE Status : LTE Power status OFF");
            request.AddResponse(response1);
            RequestResponse response2 = new RequestResponse(-1, "LTE POWER OFF", ResponseType.Success, "LTE Status : LTE Power status OFF");
            request.AddResponse(response2);
            RequestResponse response3 = new RequestResponse(-1, "ERROR: NETWORK ALREADY OFF", ResponseType.Success, "LTE Status : LTE Power already OFF");
            request.AddResponse(response3);// alredy off

            m_currentScript.AddRequest(request);
            SetTimerForLTE(60000);
        }

        /// <summary>
        /// Sends VER and treats END-OF-LIST as success. If the 60000 timer elapses for this
        /// request, lteCommandTimer_Elapsed leaves LteResult unchanged and only calls
        /// ReportFailure.
        /// </summary>
        private void PrepareLTECCMSoftewareVerCheck(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            TorteMex.FillLoaderEngine.Request request = new TorteMex.FillLoaderEngine.Request();
            request.DisplayName = "Retreiving updated Version info...";
            request.ID = requestID++;
            request.SendTimeout = m_configData.LTESoftwarePowerOnSendTimeout;
            request.ReceiveTimeout = m_configData.LTESoftwarePowerOnReciveTimeout;
            request.Command = "VER";
            request.CommandType = RequestType.RPM_COMMAND;

            RequestResponse response1 = new RequestResponse(-1, "END-OF-LIST", ResponseType.Success, "LTE Status : LTE PN Version");
            request.AddResponse(response1);

            m_currentScript.AddRequest(request);
            SetTimerForLTE(60000);
        }
        /// <summary>
        /// Stopping the timer, setting Interval and starting it again makes the countdown begin
        /// afresh with the new interval on each call.
        /// </summary>
        private void SetTimerForLTE(int interval=60000)
        {
            lteCommandTimer.Stop();
            lteCommandTimer.Interval = interval;
            // Removing the handler before adding it keeps exactly one subscription, so repeated
            // calls do not make one elapse run the handler twice. Removing a handler that is not
            // subscribed does nothing.
            lteCommandTimer.Elapsed -= OnLteCommandTimerElapsed;
            lteCommandTimer.Elapsed += OnLteCommandTimerElapsed;
            lteCommandTimer.Start();
        }
        /// <summary>
        /// Adapts the Elapsed event signature to lteCommandTimer_Elapsed.
        /// </summary>
        private void OnLteCommandTimerElapsed(object sender, ElapsedEventArgs e)
        {
            lteCommandTimer_Elapsed(lteCommandTimer);
        }

        /// <summary>
        /// Maps the pending LTE request to a failure result. A presence check gives
        /// PEM_PRESENCE_OFF, and a power-on software update or a power off gives
        /// PEM_PROGRAMMING_NOT_SUCCESS. Any other request keeps the current LteResult.
        /// ReportFailure runs in every case.
        /// </summary>
        private void lteCommandTimer_Elapsed(System.Timers.Timer t)
        {
            if (XGConnection.LteRequest == LTEPEMRequest.PEM_CCM_PRESENCE_CHECK_PowerON)
            {
                XGConnection.LteResult = LTEPEMResult.PEM_PRESENCE_OFF;
            }
          else if (XGConnection.LteRequest == LTEPEMRequest.PEM_CCM_UPDATE_SOFTWARE_WITH_RADIOCODE_POWER_ON || XGConnection.LteRequest == LTEPEMRequest.LTE_POWER_OFF_WITH_RADIOCODE)
            {
                XGConnection.LteResult = LTEPEMResult.PEM_PROGRAMMING_NOT_SUCCESS;
            }
            ReportFailure();
        }

        /// <summary>
        /// Two-request PEM software install. Request 1, of type RPM_BAM, carries the firmware path
        /// rather than the file contents, as Base64 of its UTF-8 bytes; for example "a.bin" becomes
        /// "YS5iaW4=". Request 2 sends "install pem" with only the file name. No LTE timer is
        /// started here.
        /// </summary>
        private void PreparePortableLTEPEMSoftewareRadioCode(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            TorteMex.FillLoaderEngine.Request request = new TorteMex.FillLoaderEngine.Request();
            request.DisplayName = string.Format("Programming {0} {1}", Path.GetFileName(m_pathToFirmware), "LtePemSoftWare file");
            request.ID = requestID++;
            request.SendTimeout = m_configData.LTESoftwareSendLoadcodeFileTimeout;
            request.ReceiveTimeout = m_configData.LTESoftwareReceiveLoadcodeTimeout;
            request.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(m_pathToFirmware));
            request.CommandType = RequestType.RPM_BAM;

            // Success moves on to request 2, because requestID was already incremented past 1.
            RequestResponse response1 = new RequestResponse(requestID, string.Empty, ResponseType.Success, "LTE Status : Send file success");

            request.AddResponse(response1);
            m_currentScript.AddRequest(request);

            TorteMex.FillLoaderEngine.Request request1 = new TorteMex.FillLoaderEngine.Request();
            request1.DisplayName = string.Format("Installing {0} {1}", Path.GetFileName(m_pathToFirmware), "LTE Status : LtePemSoftWare file");
            request1.ID = requestID++;
            request1.SendTimeout = m_configData.LTESoftwareInstallSendTimeout;
            request1.ReceiveTimeout = m_configData.LTESoftwareInstallReciveTimeout;
            // Only the file name is sent, without the directory part of m_pathToFirmware.
            request1.Command = "install pem " + Path.GetFileName(m_pathToFirmware);
            request1.CommandType = RequestType.RPM_COMMAND;

            // Each progress stage is TIMEOUT_PASSED and names request 3 as next; only INSTALL
            // FINISHED is Success.
            RequestResponse response2 = new RequestResponse(requestID, "INSTALLSTATUS: PEM TRANSFER STARTED", ResponseType.TIMEOUT_PASSED, "LTE Status : Transfer started");
            request1.AddResponse(response2);

            RequestResponse response3 = new RequestResponse(requestID, "INSTALLSTATUS: PEM TRANSFER COMPLETE", ResponseType.TIMEOUT_PASSED, "LTE Status : Transfer completed");
            request1.AddResponse(response3);

            RequestResponse response4 = new RequestResponse(requestID, "INSTALLSTATUS: VERIFICATION STARTED", ResponseType.TIMEOUT_PASSED, "LTE Status : Verification started");
            request1.AddResponse(response4);

            RequestResponse response5 = new RequestResponse(requestID, "INSTALLSTATUS: VERIFICATION COMPLETE", ResponseType.TIMEOUT_PASSED, "LTE Status : Verification completed");
            request1.AddResponse(response5);

            RequestResponse response6 = new RequestResponse(requestID, "INSTALLSTATUS: INSTALL STARTED", ResponseType.TIMEOUT_PASSED, "LTE Status : Install started");
            request1.AddResponse(response6);

            RequestResponse response7 = new RequestResponse(requestID, "INSTALLSTATUS: INSTALL FINISHED:", ResponseType.Success, "LTE Status : Install completed");
            request1.AddResponse(response7);
            // These failure replies use RESULT_FAILED_CONTINUE with next ID -1.
            RequestResponse response8 = new RequestResponse(-1, "Error reading WMM config - Please ensure LTE PEM software is R7A00_036 or higher", ResponseType.RESULT_FAILED_CONTINUE, "LTE Status : Please ensure LTE PEM software is R7A00_036 or higher");
            request1.AddResponse(response8);

            RequestResponse response9 = new RequestResponse(-1, "INSTALLSTATUS: PEM TRANSFER FAILED", ResponseType.RESULT_FAILED_CONTINUE, "PEM Transfer Failed");
            request1.AddResponse(response9);

            RequestResponse response10 = new RequestResponse(-1, "INSTALLSTATUS: VERIFICATION FAILED", ResponseType.RESULT_FAILED_CONTINUE, "Verification Failed");
            request1.AddResponse(response10);

            RequestResponse response11 = new RequestResponse(-1, "INSTALLSTATUS: INSTALL FAILED", ResponseType.RESULT_FAILED_CONTINUE, "Install Failed");
            request1.AddResponse(response11);
            m_currentScript.AddRequest(request1);

            // No request 3 is added, so the finished reply's next ID is changed from 3 to -1,
            // while the progress replies keep 3.
            response7.RequestID = -1;
        }

        /// <summary>
        /// Same two-step shape for a CCM update. The transfer is sent by RPM_BAM with the
        /// Base64-encoded path, followed by "install ccm update" with the file name. The transfer
        /// request also watches for an ERR RECEIVED reply, which is RESULT_FAILED_CONTINUE but
        /// still names request 2 as next.
        /// </summary>
        private void PrepareLTECCMSoftewareRadioCode(int requestID)
        {
            m_currentScript = new FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            TorteMex.FillLoaderEngine.Request request = new TorteMex.FillLoaderEngine.Request();
            request.DisplayName = string.Format("Programming {0} {1}", Path.GetFileName(m_pathToFirmware), "LteCcmSoftware file");

            request.ID = requestID++;
            request.SendTimeout = m_configData.LTESoftwareSendLoadcodeFileTimeout;
            request.ReceiveTimeout = m_configData.LTESoftwareReceiveLoadcodeTimeout;
            request.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(m_pathToFirmware));
            request.CommandType = RequestType.RPM_BAM;

            RequestResponse response1 = new RequestResponse(requestID, string.Empty, ResponseType.Success, "Transfer Complete:");
            request.AddResponse(response1);
            RequestResponse response2 = new RequestResponse(requestID, "Error During Receive: ERR RECEIVED", ResponseType.RESULT_FAILED_CONTINUE, "Transfer failed : Reboot radio");
            request.AddResponse(response2);

            m_currentScript.AddRequest(request);
            TorteMex.FillLoaderEngine.Request request1 = new TorteMex.FillLoaderEngine.Request();
            request1.DisplayName = string.Format("Installing {0} {1}", Path.GetFileName(m_pathToFirmware), "LTE Status : LteCcmSoftWare file");
            request1.ID = requestID++;
            request1.SendTimeout = m_configData.LTESoftwareInstallSendTimeout;
            request1.ReceiveTimeout = m_configData.LTESoftwareInstallReciveTimeout;
            request1.Command = "install ccm update " + Path.GetFileName(m_pathToFirmware);
            request1.CommandType = RequestType.RPM_COMMAND;

            RequestResponse response3 = new RequestResponse(requestID, "INSTALLSTATUS: CCM TRANSFER STARTED", ResponseType.TIMEOUT_PASSED, "LTE Status : Transfer started");
            request1.AddResponse(response3);

            RequestResponse response4 = new RequestResponse(requestID, "INSTALLSTATUS: CCM TRANSFER COMPLETE", ResponseType.TIMEOUT_PASSED, "LTE Status : Transfer completed");
            request1.AddResponse(response4);

            RequestResponse response5 = new RequestResponse(requestID, "INSTALLSTATUS: INSTALL STARTED", ResponseType.TIMEOUT_PASSED, "LTE Status : Install started");
            request1.AddResponse(response5);
            // PROGRAM PROGRESS is a further TIMEOUT_PASSED stage that the PEM install does not
            // list.
            RequestResponse response6 = new RequestResponse(requestID, "INSTALLSTATUS: PROGRAM PROGRESS", ResponseType.TIMEOUT_PASSED, "LTE Status : Install Progress");
            request1.AddResponse(response6);

            RequestResponse response7 = new RequestResponse(requestID, "INSTALLSTATUS: INSTALL FINISHED:", ResponseType.Success, "LTE Status : Install completed");
            request1.AddResponse(response7);
            RequestResponse response8 = new RequestResponse(-1, "INSTALLSTATUS: INSTALL FAILED", ResponseType.RESULT_FAILED_CONTINUE, "Install Failed");
            request1.AddResponse(response8);
            m_currentScript.AddRequest(request1);

            // As in the PEM install, only the finished reply is redirected to -1; the other stages
            // keep 3.
            response7.RequestID = -1;
        }
    }
}
