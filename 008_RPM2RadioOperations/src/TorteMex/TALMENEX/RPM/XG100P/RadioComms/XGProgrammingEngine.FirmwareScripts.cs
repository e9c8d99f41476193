/*
 * Builds the request chains that a FillScript runs to send firmware files to a radio and install
 * them: one method for portable radios and one for mobile units. Each method replaces
 * m_currentScript. Then, for each of its own firmware path fields that is set, it appends a send
 * request followed by an install request; the mobile chain also puts an INSTALL CLEANUP request
 * before the control head file and before the main file. IDs come from the requestID argument,
 * incremented once per request, and each response carries the ID to go to next, or -1. The last
 * block built for the chosen files is the one whose responses end the script, so the block order
 * and each block's "more files follow" check must stay in step.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using Jalvelin.RPM;
using TorteMex.FillLoaderEngine;
using RPM2_RadioOperations;


namespace TorteMex.TALMENEX.RPM.XG100P.RadioComms
{
  /// <summary>
  /// Used to sent firmware to the portable radio borken down as desired 
  /// </summary>
  public sealed partial class XGProgrammingEngine : IStatusDisplay, IProgSessionStatus, IDisposable, IBaseEngine
  {
    //setup a firmware file send/programming script
    // Send:1:60:65:ENCM100C18_R01_01_00.bin
    //    Reply:1:: >>START$1$434e454d313030433138<<
    //    Reply:1:: * SENDSTATUS: SEND BULK DATA STARTED: ENCM100C18_R01_01_00.bin 
    //    Reply:1:: * SENDSTATUS: SEND BULK DATA 100% COMPLETE: ENCM100C18_R01_01_00.bin
    //    Reply:1:: * SENDSTATUS: VERIFICATION STARTED: ENCM100C18_R01_01_00.bin
    //    Reply:1600000000  9 0C 00 1C 01 20 CD  >>END$1$434e454d313030433118<<
    // Install:0:45:65:install ENCM100C18_R01_01_00.bin
    //    Reply:2:: * INSTALLSTATUS: FIRMWARE INSTALL STARTED: ENCM100C18_R01_01_00.bin
    //    Reply:2:: * INSTALLSTATUS: FIRMWARE EXTRACT STARTED: ENCM100C18_R01_01_00.bin
    //    Reply:2:: * INSTALLSTATUS: FIRMWARE FLASH STARTED
    //    Reply:1200030100 
//    Reply:2:: * INSTALLSTATUS: INSTALL COMPLETE: ENCM100C18_R01_01_00.BIN
    /// sends portable firmware file 
    private void PreparePortableFirmwareScript(int requestID)
    {
      //new script
      m_currentScript = new FillScript();
      //setup the script
      m_currentScript.StartRequestID = 1;
      // Execution begins at ID 1, which is the first request built here when requestID is 1.
      // Blocks are built in the order encryption module 1, encryption module 2, then the main
      // file, and each block uses two IDs. For example, with only enc1 and the main file set and
      // requestID 1: send enc1 is 1 and goes to 2, install enc1 is 2 and goes to 3, send main is 3
      // and goes to 4, and install main is 4 and ends at -1.
      m_currentScript.AbortEntryPoint = -1;

      //note for the below file sends we fudge the request data to base64 YUCK! FillLoaderEngine doesn't handle binary

      //encryption module file1
      if (!String.IsNullOrEmpty(m_pathenc1ToFirmware))
      {
        Request rqenc1 = new Request();
        rqenc1.DisplayName = string.Format("Programming {0} {1}", Path.GetFileName(m_pathenc1ToFirmware), "firmware file");
        // The post-increment gives this request the current value and leaves requestID holding the
        // ID of the next request built, which the response below uses as its next step.
        rqenc1.ID = requestID++;
        rqenc1.SendTimeout = m_configData.EncryptionModSendModSendTimeout;
        rqenc1.ReceiveTimeout = m_configData.EncryptionModSendModReceiveTimeout;
        // The path string itself, not the file contents, is UTF-8 encoded and then base64 encoded
        // into Command. The InputFile command type marks this value as a file to send, not text to
        // transmit.
        rqenc1.Command = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(m_pathenc1ToFirmware));
        rqenc1.CommandType = Request.RequestCommandType.InputFile;
        //add expected responses
        RequestResponse rrenc1 = new RequestResponse(requestID, "", ResponseType.Success, "Send Firmware Successful");
        // The only response has no match text, and its next ID is the already advanced requestID,
        // so on success control moves to the install request built just below.
        rqenc1.AddResponse(rrenc1);
        m_currentScript.AddRequest(rqenc1);

        //add send of install command
        Request rqenc1install = new Request();
        rqenc1install.DisplayName = string.Format("Installing {0} {1}", Path.GetFileName(m_pathenc1ToFirmware), "firmware file");
        rqenc1install.ID = requestID++;
        rqenc1install.SendTimeout = m_configData.EncryptionModInstallModSendTimeout;
        rqenc1install.ReceiveTimeout = m_configData.EncryptionModInstallModReceiveTimeout;
        // Only the file name is sent, without the directory, so a path ending in \fw\enc1.bin
        // produces the command "Install enc1.bin".
        rqenc1install.Command = "Install " + Path.GetFileName(m_pathenc1ToFirmware);
        rqenc1install.CommandType = Request.RequestCommandType.String;
        // The check covers only the files whose blocks are built after this one (encryption module
        // 2 and the main file). If either is set, the response continues to the next ID; if not,
        // this install is the end of the script.
        if (!string.IsNullOrEmpty(m_pathToFirmware) || !string.IsNullOrEmpty(m_pathenc2ToFirmware))
        {
          //if there are more firmware files to install , continue script execution
          RequestResponse rrenc1install = new RequestResponse(requestID, "", ResponseType.Success, "Send Firmware Successful");
          rqenc1install.AddResponse(rrenc1install);
        }
        else
        {
          //there are no more files to install , so the filename with install status
          string terminationResponse = "INSTALLSTATUS: INSTALL COMPLETE: " + Path.GetFileName(m_pathenc1ToFirmware).ToUpper();
          // The expected text ends with the upper-cased file name, matching the upper-case echo
          // shown in the reply sample above. For example, enc1.bin gives "INSTALLSTATUS: INSTALL
          // COMPLETE: ENC1.BIN". The next ID of -1 stops the chain once it is seen.
          RequestResponse rrenc1installterm = new RequestResponse(-1, terminationResponse, ResponseType.Success, "Send Firmware Successful");
          rqenc1install.AddResponse(rrenc1installterm);
        }
        m_currentScript.AddRequest(rqenc1install);
      }


      //encryption module file2
      Request rqenc2 = new Request();
      if (!String.IsNullOrEmpty(m_pathenc2ToFirmware))
      {
        // The second encryption module follows the same send and install pattern and uses the same
        // encryption-module timeouts as the first.
        rqenc2.DisplayName = string.Format("Programming {0} {1}", Path.GetFileName(m_pathenc2ToFirmware), "firmware file");
        rqenc2.ID = requestID++;
        rqenc2.SendTimeout = m_configData.EncryptionModSendModSendTimeout;
        rqenc2.ReceiveTimeout = m_configData.EncryptionModSendModReceiveTimeout;
        rqenc2.Command = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(m_pathenc2ToFirmware));
        rqenc2.CommandType = Request.RequestCommandType.InputFile;
        //add expected responses
        RequestResponse rrenc2 = new RequestResponse(requestID, "", ResponseType.Success, "Send Firmware Successful");
        rqenc2.AddResponse(rrenc2);
        m_currentScript.AddRequest(rqenc2);

        //add send of install command
        Request rqenc2install = new Request();
        rqenc2install.DisplayName = string.Format("Installing {0} {1}", Path.GetFileName(m_pathenc2ToFirmware), "firmware file");
        rqenc2install.ID = requestID++;
        rqenc2install.SendTimeout = m_configData.EncryptionModInstallModSendTimeout;
        rqenc2install.ReceiveTimeout = m_configData.EncryptionModInstallModReceiveTimeout;
        rqenc2install.Command = "Install " + Path.GetFileName(m_pathenc2ToFirmware);
        rqenc2install.CommandType = Request.RequestCommandType.String;
        // Only the main file is built after this block, so it is the only path that decides
        // whether this install continues or ends the script.
        if (!string.IsNullOrEmpty(m_pathToFirmware))
        {
          //if there are more firmware files to install , continue script execution
          RequestResponse rrenc2install = new RequestResponse(requestID, "", ResponseType.Success, "Send Firmware Successful");
          rqenc2install.AddResponse(rrenc2install);
        }
        else
        {
          //there are no more files to install , so the filename with install status
          string terminationResponse = "INSTALLSTATUS: INSTALL COMPLETE: " + Path.GetFileName(m_pathenc2ToFirmware).ToUpper();
          RequestResponse rrenc2installterm = new RequestResponse(-1, terminationResponse, ResponseType.Success, "Install File Successful");
          rqenc2install.AddResponse(rrenc2installterm);
        }
        m_currentScript.AddRequest(rqenc2install);
      }


      // The main portable file is always built last, so its install responses always end the
      // script, with no continuation check.
      if (!String.IsNullOrEmpty(m_pathToFirmware))
      {
        //base file proper below
        Request rq = new Request();
        rq.DisplayName = string.Format("Programming {0} {1}", Path.GetFileName(m_pathToFirmware), "firmware file");
        rq.ID = requestID++;
        // The main file uses its own portable send and install timeouts from m_configData instead
        // of the encryption-module ones.
        rq.SendTimeout = m_configData.PortableSendFirmwareSendTimeout;
        rq.ReceiveTimeout = m_configData.PortableSendFirmwareReceiveTimeout;
        rq.Command = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(m_pathToFirmware));
        rq.CommandType = Request.RequestCommandType.InputFile;
        //add expected responses
        RequestResponse rr = new RequestResponse(requestID, "", ResponseType.Success, "Send Firmware Successful");
        rq.AddResponse(rr);
        m_currentScript.AddRequest(rq);

        //add send of install command
        Request rqed = new Request();
        rqed.DisplayName = string.Format("Installing {0} {1}", Path.GetFileName(m_pathToFirmware), "firmware file");
        rqed.ID = requestID++;
        rqed.SendTimeout = m_configData.PortableInstallFirmwareSendTimeout;
        rqed.ReceiveTimeout = m_configData.PortableInstallFirmwareReceiveTimeout;
        rqed.Command = "Install " + Path.GetFileName(m_pathToFirmware);
        rqed.CommandType = Request.RequestCommandType.String;
        // The install waits on four texts, one Success and three Error, and every one has next ID
        // -1, so whichever arrives first ends the script. The success text names APPLOADER.BIN,
        // not the file that was sent.
        RequestResponse rred = new RequestResponse(-1, "INSTALLSTATUS: INSTALL FINISHED: APPLOADER.BIN", ResponseType.Success, "Install File Successful");
        rqed.AddResponse(rred);
        // Verification failure, install failure and an invalid file each end the script with
        // ResponseType.Error.
        RequestResponse rrevf = new RequestResponse(-1, "INSTALLSTATUS: VERIFICATION FAILED", ResponseType.Error, "Install File Failed");
        rqed.AddResponse(rrevf);
        RequestResponse rreloaderrf = new RequestResponse(-1, "INSTALLSTATUS: INSTALL FAILED", ResponseType.Error, "Install File Failed");
        rqed.AddResponse(rreloaderrf);
        RequestResponse rreloaderrif = new RequestResponse(-1, "INSTALLSTATUS: INVALID FILE", ResponseType.Error, "Install File Failed");
        rqed.AddResponse(rreloaderrif);
        m_currentScript.AddRequest(rqed);
      }
    }

    /// sends mobile firmware file 
    private void PrepareMobileFirmwareScript(int requestID)
    {
      //new script
      m_currentScript = new FillScript();
      //setup the script
      m_currentScript.StartRequestID = 1;
      // The mobile order is encryption module 1, encryption module 2, control head, then the main
      // file. The control head and main blocks use three IDs each because of the cleanup step.
      // With all four files set and requestID 1, the IDs run from 1 to 10, and only the main
      // install at ID 10 ends the script.
      m_currentScript.AbortEntryPoint = -1;

      //note for the below file sends we fudge the request data to base64 YUCK! FillLoaderEngine doesn't handle binary

      //encryption module file1
      if (!String.IsNullOrEmpty(m_pathenc1ToFirmware))
      {
        Request rqenc1 = new Request();
        rqenc1.DisplayName = string.Format("Programming {0} {1}", Path.GetFileName(m_pathenc1ToFirmware), "encryption module");
        rqenc1.ID = requestID++;
        rqenc1.SendTimeout = m_configData.EncryptionModSendModSendTimeout;
        rqenc1.ReceiveTimeout = m_configData.EncryptionModSendModReceiveTimeout;
        rqenc1.Command = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(m_pathenc1ToFirmware));
        rqenc1.CommandType = Request.RequestCommandType.InputFile;
        //add expected responses
        RequestResponse rrenc1 = new RequestResponse(requestID, "", ResponseType.Success, "Send Encryption Module Successful");
        rqenc1.AddResponse(rrenc1);
        m_currentScript.AddRequest(rqenc1);

        //add send of install command
        Request rqenc1install = new Request();
        rqenc1install.DisplayName = string.Format("Installing {0} {1}", Path.GetFileName(m_pathenc1ToFirmware), "encryption module");
        rqenc1install.ID = requestID++;
        rqenc1install.SendTimeout = m_configData.EncryptionModInstallModSendTimeout;
        rqenc1install.ReceiveTimeout = m_configData.EncryptionModInstallModReceiveTimeout;
        // Encryption modules are installed on mobile units with the "install mru" prefix, for
        // example "install mru enc1.bin".
        rqenc1install.Command = "install mru " + Path.GetFileName(m_pathenc1ToFirmware);
        rqenc1install.CommandType = Request.RequestCommandType.String;
        // Unlike the portable chain, the control head file also counts as a later step here,
        // because its block comes after the encryption modules.
        if (!string.IsNullOrEmpty(m_pathToFirmware) || !string.IsNullOrEmpty(m_pathenc2ToFirmware) ||!string.IsNullOrEmpty(m_pathToCHfirmware))
        {
          //if there are more firmware files to install , continue script execution
          RequestResponse rrenc1install = new RequestResponse(requestID, "/* MISSIONFILLSTATUS: FILL COMPLETE", ResponseType.Success, "Install Module Successful");
          // Both branches wait for the same fill-complete text and differ only in the next ID: the
          // following request here, or -1 below.
          rqenc1install.AddResponse(rrenc1install);
        }
        else
        {
          //there are no more files to install , so end the script when the fill completes
          RequestResponse rrenc1installterm = new RequestResponse(-1, "/* MISSIONFILLSTATUS: FILL COMPLETE", ResponseType.Success, "Install Module Successful");
          rqenc1install.AddResponse(rrenc1installterm);
        }
        m_currentScript.AddRequest(rqenc1install);
      }


      //encryption module file2
      if (!String.IsNullOrEmpty(m_pathenc2ToFirmware))
      {
        Request rqenc2 = new Request();
        rqenc2.DisplayName = string.Format("Programming {0} {1}", Path.GetFileName(m_pathenc2ToFirmware), "encryption module");
        rqenc2.ID = requestID++;
        rqenc2.SendTimeout = m_configData.EncryptionModSendModSendTimeout;
        rqenc2.ReceiveTimeout = m_configData.EncryptionModSendModReceiveTimeout;
        rqenc2.Command = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(m_pathenc2ToFirmware));
        rqenc2.CommandType = Request.RequestCommandType.InputFile;
        //add expected responses
        RequestResponse rrenc2 = new RequestResponse(requestID, "", ResponseType.Success, "Send Encryption Module Successful");
        rqenc2.AddResponse(rrenc2);
        m_currentScript.AddRequest(rqenc2);

        //add send of install command
        Request rqenc2install = new Request();
        rqenc2install.DisplayName = string.Format("Installing {0} {1}", Path.GetFileName(m_pathenc2ToFirmware), "encryption module");
        rqenc2install.ID = requestID++;
        rqenc2install.SendTimeout = m_configData.EncryptionModInstallModSendTimeout;
        rqenc2install.ReceiveTimeout = m_configData.EncryptionModInstallModReceiveTimeout;
        rqenc2install.Command = "install mru " + Path.GetFileName(m_pathenc2ToFirmware);
        rqenc2install.CommandType = Request.RequestCommandType.String;
        // After the second module, only the control head and main blocks can follow, so only those
        // two paths are checked.
        if (!string.IsNullOrEmpty(m_pathToFirmware) || !string.IsNullOrEmpty(m_pathToCHfirmware))
        {
          //if there are more firmware files to install , continue script execution
          RequestResponse rrenc2install = new RequestResponse(requestID, "/* MISSIONFILLSTATUS: FILL COMPLETE", ResponseType.Success, "Install Module Successful");
          rqenc2install.AddResponse(rrenc2install);
        }
        else
        {
          //there are no more files to install , so end the script when the fill completes
          RequestResponse rrenc2installterm = new RequestResponse(-1, "/* MISSIONFILLSTATUS: FILL COMPLETE", ResponseType.Success, "Install Module Successful");
          rqenc2install.AddResponse(rrenc2installterm);
        }
        m_currentScript.AddRequest(rqenc2install);
      }

      //control head firmware before app loader
      if (!String.IsNullOrEmpty(m_pathToCHfirmware))
      {
            //CH cleaning before start of control head firmware send/install
            //extend default control head cleanup timeout.      
          Request encrrqCH = new Request();
          // A cleanup request is inserted ahead of the control head send and takes the next ID in
          // the sequence.
          encrrqCH.DisplayName = string.Format("Cleaning Control head");
          encrrqCH.ID = requestID++;
          // Both timeouts are fixed at 5000 here instead of coming from m_configData.
          encrrqCH.SendTimeout = 5000;
          encrrqCH.ReceiveTimeout = 5000;
          encrrqCH.Command = "INSTALL CLEANUP";
          encrrqCH.CommandType = Request.RequestCommandType.String;
          // The next ID is taken from this request's own ID plus one. That equals requestID after
          // the increment above, which is the control head send request built next.
          RequestResponse chencrrrmCH = new RequestResponse(encrrqCH.ID + 1, "", ResponseType.Success, "Clean Complete");
          encrrqCH.AddResponse(chencrrrmCH);
          m_currentScript.AddRequest(encrrqCH);

        //base file proper below
        Request rqCH = new Request();
        rqCH.DisplayName = string.Format("Programming {0} {1}", Path.GetFileName(m_pathToCHfirmware), "firmware file");
        rqCH.ID = requestID++;
        rqCH.SendTimeout = m_configData.ControlHeadSendFirmwareSendTimeout;
        rqCH.ReceiveTimeout = m_configData.ControlHeadSendFirmwareReceiveTimeout;
        // As with the other sends, Command carries the base64-encoded path string, and the
        // InputFile type marks it as a file to send.
        rqCH.Command = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(m_pathToCHfirmware));
        rqCH.CommandType = Request.RequestCommandType.InputFile;
        //add expected responses
        RequestResponse rrCH = new RequestResponse(requestID, "", ResponseType.Success, "Send Firmware Successful");
        rqCH.AddResponse(rrCH);
        m_currentScript.AddRequest(rqCH);

        //add send of install command
        Request rqedCH = new Request();
        rqedCH.DisplayName = string.Format("Installing {0} {1}", Path.GetFileName(m_pathToCHfirmware), "firmware file");
        rqedCH.ID = requestID++;
        rqedCH.SendTimeout = m_configData.ControlHeadInstallFirmwareSendTimeout;
        rqedCH.ReceiveTimeout = m_configData.ControlHeadInstallFirmwareReceiveTimeout;
        // The control head install uses the plain "Install " prefix, not "install mru ".
        rqedCH.Command = "Install " + Path.GetFileName(m_pathToCHfirmware);
        rqedCH.CommandType = Request.RequestCommandType.String;
        // If the main file follows, every response points to the next ID, which is the main
        // block's cleanup request. Otherwise the same set of responses is added below with -1.
        if (!string.IsNullOrEmpty(m_pathToFirmware))
        {
            //if there are more firmware files to install , continue script execution
            RequestResponse rredCH = new RequestResponse(requestID, Regex.Escape(@"* INSTALLSTATUS: FIRMWARE INSTALL STARTED: ") + Path.GetFileName(m_pathToCHfirmware).ToUpper(), ResponseType.Warning, "Installation Started");
            rqedCH.AddResponse(rredCH);
            RequestResponse rrevCH = new RequestResponse(requestID, Regex.Escape(@"* INSTALLSTATUS: FIRMWARE VERIFICATION STARTED: ") + Path.GetFileName(m_pathToCHfirmware).ToUpper(), ResponseType.Warning, "Validating firmware file");
            rqedCH.AddResponse(rrevCH);
            RequestResponse rrevcCH = new RequestResponse(requestID, Regex.Escape(@"* INSTALLSTATUS: FIRMWARE VERIFICATION COMPLETE: ") + Path.GetFileName(m_pathToCHfirmware).ToUpper(), ResponseType.Warning, "Firmware file validated");
            rqedCH.AddResponse(rrevcCH);
            RequestResponse rrextrCH = new RequestResponse(requestID, Regex.Escape(@"* INSTALLSTATUS: FIRMWARE EXTRACT STARTED: ") + Path.GetFileName(m_pathToCHfirmware).ToUpper(), ResponseType.Warning, "Control head reprogramming");
            rqedCH.AddResponse(rrextrCH);
            // This is the only Success response in the set; the stages before it are typed
            // Warning. The text has no file name, so any program-started line matches it.
            RequestResponse rrprogrCH = new RequestResponse(requestID, Regex.Escape(@"FIRMWARE PROGRAM STARTED"), ResponseType.Success, "Control head rebooting, Installation successful");
            rqedCH.AddResponse(rrprogrCH);

            // Verification failure is typed Error and includes the upper-cased control head file
            // name in its text.
            RequestResponse rrinstverfailCH = new RequestResponse(requestID, Regex.Escape(@"* INSTALLSTATUS: FIRMWARE VERIFICATION FAILED: ") + Path.GetFileName(m_pathToCHfirmware).ToUpper(), ResponseType.Error, "Firmware file not valid. Installation has failed");
            rqedCH.AddResponse(rrinstverfailCH);
            // These two texts contain no regular-expression metacharacters, so they are given as
            // plain strings without escaping.
            RequestResponse rrloaderrfCH = new RequestResponse(requestID, @"INSTALLSTATUS: FIRMWARE INSTALL FAILED", ResponseType.Error, "Install File Failed");
            rqedCH.AddResponse(rrloaderrfCH);
            RequestResponse rrloaderInvFileCH = new RequestResponse(requestID, @"INSTALLSTATUS: FIRMWARE INVALID FILE", ResponseType.Error, "Install File Failed");
            rqedCH.AddResponse(rrloaderInvFileCH);

        }
        else
        {
            //other thing is this file is single file so we add the install started and completed responses here
            RequestResponse rredCH = new RequestResponse(-1, Regex.Escape(@"* INSTALLSTATUS: FIRMWARE INSTALL STARTED: ") + Path.GetFileName(m_pathToCHfirmware).ToUpper(), ResponseType.Warning, "Installation Started");
            rqedCH.AddResponse(rredCH);
            RequestResponse rrevCH = new RequestResponse(-1, Regex.Escape(@"* INSTALLSTATUS: FIRMWARE VERIFICATION STARTED: ") + Path.GetFileName(m_pathToCHfirmware).ToUpper(), ResponseType.Warning, "Validating firmware file");
            rqedCH.AddResponse(rrevCH);
            RequestResponse rrevcCH = new RequestResponse(-1, Regex.Escape(@"* INSTALLSTATUS: FIRMWARE VERIFICATION COMPLETE: ") + Path.GetFileName(m_pathToCHfirmware).ToUpper(), ResponseType.Warning, "Firmware file validated");
            rqedCH.AddResponse(rrevcCH);
            RequestResponse rrextrCH = new RequestResponse(-1, Regex.Escape(@"* INSTALLSTATUS: FIRMWARE EXTRACT STARTED: ") + Path.GetFileName(m_pathToCHfirmware).ToUpper(), ResponseType.Warning, "Control head reprogramming");
            rqedCH.AddResponse(rrextrCH);
            //final end of script
            RequestResponse rrprogrCH = new RequestResponse(-1, Regex.Escape(@"FIRMWARE PROGRAM STARTED"), ResponseType.Success, "Control head rebooting, Installation successful");
            rqedCH.AddResponse(rrprogrCH);

            RequestResponse rrinstverfailCH = new RequestResponse(-1, Regex.Escape(@"* INSTALLSTATUS: FIRMWARE VERIFICATION FAILED: ") + Path.GetFileName(m_pathToCHfirmware).ToUpper(), ResponseType.Error, "Firmware file not valid. Installation has failed");
            rqedCH.AddResponse(rrinstverfailCH);
            RequestResponse rrloaderrfCH = new RequestResponse(-1, @"INSTALLSTATUS: FIRMWARE INSTALL FAILED", ResponseType.Error, "Install File Failed");
            rqedCH.AddResponse(rrloaderrfCH);
            RequestResponse rrloaderInvFileCH = new RequestResponse(-1, @"INSTALLSTATUS: FIRMWARE INVALID FILE", ResponseType.Error, "Install File Failed");
            rqedCH.AddResponse(rrloaderInvFileCH);
        }

        m_currentScript.AddRequest(rqedCH);
      }


      // The main mobile file is always built last. It takes three IDs in a row (cleanup, send,
      // install), and its install responses end the script.
      if (!String.IsNullOrEmpty(m_pathToFirmware))
      {
        //base64 cleaning before start of apploader send/install
        Request encrrq = new Request();
        encrrq.DisplayName = string.Format("Cleaning Control head");
        encrrq.ID = requestID++;
        encrrq.SendTimeout = 5000;
        encrrq.ReceiveTimeout = 5000;
        encrrq.Command = "INSTALL CLEANUP";
        encrrq.CommandType = Request.RequestCommandType.String;
        // As with the control head cleanup, ID + 1 points to the send request built immediately
        // after this one.
        RequestResponse encrrrm = new RequestResponse(encrrq.ID + 1, "", ResponseType.Success, "Clean Complete");
        encrrq.AddResponse(encrrrm);
        m_currentScript.AddRequest(encrrq);


        //base file proper below
        Request rq = new Request();
        rq.DisplayName = string.Format("Sending firmware {0} {1}", Path.GetFileName(m_pathToFirmware), " to control head for use in the MRU");
        rq.ID = requestID++;
        // The mobile send and install timeouts are separate config values from the portable and
        // control head ones.
        rq.SendTimeout = m_configData.MobileSendFirmwareSendTimeout;
        rq.ReceiveTimeout = m_configData.MobileSendFirmwareReceiveTimeout;
        // The base64-encoded path string is handed over as an InputFile command, the same way as
        // every other send in both chains.
        rq.Command = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(m_pathToFirmware));
        rq.CommandType = Request.RequestCommandType.InputFile;
        //add expected responses
        RequestResponse rr = new RequestResponse(requestID, "", ResponseType.Success, "Firmware sent successfully");
        rq.AddResponse(rr);
        m_currentScript.AddRequest(rq);

        //add send of install command
        Request rqed = new Request();
        // The display name is fixed text instead of being built from the file name, because the
        // install can run for a long time.
        rqed.DisplayName = "Installing File - This will take some time. Please Wait...";
        rqed.ID = requestID++;
        rqed.SendTimeout = m_configData.MobileInstallFirmwareSendTimeout;
        rqed.ReceiveTimeout = m_configData.MobileInstallFirmwareReceiveTimeout;
        // The main mobile file uses the "install mru" prefix, followed by the file name only.
        rqed.Command = "install mru " + Path.GetFileName(m_pathToFirmware);
        rqed.CommandType = Request.RequestCommandType.String;
        // The progress stages (install started, verification started and complete, program started
        // and complete, install complete) are all typed Warning. Each stage's text ends with the
        // upper-cased file name.
        RequestResponse rred = new RequestResponse(-1, "/* INSTALLSTATUS: MRU FIRMWARE INSTALL STARTED: " + Path.GetFileName(m_pathToFirmware).ToUpper(), ResponseType.Warning, "Update Started ");
        rqed.AddResponse(rred);
        RequestResponse rrev = new RequestResponse(-1, "/* INSTALLSTATUS: MRU FIRMWARE VERIFICATION STARTED: " + Path.GetFileName(m_pathToFirmware).ToUpper(), ResponseType.Warning, "Verification of firmware started");
        rqed.AddResponse(rrev);
        RequestResponse rrevc = new RequestResponse(-1, "/* INSTALLSTATUS: MRU FIRMWARE VERIFICATION COMPLETE: " + Path.GetFileName(m_pathToFirmware).ToUpper(), ResponseType.Warning, "Verification of firmware complete");
        rqed.AddResponse(rrevc);
        RequestResponse rrprogr = new RequestResponse(-1, "/* INSTALLSTATUS: MRU FIRMWARE PROGRAM STARTED: " + Path.GetFileName(m_pathToFirmware).ToUpper(), ResponseType.Warning, "Sending firmware to the radio");
        rqed.AddResponse(rrprogr);
        RequestResponse rrprogrc = new RequestResponse(-1, "/* INSTALLSTATUS: MRU FIRMWARE PROGRAM COMPLETE: " + Path.GetFileName(m_pathToFirmware).ToUpper(), ResponseType.Warning, "Firmware sent to the radio");
        rqed.AddResponse(rrprogrc);
        // Install complete is still typed Warning, and its message tells the user not to power off
        // the radio. Success is only reported on the fill-complete text below.
        RequestResponse rrinstcomp = new RequestResponse(-1, "/* INSTALLSTATUS: MRU FIRMWARE INSTALL COMPLETE: " + Path.GetFileName(m_pathToFirmware).ToUpper(), ResponseType.Warning, "Programming radio. This will take some time. Please Wait. DO NOT power off the radio until programming has completed");
        rqed.AddResponse(rrinstcomp);
        //final end of script
        RequestResponse rrfillcompleted = new RequestResponse(-1, "/* MISSIONFILLSTATUS: FILL COMPLETE", ResponseType.Success, "Update complete!");
        rqed.AddResponse(rrfillcompleted);

        // Verification failure and install failure each end the script as an Error. Both match on
        // the upper-cased file name.
        RequestResponse rrmrvfail = new RequestResponse(-1, "/* INSTALLSTATUS: MRU FIRMWARE VERIFICATION FAILED: " + Path.GetFileName(m_pathToFirmware).ToUpper(), ResponseType.Error, "Install File Failed (Verification)");
        rqed.AddResponse(rrmrvfail);
        RequestResponse rrloaderrf = new RequestResponse(-1, @"/* INSTALLSTATUS: MRU FIRMWARE INSTALL FAILED: " + Path.GetFileName(m_pathToFirmware).ToUpper(), ResponseType.Error, "Install File Failed");
        rqed.AddResponse(rrloaderrf);

        // A mission activation failure is reported as an Error with a message saying the update
        // completed with errors and should be verified.
        RequestResponse rrloaderrmacfail = new RequestResponse(-1, "/* MISSIONFILLSTATUS: ACTIVATION FAILED", ResponseType.Error, "Mission activation failed, Update completed with errors, please verify update.");
        rqed.AddResponse(rrloaderrmacfail);
        // This install is the last request added, so it closes the chain for every combination of
        // files that includes the main file.
        m_currentScript.AddRequest(rqed);
      }
    }

  }
}
