/*
 * Builds the FillLoaderEngine scripts that drive radio programming, and handles the reports that
 * end each command. Most builders follow the same two-step pattern. First a CommandType 2 request
 * carries a Base64-encoded local file path, and its DirectLink response leads to the next ID. Then
 * a CommandType 0 text install command lists the reply patterns that mark progress, success or
 * abort. The public builders replace m_currentScript, and PrepareCHFirmwareScript and
 * PrepareMRUFirmwareScript append to whatever script is already there. ReportFailure and
 * ReportSuccess stop lteCommandTimer, raise ActionCompleted and EventNotification, release the USB
 * configuration, run PerformCleanup and set _selfReferentialEvt.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using TorteMex.FillLoaderEngine;
using System.Threading;

using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Linq;
using System.Collections.Generic;
using Jalvelin.RPM.EventLog;

namespace TorteMex.TALMENEX.RPM.XG100P.RadioComms
{
    using RPM2_RadioOperations;
    using RPM2_Utilities;
    using System.Timers;

    /// <summary>
    /// Provides the ability to program Velocity series radios.
    /// </summary>
    public sealed partial class XGProgrammingEngine : IStatusDisplay, IProgSessionStatus, IDisposable, RPM2_RadioOperations.IBaseEngine
    {
        /// <summary>
        /// Prepares the feature data script.
        /// </summary>
        public void PrepareSendFeatureDataScript()
        {
            // Numbering starts at 1 to match StartRequestID below. The send request takes ID 1,
            // its DirectLink response points at 2, and the install request takes ID 2.
            int requestID = 1;

            // Copying the feature file to Accessible path.
            string newFileName = CommonFunctionalities.GetAccessiblePath() + XGConnection.RadioSerialNumber;
            // Check whether the feature file name is default one or not.
            if (Path.GetFileName(m_pathToFeatureData).ToLower() != CommonFunctionalities.FeatureFileName.ToLower())
            {
                // Reached only when the chosen file's name differs from the default feature file
                // name, compared case-insensitively by lower-casing both. The file is then copied
                // under the default name into a folder named after the radio serial number, so the
                // Install command below names the default file on both branches.
                if (!Directory.Exists(newFileName))
                {
                    Directory.CreateDirectory(newFileName);
                }
                newFileName = newFileName + "\\" + CommonFunctionalities.FeatureFileName;
                // File.Copy with two arguments throws an IOException when the destination already
                // exists, so a copy left by an earlier run is deleted first.
                if (File.Exists(newFileName))
                {
                    CommonFunctionalities.DeleteFile(newFileName); //Delete the file if already exists.
                }
                File.Copy(m_pathToFeatureData, newFileName);
            }
            else
            {
                // The name already matches the default, so the file is sent from where it is, and
                // Path.GetFileName on the install command still yields the default name.
                newFileName = m_pathToFeatureData;
            }

            // A new script replaces any earlier one held in m_currentScript, so only the most
            // recently prepared script is ever run.
            m_currentScript = new TorteMex.FillLoaderEngine.FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            // Options request
            TorteMex.FillLoaderEngine.Request optRequest = new TorteMex.FillLoaderEngine.Request();
            optRequest.DisplayName = string.Format("Sending Feature Data File {0} ", Path.GetFileName(m_pathToFeatureData), Translator.Translate.Translate("FeatureData").ToString());
            // Takes ID 1 and leaves requestID at 2, which the DirectLink response below points to.
            optRequest.ID = requestID++;
            optRequest.SendTimeout = m_configData.PortableMissionFillSendSendTimout;
            optRequest.ReceiveTimeout = m_configData.PortableMissionFillSendReceiveTimeout;

            // For CommandType 2 the command is the local file path itself, UTF-8 encoded and then
            // Base64 encoded. For example, "C:\f" gives the bytes 43 3A 5C 66, which encode to
            // "QzpcZg==".
            optRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(newFileName));
            optRequest.CommandType = 2;
            // The empty pattern and DirectLink type lead on to request 2 once the send finishes,
            // and the text is the message reported for that step.
            TorteMex.FillLoaderEngine.RequestResponse optRequestResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                requestID,
                string.Empty,
                ResponseType.DirectLink,
                "Send Feature Data Successful");

            optRequest.AddResponse(optRequestResponse);
            m_currentScript.AddRequest(optRequest);

            // Install request
            TorteMex.FillLoaderEngine.Request installRequest = new TorteMex.FillLoaderEngine.Request();
            // The display text comes from a translated format string, filled with the original
            // file name and the translated "FeatureData" label.
            installRequest.DisplayName = string.Format(Translator.Translate.Translate("InstallingMessageInRadioOperation").ToString(), Path.GetFileName(m_pathToFeatureData), Translator.Translate.Translate("FeatureData").ToString());
            // Takes ID 2 and leaves requestID at 3.
            installRequest.ID = requestID++;
            installRequest.SendTimeout = m_configData.PortableMissionFillInstallSendTimout;
            installRequest.ReceiveTimeout = m_configData.PortableMissionFillInstallReceiveTimeout;
            // Only the file name is sent, not the path, and it names the file transferred by the
            // request above.
            installRequest.Command = "Install " + Path.GetFileName(newFileName);
            installRequest.CommandType = 0;
            // Success is recognised when the reply contains "INSTALL COMPLETE: FEATURESET". The
            // response is built with requestID, now 3, as its link.
            TorteMex.FillLoaderEngine.RequestResponse installRequestResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                requestID,
                "INSTALL COMPLETE: FEATURESET",
                ResponseType.Success,
                Translator.Translate.Translate("InstallFeatureDataSuccess").ToString());

            installRequest.AddResponse(installRequestResponse);
            m_currentScript.AddRequest(installRequest);
            // The link is set to -1 after the response has been added. This is the value the
            // install responses in the other builders are constructed with.
            installRequestResponse.RequestID = -1;
        }

        /// <summary>
        /// Prepare send splash screen data script
        /// </summary>
        public void PrepareSendSplashScreenScript()
        {
            // Same numbering as the feature data script: the send request is 1 and the install
            // request is 2.
            int requestID = 1;

            // Unlike the feature data file, the splash screen file is sent from its own path
            // without being copied or renamed.
            string fileName = m_pathToSplashScreen;
            m_currentScript = new TorteMex.FillLoaderEngine.FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            // Options request
            TorteMex.FillLoaderEngine.Request optRequest = new TorteMex.FillLoaderEngine.Request();
            optRequest.DisplayName = string.Format("Sending Splash Screen File {0} ", Path.GetFileName(fileName), "InstallSplashScreen");
            optRequest.ID = requestID++;
            optRequest.SendTimeout = m_configData.PortableMissionFillSendSendTimout;
            optRequest.ReceiveTimeout = m_configData.PortableMissionFillSendReceiveTimeout;
            // The splash screen path is encoded in the same way as the feature file path: UTF-8
            // bytes, then Base64.
            optRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(fileName));
            optRequest.CommandType = 2;
            TorteMex.FillLoaderEngine.RequestResponse optRequestResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                requestID,
                string.Empty,
                ResponseType.DirectLink,
                "Send Splash Screen Successful");

            optRequest.AddResponse(optRequestResponse);
            m_currentScript.AddRequest(optRequest);

            // Install request
            TorteMex.FillLoaderEngine.Request installRequest = new TorteMex.FillLoaderEngine.Request();
            installRequest.DisplayName = string.Format("InstallingMessageInRadioOperation", Path.GetFileName(fileName), "InstallSplashScreen");
            installRequest.ID = requestID++;
            installRequest.SendTimeout = m_configData.PortableMissionFillInstallSendTimout;
            installRequest.ReceiveTimeout = m_configData.PortableMissionFillInstallReceiveTimeout;
            // The install command is fixed text rather than a file name, so the success pattern
            // below is fixed text as well.
            installRequest.Command = "install screen";
            installRequest.CommandType = 0;
            TorteMex.FillLoaderEngine.RequestResponse installRequestResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                requestID,
                "INSTALL SCREEN",
                ResponseType.Success,
                "InstallFeatureDataSuccess");

            installRequest.AddResponse(installRequestResponse);
            m_currentScript.AddRequest(installRequest);
            // The link is overridden with -1 after adding, as in the feature data script.
            installRequestResponse.RequestID = -1;
        }

        /// <summary>
        /// Prepares for inline encryption modification. This only applies to portable radios.
        /// </summary>
        /// <param name="requestID">The current number of requests in the script.</param>
        private void PrepareEncryptionPortableModScript(int requestID)
        {
            // A new script is started, but numbering begins at the requestID argument while
            // StartRequestID stays at 1. Passing 1 therefore gives a send request 1 and an install
            // request 2.
            m_currentScript = new TorteMex.FillLoaderEngine.FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            TorteMex.FillLoaderEngine.Request optRequest = new TorteMex.FillLoaderEngine.Request();
            optRequest.DisplayName = string.Format("Programming {0} {1}", Path.GetFileName(m_pathToFirmware), "encryption module");
            // Takes ID requestID, and the DirectLink response below points at requestID + 1, which
            // the install request takes.
            optRequest.ID = requestID++;
            optRequest.SendTimeout = m_configData.EncryptionModSendModSendTimeout;          // Low bandwidth
            optRequest.ReceiveTimeout = m_configData.EncryptionModSendModReceiveTimeout;

            // m_pathToFirmware holds the module file here. It is the same field the control head
            // and MRU firmware builders send.
            optRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(m_pathToFirmware));
            optRequest.CommandType = 2;
            TorteMex.FillLoaderEngine.RequestResponse optRequestResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                requestID,
                string.Empty,
                ResponseType.DirectLink,
                "Send Encryption Module Successful");

            optRequest.AddResponse(optRequestResponse);
            m_currentScript.AddRequest(optRequest);

            // Install request
            TorteMex.FillLoaderEngine.Request installRequest = new TorteMex.FillLoaderEngine.Request();
            installRequest.DisplayName = string.Format("Installing {0} {1}", Path.GetFileName(m_pathToFirmware), "encryption module");
            installRequest.ID = requestID++;
            installRequest.SendTimeout = m_configData.EncryptionModInstallModSendTimeout;     // Low bandwidth
            installRequest.ReceiveTimeout = m_configData.EncryptionModInstallModReceiveTimeout; // Low bandwidth

            installRequest.Command = "Install " + Path.GetFileName(m_pathToFirmware);
            installRequest.CommandType = 0;
            // Success requires "INSTALLSTATUS: INSTALL COMPLETE: " followed by the file name in
            // upper case; for example, "enc.bin" must be reported as "ENC.BIN".
            TorteMex.FillLoaderEngine.RequestResponse installRequestResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                "INSTALLSTATUS: INSTALL COMPLETE: " + Path.GetFileName(m_pathToFirmware).ToUpper(),
                ResponseType.Success,
                "Install Module Successful");

            installRequest.AddResponse(installRequestResponse);

            // A "SYNTAX ERROR" reply aborts the script. This response is built with requestID
            // after both increments, which is 3 when 1 was passed.
            TorteMex.FillLoaderEngine.RequestResponse syntaxErrorResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                requestID,
                "SYNTAX ERROR",
                ResponseType.Abort,
                "Install Module Bad Filename");

            installRequest.AddResponse(syntaxErrorResponse);

            m_currentScript.AddRequest(installRequest);
        }

        /// <summary>
        /// Prepares for inline encryption modification. This only applies to mobile radios.
        /// </summary>
        /// <param name="requestID">The current number of requests in the script.</param>
        private void PrepareEncryptionMobileModScript(int requestID)
        {
            // This has the same structure as the portable builder. It differs in the "install mru"
            // command, the success pattern, and having no SYNTAX ERROR response.
            m_currentScript = new TorteMex.FillLoaderEngine.FillScript();
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;

            TorteMex.FillLoaderEngine.Request optRequest = new TorteMex.FillLoaderEngine.Request();
            optRequest.DisplayName = string.Format("Programming {0} {1}", Path.GetFileName(m_pathToFirmware), "encryption module");
            optRequest.ID = requestID++;
            optRequest.SendTimeout = m_configData.EncryptionModSendModSendTimeout;          // Low bandwidth
            optRequest.ReceiveTimeout = m_configData.EncryptionModSendModReceiveTimeout;

            optRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(m_pathToFirmware));
            optRequest.CommandType = 2;
            TorteMex.FillLoaderEngine.RequestResponse optRequestResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                requestID,
                string.Empty,
                ResponseType.DirectLink,
                "Send Encryption Module Successful");

            optRequest.AddResponse(optRequestResponse);
            m_currentScript.AddRequest(optRequest);

            // Install request
            TorteMex.FillLoaderEngine.Request installRequest = new TorteMex.FillLoaderEngine.Request();
            installRequest.DisplayName = string.Format("Installing {0} {1}", Path.GetFileName(m_pathToFirmware), "encryption module");
            installRequest.ID = requestID++;
            installRequest.SendTimeout = m_configData.EncryptionModInstallModSendTimeout;     // Low bandwidth
            installRequest.ReceiveTimeout = m_configData.EncryptionModInstallModReceiveTimeout; // Low bandwidth

            // Mobile units use the "install mru" form of the command, the same one the MRU
            // firmware script sends.
            installRequest.Command = "install mru " + Path.GetFileName(m_pathToFirmware);
            installRequest.CommandType = 0;
            // Success is keyed on the generic "FILL COMPLETE" status line rather than a line
            // naming the file, which is the same final pattern PrepareMRUFirmwareScript uses.
            TorteMex.FillLoaderEngine.RequestResponse installRequestResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                "/* MISSIONFILLSTATUS: FILL COMPLETE",
                ResponseType.Success,
                "Install Module Successful");

            installRequest.AddResponse(installRequestResponse);

            m_currentScript.AddRequest(installRequest);
        }

        /// <summary>
        /// Prepares the firmware file for outline installation. This applies to control head radios.
        /// </summary>
        /// <param name="requestID">The current request ID.</param>
        private void PrepareCHFirmwareScript(int requestID)
        {
            // No new script is created here; the requests are appended to m_currentScript. The
            // caller must therefore have prepared that script and passed a requestID that is not
            // already in use.
            TorteMex.FillLoaderEngine.Request optRequest = new TorteMex.FillLoaderEngine.Request();
            optRequest.DisplayName = string.Format("Programming {0} {1}", Path.GetFileName(m_pathToFirmware), "firmware file");
            // Takes ID requestID, and the DirectLink below leads to requestID + 1, the install
            // request's ID.
            optRequest.ID = requestID++;
            optRequest.SendTimeout = m_configData.ControlHeadSendFirmwareSendTimeout;       // Low bandwidth
            optRequest.ReceiveTimeout = m_configData.ControlHeadSendFirmwareReceiveTimeout;

            optRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(m_pathToFirmware));
            optRequest.CommandType = 2;
            TorteMex.FillLoaderEngine.RequestResponse optRequestResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                requestID,
                string.Empty,
                ResponseType.DirectLink,
                "Send Firmware Successful");

            optRequest.AddResponse(optRequestResponse);
            m_currentScript.AddRequest(optRequest);

            // Start th einstall
            TorteMex.FillLoaderEngine.Request installRequest = new TorteMex.FillLoaderEngine.Request();
            installRequest.DisplayName = string.Format("Installing {0} {1}", Path.GetFileName(m_pathToFirmware), "firmware file");
            installRequest.ID = requestID++;
            installRequest.SendTimeout = m_configData.ControlHeadInstallFirmwareSendTimeout;     // Low bandwidth
            installRequest.ReceiveTimeout = m_configData.ControlHeadInstallFirmwareReceiveTimeout;

            // The command names only the file, as transferred by the request above.
            installRequest.Command = "Install " + Path.GetFileName(m_pathToFirmware);
            installRequest.CommandType = 0;

            // Generate the new install response based on the Firmware response.
            TorteMex.FillLoaderEngine.RequestResponse firmwareInstallRequestResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                Regex.Escape("* INSTALLSTATUS: FIRMWARE INSTALL STARTED: ") + Path.GetFileName(m_pathToFirmware).ToUpper(),
                ResponseType.Information,
                "Installation Started");

            installRequest.AddResponse(firmwareInstallRequestResponse);
            TorteMex.FillLoaderEngine.RequestResponse firmwareVerifyRequestResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                Regex.Escape("* INSTALLSTATUS: FIRMWARE VERIFICATION STARTED: ") + Path.GetFileName(m_pathToFirmware).ToUpper(),
                ResponseType.Information,
                "Validating firmware file");

            installRequest.AddResponse(firmwareVerifyRequestResponse);
            TorteMex.FillLoaderEngine.RequestResponse firmwareEndVerifyRequestResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                Regex.Escape("* INSTALLSTATUS: FIRMWARE VERIFICATION COMPLETE: ") + Path.GetFileName(m_pathToFirmware).ToUpper(),
                ResponseType.Information,
                "Firmware file validated");

            installRequest.AddResponse(firmwareEndVerifyRequestResponse);
            TorteMex.FillLoaderEngine.RequestResponse firmwareExtractRequestResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                Regex.Escape("* INSTALLSTATUS: FIRMWARE EXTRACT STARTED: ") + Path.GetFileName(m_pathToFirmware).ToUpper(),
                ResponseType.Information,
                "Control head reprogramming");

            installRequest.AddResponse(firmwareExtractRequestResponse);
            // The Success entry matches "FIRMWARE PROGRAM STARTED" rather than a completion line,
            // and its message tells the user that the control head is rebooting.
            TorteMex.FillLoaderEngine.RequestResponse firmwareProgramStartRequestResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                Regex.Escape("FIRMWARE PROGRAM STARTED"),
                ResponseType.Success,
                "Control head rebooting, Installation successful");

            installRequest.AddResponse(firmwareProgramStartRequestResponse);
            // This and the next three entries are the abort cases. Verification failure names the
            // file; install failure and invalid file are generic unescaped patterns; SYNTAX ERROR
            // covers a bad file name.
            TorteMex.FillLoaderEngine.RequestResponse firmwareFailVerification = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                Regex.Escape("* INSTALLSTATUS: FIRMWARE VERIFICATION FAILED: ") + Path.GetFileName(m_pathToFirmware).ToUpper(),
                ResponseType.Abort,
                "Firmware file not valid. Installation has failed");

            installRequest.AddResponse(firmwareFailVerification);
            TorteMex.FillLoaderEngine.RequestResponse firmwareInstallFailRequestResponse = new TorteMex.FillLoaderEngine.RequestResponse(
               -1,
               "INSTALLSTATUS: FIRMWARE INSTALL FAILED",
               ResponseType.Abort,
               "Install File Failed");

            installRequest.AddResponse(firmwareInstallFailRequestResponse);
            TorteMex.FillLoaderEngine.RequestResponse firmwareInvalidRequestXG50Response = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                "INSTALLSTATUS: FIRMWARE INVALID FILE",
                ResponseType.Abort,
                "Install File Failed");

            installRequest.AddResponse(firmwareInvalidRequestXG50Response);

            // Built with requestID after both increments, that is, the starting value plus 2.
            TorteMex.FillLoaderEngine.RequestResponse syntaxErrorResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                requestID,
                "SYNTAX ERROR",
                ResponseType.Abort,
                "Install File Bad Filename");

            installRequest.AddResponse(syntaxErrorResponse);
            m_currentScript.AddRequest(installRequest);
        }

        /// <summary>
        /// Prepares for the mobile firmware update. This applies for mobile radios.
        /// </summary>
        /// <param name="requestID">The current number of requests in the script.</param>
        private void PrepareMRUFirmwareScript(int requestID)
        {
            // Like the control head builder, this appends to the existing m_currentScript instead
            // of creating a new script.
            TorteMex.FillLoaderEngine.Request optRequest = new TorteMex.FillLoaderEngine.Request();
            optRequest.DisplayName = string.Format("Sending firmware {0} {1}", Path.GetFileName(m_pathToFirmware), " to control head for use in the MRU");
            optRequest.ID = requestID++;
            optRequest.SendTimeout = m_configData.MobileSendFirmwareSendTimeout;     // Low bandwidth
            optRequest.ReceiveTimeout = m_configData.MobileSendFirmwareReceiveTimeout;

            optRequest.Command = Convert.ToBase64String(Encoding.UTF8.GetBytes(m_pathToFirmware));
            optRequest.CommandType = 2;
            TorteMex.FillLoaderEngine.RequestResponse optRequestResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                requestID,
                string.Empty,
                ResponseType.DirectLink,
                "Firmware sent successfully");

            optRequest.AddResponse(optRequestResponse);
            m_currentScript.AddRequest(optRequest);

            // Start th einstall
            TorteMex.FillLoaderEngine.Request installRequest = new TorteMex.FillLoaderEngine.Request();
            installRequest.DisplayName = "Installing File - This will take some time. Please Wait...";
            // No increment is needed because requestID is not used afterwards. The install still
            // gets the starting value plus 1, the ID the DirectLink above targets; for example,
            // passing 5 gives send 5 and install 6.
            installRequest.ID = requestID;
            installRequest.SendTimeout = m_configData.MobileInstallFirmwareSendTimeout;     // Low bandwidth
            installRequest.ReceiveTimeout = m_configData.MobileInstallFirmwareReceiveTimeout;

            installRequest.Command = "install mru " + Path.GetFileName(m_pathToFirmware);
            installRequest.CommandType = 0;

            // The Information entries follow the MRU stages named in their messages: install
            // started, verification started and complete, program started and complete, and
            // install complete. Only "FILL COMPLETE" counts as Success.
            TorteMex.FillLoaderEngine.RequestResponse mruFirmwareInstallRequestResponse = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                "/* INSTALLSTATUS: MRU FIRMWARE INSTALL STARTED: " + Path.GetFileName(m_pathToFirmware).ToUpper(),
                ResponseType.Information,
                "Update Started ");

            installRequest.AddResponse(mruFirmwareInstallRequestResponse);
            TorteMex.FillLoaderEngine.RequestResponse mruFirmwareVerificationStarted = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                "/* INSTALLSTATUS: MRU FIRMWARE VERIFICATION STARTED: " + Path.GetFileName(m_pathToFirmware).ToUpper(),
                ResponseType.Information,
                "Verification of firmware started");

            installRequest.AddResponse(mruFirmwareVerificationStarted);
            TorteMex.FillLoaderEngine.RequestResponse mruVerificationComplete = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                "/* INSTALLSTATUS: MRU FIRMWARE VERIFICATION COMPLETE: " + Path.GetFileName(m_pathToFirmware).ToUpper(),
                ResponseType.Information,
                "Verification of firmware complete");

            installRequest.AddResponse(mruVerificationComplete);

            TorteMex.FillLoaderEngine.RequestResponse mruProgramStart = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                "/* INSTALLSTATUS: MRU FIRMWARE PROGRAM STARTED: " + Path.GetFileName(m_pathToFirmware).ToUpper(),
                ResponseType.Information,
                "Sending firmware to the radio");

            installRequest.AddResponse(mruProgramStart);
            TorteMex.FillLoaderEngine.RequestResponse mruProgramComplete = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                "/* INSTALLSTATUS: MRU FIRMWARE PROGRAM COMPLETE: " + Path.GetFileName(m_pathToFirmware).ToUpper(),
                ResponseType.Information,
                "Firmware sent to the radio");

            installRequest.AddResponse(mruProgramComplete);
            TorteMex.FillLoaderEngine.RequestResponse mruInstallComplete = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                "/* INSTALLSTATUS: MRU FIRMWARE INSTALL COMPLETE: " + Path.GetFileName(m_pathToFirmware).ToUpper(),
                ResponseType.Information,
                "Programming radio. This will take some time. Please Wait. DO NOT power off the radio until programming has completed");

            installRequest.AddResponse(mruInstallComplete);
            // Success is keyed on the mission fill status line rather than the MRU install line.
            // The preceding Information message therefore asks the user not to power off the radio
            // while it waits.
            TorteMex.FillLoaderEngine.RequestResponse mruFirmwareInstallSuccess = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                "/* MISSIONFILLSTATUS: FILL COMPLETE",
                ResponseType.Success,
                "Update complete!");

            installRequest.AddResponse(mruFirmwareInstallSuccess);

            // The abort cases are verification failure, install failure and activation failure.
            // The last is an Abort even though its message says the update completed with errors.
            TorteMex.FillLoaderEngine.RequestResponse mruVerificationFailed = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                "/* INSTALLSTATUS: MRU FIRMWARE VERIFICATION FAILED: " + Path.GetFileName(m_pathToFirmware).ToUpper(),
                ResponseType.Abort,
                "Install File Failed (Verification)");

            installRequest.AddResponse(mruVerificationFailed);

            TorteMex.FillLoaderEngine.RequestResponse mruFirmwareInstallFail = new TorteMex.FillLoaderEngine.RequestResponse(
                -1,
                "/* INSTALLSTATUS: MRU FIRMWARE INSTALL FAILED: " + Path.GetFileName(m_pathToFirmware).ToUpper(),
                ResponseType.Abort,
                "Install File Failed");

            installRequest.AddResponse(mruFirmwareInstallFail);

            TorteMex.FillLoaderEngine.RequestResponse mruActivationFail = new TorteMex.FillLoaderEngine.RequestResponse(
               -1,
               "/* MISSIONFILLSTATUS: ACTIVATION FAILED",
               ResponseType.Abort,
               "Mission activation failed, Update completed with errors, please verify update.");

            installRequest.AddResponse(mruActivationFail);

            m_currentScript.AddRequest(installRequest);
        }

        /// <summary>
        /// Prepares the get info script.
        /// </summary>
        public void PrepareGetInfoScript()
        {
            // Unlike the other builders, the get-info script is read from an embedded XML resource
            // instead of being built in code.
            var getInfoScriptContent = RPM2_RadioOperations.Properties.Resources.GetInfoScript;

            m_currentScript = new TorteMex.FillLoaderEngine.FillScript();

            // Load XmlDocument from string
            System.IO.StringReader getInfoScriptReader = new System.IO.StringReader(getInfoScriptContent);
            XmlDocument getInfoScriptXml = new XmlDocument();
            // Malformed resource content makes Load throw an XmlException, which is not caught
            // here.
            getInfoScriptXml.Load(getInfoScriptReader);
            // The reader is closed once the document is parsed; the XmlDocument no longer needs
            // it.
            getInfoScriptReader.Close();
            m_currentScript.FromXml(getInfoScriptXml.DocumentElement);

            // These are assigned after FromXml, so they take effect over anything FromXml may have
            // set.
            m_currentScript.StartRequestID = 1;
            m_currentScript.AbortEntryPoint = -1;
        }


        /// <summary>
        /// Called when a command failure is reported
        /// </summary>
        public void ReportFailure()
        {
            // Stopping the command timer first keeps it from firing while the failure is being
            // handled.
            lteCommandTimer.Stop();

            // Without an ActionCompleted subscriber, nothing is retried or reported; only the
            // cleanup and signal at the end run.
            if (ActionCompleted != null)
            {
                if (m_actionType == ActionType.GetInfo)
                {
                    //Radio is returning "DATABASE READ ERROR" and not sending data; especially on USB
                    string lastSessionInfo = m_fillProtocol.StatusClient.LastReceivedDataString();
                    // The retry applies only to GetInfo over a USB transport whose last received
                    // data contains "DATABASE READ ERROR"; a null string skips it. The
                    // post-increment test passes while infoRetries is 0, 1 or 2, so there are
                    // three retries. Each retry returns early, skipping PerformCleanup and the
                    // event signal, so waiters keep waiting for the retried GetInfo.
                    if (lastSessionInfo != null &&
                        lastSessionInfo.Contains("DATABASE READ ERROR") &&
                        m_fillProtocol.XPort is USBTransport)
                    {
                        // Radio is returning "DATABASE READ ERROR" and not sending data; Specific to USB
                        // let us retry get info a couple of more times before marking ourselves as error
                        if (infoRetries++ < 3)
                        {
                            // Arbituary sleep of 1 second before retrying on get info.
                            Thread.Sleep(1000);
                            // Call again
                            GetRadioInfo();
                            // Bail out, waiting for GetInfo response.
                            return;
                        }
                        else
                        {
                            // Since graceful degradation/fallback is our only option, report on failure(error) in getinfo.
                            // change to Success, so we will issue activate and select the actual feature sets
                            ReportSuccess();
                            // After the retries run out, ReportSuccess has already performed the
                            // cleanup and set the event. The overload called here passes true,
                            // unlike the parameterless one. Returning skips the failure report
                            // below.
                            ReportAnyGatheredInfo(true);
                            return;
                        }
                    }
                }

                // The radio will send what it may have received on its status channel,
                // however there is no guaranty that it will.

                this.currentactionresult = ActionResult.Failure;
                // currentactionresult is set first, so it already holds Failure while
                // ActionCompleted handlers run.
                this.ActionCompleted(this, this.m_actionType, ActionResult.Failure);

                if (this.EventNotification != null)
                {
                    // The field m_lastSessionInfo is passed, not the lastSessionInfo string read
                    // above.
                    this.EventNotification(this, this.m_lastSessionInfo);
                }

                // The USB configuration is left alone while a get-info is in progress.
                if (!this.isGetInfoInProgress)
                {
                    // USB Disconnect the Radio.
                    this.USBConfiguration(false, true);
                }
            }

            // Cleanup and the signal run on every path except the two early returns above.
            this.PerformCleanup();
            // The null-conditional call skips the signal when no wait handle has been assigned.
            _selfReferentialEvt?.Set();
        }

        /// <summary>
        /// Called when a successful command is reported
        /// </summary>
        public void ReportSuccess()
        {
            // As in ReportFailure, the command timer is stopped before anything else is done.
            lteCommandTimer.Stop();

            // Because && binds tighter than ||, this reads as (XL radio AND ActivateFile AND
            // console) OR an LTE request of Activate, ActiveOnly, EncryptCustomerKey or
            // EncryptOnly. Those LTE requests finish here whatever the radio or action.
            // USBConfiguration is not called on this branch, but the cleanup below still runs.
            if (CommonFunctionalities.IsXLType(XGConnection.RadioName) && m_actionType == ActionType.ActivateFile && ConnectionManager.IsConsole ||
                (XGConnection.LteRequest == LTEPEMRequest.Activate || XGConnection.LteRequest == LTEPEMRequest.ActiveOnly ||
                 XGConnection.LteRequest == LTEPEMRequest.EncryptCustomerKey || XGConnection.LteRequest == LTEPEMRequest.EncryptOnly))
            {
                // Skip the Unload step for XL Series radios.
                // Radio activation is complete, this is the last step. Get out of here now.
                NotifyActionCompleted();
            }
            else if (m_actionType != ActionType.ReadMission && m_actionType != ActionType.ActivateCustomTG &&
                m_actionType != ActionType.ReadEncrypted)
            {
                // Read profile is not available on versions prior to 2.40/3.40 on XGR,XG25. (also XG100P/XL Series)
                if (CommonFunctionalities.IsXLType(XGConnection.RadioName) && m_actionType == ActionType.GetInfo && XGConnection.RadioName != Radios.ID_XLCH200_Radio && CommonFunctionalities.IsUserProfileSupported(XGConnection.FirmwareDate, XGConnection.FirmwareBuild) && !ConnectionManager.IsConsole)
                {
                    // We do need the Radio to be in the USB mode; However what is being sent to the Radio is the status containing USB info. 
                    // Without forcing Radio into USB the Read, Write, Read Profile will fail. Therefore repeat config with radio being in USB mode
                    USBConfiguration(false, true);

                    // The user profile read follows get-info on supported XL radios. The return
                    // skips readSuccessCount, PerformCleanup and the event signal, and
                    // ActionCompleted is not raised on this path.
                    GetUserProfileInfo();
                    return;
                }

                // Every remaining non-read action reports success here.
                NotifyActionCompleted();

                if (!this.isGetInfoInProgress)
                {
                    // USB Disconnect the Radio.
                    this.USBConfiguration(false, true);
                }
            }
            else if (!this.isMoreFileAvailableToRead && this.ReadFileCount == this.readSuccessCount) // For Mission read, single mission file response is comming. so ReadFileCount = 1.
            {
                // USB Disconnect the Radio.
                NotifyActionCompleted();
                // Reached only for ReadMission, ActivateCustomTG and ReadEncrypted once no more
                // files are pending and ReadFileCount equals readSuccessCount. That comparison
                // sees the count before the increment below. While files remain, nothing is raised
                // and only the count moves.
                this.USBConfiguration(false, true);
            }

            // The count is incremented on every path that reaches this line, not only for read
            // actions.
            this.readSuccessCount++; // Each Mission read file success response count.

            // If we did not call USBConfiguration, then explicity do the cleanup here to close port.
            PerformCleanup();

            // Signal anyone that may be listening.
            _selfReferentialEvt?.Set();
        }

        /// <summary>
        /// Method to notify action completed status along with session info
        /// </summary>
        private void NotifyActionCompleted()
        {
            // The result is recorded and events are raised only when ActionCompleted has a
            // subscriber; EventNotification then follows ActionCompleted.
            if (ActionCompleted != null)
            {
                currentactionresult = ActionResult.Success;
                this.ActionCompleted(this, this.m_actionType, ActionResult.Success);
                if (EventNotification != null)
                {
                    EventNotification(this, m_lastSessionInfo);
                }
            }
        }

        /// <summary>
        /// Get the value for "VERSION:LEGACY,5.80,906,5024,5024,2.40,3.40,330"
        /// LTE Info will not be in this response, however basic radio information will be.
        /// </summary>
        /// <param name="inputValue">The input value.</param>
        /// <param name="getInfoResponse">The get information response.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns> Matching value for the input from response </returns>
        private string getValueFromVersionGetInfoResponse(string inputValue, string[] getInfoResponse, string defaultValue)
        {
            // defaultValue is returned when the helper reports no match, that is, when it returns
            // null.
            string retValue = defaultValue;
            // The helper returns the indices of the entries matching inputValue, and only the
            // first index is used.
            List<int> inputValueIndexValues = CommonFunctionalities.GetIndexListFromStringArrayForValue(getInfoResponse, inputValue);
            if (inputValueIndexValues != null)
            {
                // The text after the first '=' is returned; for example, "KEY=7" yields "7". An
                // entry with no '=' gives IndexOf −1, so the substring starts at 0 and the whole
                // entry is returned.
                retValue = getInfoResponse[inputValueIndexValues[0]].Substring(getInfoResponse[inputValueIndexValues[0]].IndexOf('=') + 1);
            }

            return retValue;
        }

        /// <summary>
        /// Reports any gathered info to the caller.
        /// </summary>
        public void ReportAnyGatheredInfo()
        {
            // The parameterless form passes false, whereas the exhausted-retry path in
            // ReportFailure passes true.
            ReportAnyGatheredInfo(false);
        }
    }
}
