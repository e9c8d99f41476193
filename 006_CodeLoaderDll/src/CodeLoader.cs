using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Security.Permissions;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using Jalvelin.AAC;
using Jalvelin.RPM.AuditLogger;
using Jalvelin.RPM.EventLog;

using TestMessages;
using EventStream;

namespace CodeLoaderDll
{
    public class CodeLoader: IDisposable
    {
        #region Private Member Data

        // This lets us know which mode (currently) we're operating in, and we will raise events accordingly.
        protected CodeLoaderDll.CodeMode m_codeMode;

        private Jalvelin.RPM.EventLog.EventViewerLog evtLogger;

        // The following three fields keep track of the three main artifacts of code loading -- device port, the path to the code, and the code itself.
        // These following methods regarding these three items (and the StatusForm variable) will call Init routines, to make sure everything's happy.
        protected string m_codePath;
        
        public CodeFileHandler codeHandler;

        public System.Threading.Thread queryVerT = null;
        // We'll have to chugga-lug the radio back into the right mode after everything is complete.  For now, we only support ecp.
        protected string m_portName;

        public string m_esn;
        public EvtSerialPortHandler portHandler;
        protected StatusForm statusFrm;
        public EventStream.EventStream feedbackPipe;

        // Some properties exposed to manipulate.  CodeLoader can be used without a StatusForm.
        
        // Some constants used throughout the class.
        private const string CmdErrorIndicator = "ERROR";
        private const string CmdErrorIndicator2 = "ERR";
        private const string CmdSuccessIndicator = "OK";
        private const string NotInitializeRadio = "Could not initialize radio. Make sure radio is in programming mode, and the programming box or cable is connected to the correct port.";

        private const string CHResponse = "CH Address";
        private const string XG25MResponse = "**XG25MBURNAPP READY**";
        /// <summary>
        /// 65535 bytes per packet: the largest value a UInt16 holds.
        /// </summary>
        private const UInt16 CodePacketSize = UInt16.MaxValue;

        private bool ignoreHeaderDeps = false;
        private bool allowAnything = false;

        /// <summary>
        /// Thread reentrant variable.
        /// </summary>
        private bool m_disposing = false;

        private bool isVerClick = false;
        public bool IsVerClick
        {
            get { return isVerClick; }
            set { isVerClick = value; }
        }

        // Declaring the events.
        public event ProgrammingDoneEventHandler ProgrammingDoneEvent;
        public event ProgrammingBegunEventHandler ProgrammingBegunEvent;
        public event VerReadingBegunEventHandler VerReadingBegunEvent;
        public event VerReadingDoneEventHandler VerReadingDoneEvent;
        public event FirmVerDisplayUpdateEventHandler FirmVerDisplayUpdateEvent;

        #endregion

        #region Properties

        /// <summary>
        /// Setting the path builds a new CodeFileHandler and reads its header. Any exception is
        /// swallowed, so the handler may exist with its header unread.
        /// </summary>
        public string CodePath
        {
            get { return m_codePath; }
            set
            {
                try
                {
                    m_codePath = value;
                    codeHandler = new CodeFileHandler();
                    codeHandler.InitCodeHeader(m_codePath);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Setting the port replaces the port handler with a new one for that port name.
        /// </summary>
        public string PortName
        {
            get { return m_portName; }
            set
            {
                m_portName = value;
                portHandler = new EvtSerialPortHandler(m_portName);
            }
        }

        public StatusForm StatusForm
        {
            get { return statusFrm; }
            set
            {
                statusFrm = value;
            }
        }

        public bool IgnoreDependencies
        {
            set { ignoreHeaderDeps = value; }
        }

        public bool AllowAnyWrite
        {
            set { allowAnything = value; }
        }

        public string ESN
        {
            get { return m_esn; }
            set { m_esn = value; }
        }
        #endregion

        #region Constructors

        public CodeLoader()
        {
            // Initialize some data.
            m_portName = string.Empty;
            m_codePath = string.Empty;
            portHandler = null;
            codeHandler = null;
            evtLogger = new EventViewerLog();
            m_codeMode = CodeMode.CODE_MODE_NONE;
            feedbackPipe = new EventStream.EventStream();
        }

        // Overloaded constructors.
        public CodeLoader(string pName, string path)
            : this()
        {
            PortName = pName;
            CodePath = path;
            portHandler.InitSerialPort(m_portName);
            codeHandler.InitCodeHeader(m_codePath);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Dispose closes the port once. m_disposing makes later calls return at once.
        /// </summary>
        public void Dispose()
        {
            if (!m_disposing)
            {
                Dispose(true);
            }
        }

        private void Dispose(bool dispose)
        {
            m_disposing = true;
            try
            {
                if (portHandler != null)
                {
                    portHandler.ClosePort();
                }
            }
            catch (System.Exception)
            {
                // Do nothing.. this is a catchall for invalid pointer deref.
            }
        }

        /// <summary>
        /// Close also raises ProgrammingDoneEvent with false when a port handler exists. It returns
        /// false only if closing throws.
        /// </summary>
        public bool Close()
        {
            bool rtn = true;
            try
            {
                if (portHandler != null)
                {
                    portHandler.ClosePort();
                    if (ProgrammingDoneEvent != null)
                    {
                        ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(false));
                    }
                }
            }
            catch (System.Exception)
            {
                rtn = false;
            }

            return rtn;
        }
        /// <summary>
        /// Initialize SerialPort by passing the selector and load codes
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public bool LoadCode(CodeMode mode)
        {
            // By default, loading waits for the upgrade and uses no license ID, so the machine
            // fingerprint is used.
            return LoadCode(mode, true, "");
        }


        public bool LoadCode(CodeMode mode, bool waitForUpgrade)
        {
            return LoadCode(mode, waitForUpgrade, "");
        }

        /// <summary>
        /// This only confirms that the radio answers. It raises the begun event, leaves programming
        /// mode, restarts with atz-1 and initializes communications, and returns false on failure.
        /// Exceptions are swallowed, and the result is then false.
        /// </summary>
        public bool CheckRadioConnection(CodeMode mode)
        {
            bool rtnCode = true;
            try
            {
                // raise event, pass port name.
                if (ProgrammingBegunEvent != null)
                {
                    ProgrammingBegunEvent(this, new ProgrammingBegunEventArgs(PortName));
                }

                if (mode == CodeMode.CODE_MODE_NONE)
                {
                    feedbackPipe.Write("No Code Mode chosen for write!");
                    return false;
                }

                m_codeMode = mode;

                feedbackPipe.Write(String.Format("Attempting to connect with the device on {0}...\r\n", this.m_portName));

                ExitFromProgrammingMode();
                // This waits 5 s after leaving programming mode so that the radio settles before
                // atz-1.
                Thread.Sleep(5000);

                portHandler.SendCommandOneChar("atz-1");
                // The wait for the "BS" reply after atz-1 is allowed 60.
                portHandler.WaitForKnownReturnString("BS", 60, statusFrm);

                // In this case, we should have saved teh serial port, established communications with the radio, and detected the mode.
                if (!InitRadioCommunications())
                {
                    portHandler.ClosePort();
                    rtnCode = false;
                }
                // The port is closed both here and just above when initialization fails; closing
                // twice is tolerated by this flow.
                if (!rtnCode)
                {
                    if (statusFrm != null)
                    {
                        statusFrm.ToggleErrorView(true);
                    }
                    portHandler.ClosePort();
                    feedbackPipe.Write(NotInitializeRadio);
                }
            }
            catch (System.Exception) { rtnCode = false; }
            return rtnCode;
        }

        public bool LoadCode(CodeMode mode, bool waitForUpgrade, string licenseID)
        {
            string licenseType = "None";
            string eidData;

            try
            {
                #region AACVALIDATION

                #region Radio Communication and ProductId verification

                // Need to establish radio communications and get necessary data from the radio, before decrementing the license (WP_YR807QLP)
                eidData = IssueRadioCommandGetCleanResponse("ati0", true);
                // The EID must contain "A4" followed by ten hex digits. If it does not, the radio
                // is restarted with atz-1 and asked once more before loading stops.
                if (!ValidateEidFormat(eidData))
                {
                    // One more try after running atz-1.
                    portHandler.SendCommandOneChar("atz-1");
                    // The "BS" reply gets the same 60 s as after atz-1 in CheckRadioConnection.
                    portHandler.WaitForKnownReturnString("BS", 60, null);
                    eidData = IssueRadioCommandGetCleanResponse("ati0", true);
                    if (!ValidateEidFormat(eidData))
                    {
                        feedbackPipe.Write(String.Format("Unable to validate EID format - {0}\r\n", eidData));

                        // NUT_REV2 : The changes are done to bring back radio/switcher to ECP/XGP after load code 
                        // ceases due to some exceptions (like LOAD JIG/EID/FCCID..., )
                        BootToEcp(); //VerUpd changes
                        portHandler.ClosePort();

                        if (ProgrammingDoneEvent != null)
                        {
                            ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(false));
                        }
                        return false;
                    }
                }
                licenseType = string.Empty;

                feedbackPipe.Write(String.Format("Established communications with radio : {0}\r\n", eidData));
                string tempProductID = this.ExtractProductIdFromEid(eidData);

                AacClientComponent aacClientComponent = AacClientComponent.Instance;
                if (!String.IsNullOrEmpty(licenseID.Trim()))
                {
                    licenseType = aacClientComponent.GetLicenseType(licenseID);
                    // The license is decremented only after the radio has answered with a valid
                    // EID, and before any tag or file check. An image later rejected as a mismatch
                    // has therefore still used a load.
                    if (!aacClientComponent.DecrementLoadCode(licenseID))
                    {
                        return false;
                    }
                }
                else
                {
                    // When no license ID is given, the machine fingerprint and its license type
                    // are logged in its place.
                    licenseID = aacClientComponent.GetElectronicFingerPrint();
                    licenseType = aacClientComponent.GetElectronicFingerPrintLicenseType();
                }
                #endregion

                #region Tag / code matching checks

                // The ESN is taken as the first 12 characters of the cleaned ati0 reply.
                m_esn = eidData.Substring(0,12);
                LoadAppTextHandler loadAppTXT = new LoadAppTextHandler();
                loadAppTXT.PopulateTagMap();

                byte expectedTag;
                bool rtn = true;
                string expectedProduct = "None";

                if (mode != CodeMode.CODE_MODE_BOOTAPP)
                {
                    if (mode == CodeMode.CODE_MODE_OTP)
                    {
                        // For OTP, the tag is taken from the file header itself and checked
                        // against the product through the tag map. The other modes look up the
                        // expected tag for the product and check the file against it.
                        expectedTag = (byte)codeHandler.GetHeader();
                        if (!loadAppTXT.ValidateLoadCodeInputs(tempProductID, mode, expectedTag))
                        {
                            rtn = false;
                        }
                    }
                    else
                    {
                        expectedTag = loadAppTXT.GetExpectedTag(tempProductID, mode);
                        expectedProduct = loadAppTXT.GetExpectedProduct(tempProductID, mode);

                        if (!codeHandler.ValidateCode(expectedTag))
                        {
                            rtn = false;
                        }
                    }

                    if (!rtn)
                    {
                        feedbackPipe.Write(String.Format("Incorrect file/tag type... {0} for product {1}\r\n", expectedTag, tempProductID));

                        // The changes are done to bring back radio/switcher to ECP/XGP after load code 
                        // ceases due to some exceptions (like LOAD JIG/EID/FCCID..., )
                        BootToEcp();
                        portHandler.ClosePort();
                        if (ProgrammingDoneEvent != null)
                        {
                            ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(false));
                        }
                        return false;
                    }

                    expectedProduct = loadAppTXT.GetExpectedProduct(tempProductID, mode);

                    #region Dependency Check
                    // BootApp verifies code header in its transportCode method
                    // We need to individually check the Byte Code for consistency
                    // Just Check the product type with the Code Mode.
                    if (!codeHandler.DoVerifyCodeHeader(m_codePath, expectedTag))
                    {
                        feedbackPipe.Write(String.Format("CRC in header does not match calculated CRC...{0} for product {1}\r\n", expectedTag, tempProductID));

                        // The changes are done to bring back radio/switcher to ECP/XGP after load code 
                        // ceases due to some exceptions (like LOAD JIG/EID/FCCID..., )
                        BootToEcp();
                        portHandler.ClosePort();
                        if (ProgrammingDoneEvent != null)
                        {
                            ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(false));
                        }
                        return false;
                    }
                    #endregion
                }
                else
                {
                    // Check the Mobile or Portable Nature of the File Load and the Product.   
                    bool isValidFile = true; 
                    bool isMobile = loadAppTXT.GetIsMobileRadio(tempProductID);
                    expectedProduct = loadAppTXT.GetExpectedProduct(tempProductID, mode);
                    // BootApp files are matched to the radio only by name: mobile radios need
                    // MOBILE_BOOTAPP or MBOOTAPP in the path, and portables need PORTABLE_BOOTAPP
                    // or PBOOTAPP.
                    if (isMobile)
                    {
                        if (!m_codePath.ToUpper().Contains("MOBILE_BOOTAPP") && !m_codePath.ToUpper().Contains("MBOOTAPP"))
                        {
                            isValidFile = false;
                        }
                    }
                    else
                    {
                        if (!m_codePath.ToUpper().Contains("PORTABLE_BOOTAPP") && !m_codePath.ToUpper().Contains("PBOOTAPP"))
                        {
                            isValidFile = false;
                        }
                    }
                    if (!isValidFile)
                    {
                        feedbackPipe.Write(String.Format("Radio Type does not match with the BootApp code file type.....for product {0}\r\n", tempProductID));

                        // The changes are done to bring back radio/switcher to ECP/XGP after load code 
                        // ceases due to some exceptions (like LOAD JIG/EID/FCCID..., )
                        BootToEcp();
                        portHandler.ClosePort();
                        if (ProgrammingDoneEvent != null)
                        {
                            ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(false));
                        }
                        return false;
                    }
                }


                #endregion

                #endregion

                #region Send code to radio
                feedbackPipe.Write(String.Format("Loading code... file = {0} \r\n", m_codePath));

                // Send R1K whoareyou message
                portHandler.SendCommand("**WhoAreYou**");

                // If the BurnApp does not answer WhoAreYou with "BA" within 60, communications are
                // restarted with atz-1. The wait for "Processor" is longer for Unity Mobiles (120
                // against 50). Then WhoAreYou gets one more try, with a wait of 15.
                if (!portHandler.WaitForKnownReturnString("BA", 60, null))
                {
                    feedbackPipe.Write("Waiting for BA (Burnapp Ack) from Processing Kernel\r\n");
                    InitRadioCommunications();
                    portHandler.SendCommandOneChar("atz-1");
                    if (IsUnityMobile(tempProductID))
                    {
                        portHandler.WaitForKnownReturnString("Processor", 120, null);
                    }
                    else
                    {
                        portHandler.WaitForKnownReturnString("Processor", 50, null);
                    }
                    portHandler.SendCommand("**WhoAreYou**");
                    if (!portHandler.WaitForKnownReturnString("BA", 15, null))
                    {
                        feedbackPipe.Write("Failed to receive proper response back from BurnApp.\r\n");

                        BootToEcp();
                        portHandler.ClosePort();
                        if (ProgrammingDoneEvent != null)
                        {
                            ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(false));
                        }
                        return false;
                    }
                }
                // Writining Radio Info to EventLog
                if (evtLogger.LoggerData == null)
                {
                    evtLogger = new Jalvelin.RPM.EventLog.EventViewerLog();
                }
                if (evtLogger.LoggerData == null)
                {
                    evtLogger.LoggerData = new RPMLogData();
                }
                evtLogger.LoggerData.ClearFields();
                evtLogger.LoggerData.Title = "Radio code (firmware) was written to the radio";

                evtLogger.LoggerData.Action = "Load Code";
                evtLogger.LoggerData.AACLicenseType = licenseID + "( " + licenseType + " )";
                evtLogger.LoggerData.AACValidation = "Success";

                evtLogger.LoggerData.RadioConnection = PortName;
                evtLogger.LoggerData.ActionParameters.Add("Code Type:  " + GetHumanFriendlyModeString(mode) + " FileName: " + Path.GetFileName(m_codePath));
                evtLogger.LoggerData.RadioConnectionStatus = "Success";
                evtLogger.LoggerData.RadioESN = m_esn.Trim();
                evtLogger.LoggerData.RadioType = expectedProduct;

                string csumResp;
                int csum = 0;
                // Let's not send bootapp as if it has an ack.
                if (mode != CodeMode.CODE_MODE_BOOTAPP)
                {

                    // Read the verison of Burpnapp.
                    string batversionstring = this.ReadRadioCodeVersionNew(CodeMode.CODE_MODE_BURNAPP);
                    if (string.IsNullOrEmpty(batversionstring))
                    {
                        batversionstring = this.ReadRadioCodeVersion(CodeMode.CODE_MODE_BURNAPP);
                    }
                    // If the newer showmodeinfo query gives no usable major number, the version is
                    // read again through ati3. A BurnApp major below 7 blocks loading, except on
                    // Unity Mobiles or with AllowAnyWrite.
                    int batversion = this.ParseVerMajor(batversionstring, CodeMode.CODE_MODE_BURNAPP);
                    if (batversion <= 0)
                    {
                        batversionstring = this.ReadRadioCodeVersion(CodeMode.CODE_MODE_BURNAPP);
                        batversion = this.ParseVerMajor(batversionstring, CodeMode.CODE_MODE_BURNAPP);
                    }
                    if (batversion < 7 && !IsUnityMobile(tempProductID) && !allowAnything)
                    {
                        feedbackPipe.Write("Unsupported version reported for BurnApp. Please upgrade to a compatible version");

                        // The changes are done to bring back radio/switcher to ECP/XGP after load codes 
                        // ceases due to some exceptions (like LOAD JIG/EID/FCCID..., )
                        BootToEcp();
                        portHandler.ClosePort();
                        if (ProgrammingDoneEvent != null)
                        {
                            ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(false));
                        }
                        return false;
                    }
                    // let the burnapp print out its stuff.
                    Thread.Sleep(500);

                    // Only the text after "Features =" is kept, with "OK" removed and whitespace
                    // trimmed. An ERROR reply comes back as "ERROR", which fails the hex parse.
                    string featureMaskStr = IssueRadioCommandGetCleanResponse("**getfeaturemask**", false, "Features =");
                    int featureMask = 0;

                    // issue command to BurnApp to find out its run-time environment
                    if (!Int32.TryParse(featureMaskStr, System.Globalization.NumberStyles.AllowHexSpecifier, null, out featureMask))
                    {
                        if (!allowAnything)
                        {
                            Thread.Sleep(2500);
                            if (!Int32.TryParse(IssueRadioCommandGetCleanResponse("**getfeaturemask**", false, "Features ="), System.Globalization.NumberStyles.AllowHexSpecifier, null, out featureMask))
                            {
                                if (!allowAnything)
                                {
                                    feedbackPipe.Write("Unable to parse featrue mask.\r\n");
                                    feedbackPipe.Write("Code transfer will be performed at 19200 baud\r\n");
                                }
                            }
                        }
                    }
                    // ********************** INTEGRATION BREAK ***********************
                    // Determine type -- MCU, OTP, ECP, etc. -- key off first two letters of product id (pass this information in).
                    // Read the code dependencies on the header -- track down version.
                    if (!ignoreHeaderDeps && !allowAnything)
                    {
                        feedbackPipe.Write("*** Checking Header code dependencies ***\r\n\r\n");
                        if (!this.AllCodeDependenciesSatisfied())
                        {
                            BootToEcp();
                            portHandler.ClosePort();
                            if (ProgrammingDoneEvent != null)
                            {
                                ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(false));
                            }
                            return false;
                        }
                        else
                        {
                            feedbackPipe.Write("All dependencies satisfied.\r\n");
                        }
                    }

                    #region Baudrate Feature support check
                    // support the ability to go up to the fast baudrate for compressed code
                    if (((featureMask & 0x8) == 0x8) && portHandler.SendCommandRtnResponse("**SETBAUDRATE115200").Contains(CmdSuccessIndicator))
                    {
                        portHandler.SetSerialPortBaudRate(true);
                    }
                    #endregion

                    // ***************************************END INTEGRATION BREAK ********************************
                    csumResp = portHandler.SendCommandRtnResponse("**ReadyToBurn**");

                    // if we got something back, great.  if not, we haven't made it through the barrier of getting code which will burn in...
                    // after this point, all code between the radio and this machine must match in order to work.
                    if (!csumResp.Contains("GO"))
                    {
                        feedbackPipe.Write("Unexpected or no response from radio... Aborting.\r\n");
                        BootToEcp();
                        portHandler.ClosePort();
                        if (ProgrammingDoneEvent != null)
                        {
                            ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(false));
                        }
                        evtLogger.LoggerData.Result = "Not Completed";
                        evtLogger.WriteRPMDataToEventLog(EventLogEntryType.Information, Category.TEST_RESULTS_EVT_CAT, EventMessageIds.REQUEST_COMPLETE);
                        return false;
                    }

                    // BurnApp has a buffer that is large enough to take a full LoadApp record
                    UInt16 trashWord = 0x200;  // 1024 / 2 -- this is the Network transfer block size reserved (in words)
                    switch (mode)
                    {
                        case (CodeMode.CODE_MODE_MCU):
                            trashWord = 0x800;
                            break;
                        case (CodeMode.CODE_MODE_CAN_CH721):
                        case (CodeMode.CODE_MODE_CAN_RHHC):
                            trashWord = 0x600; //CAN
                            break;
                        default:
                            break;
                    }

                    // This is always true here, because this whole branch only runs when the mode
                    // is not BOOTAPP.
                    if (mode != CodeMode.CODE_MODE_BOOTAPP)
                    {
                        trashWord += (UInt16)mode; //BOOT
                    }
                    portHandler.WriteByte((byte)(trashWord & 0xFF), false);
                    portHandler.WriteByte((byte)(trashWord >> 8), false);

                    /* write the length */
                    // SZ_BYTE * 2 = size in words
                    long words = (codeHandler.GetCompressedCodeSize() + 1) / 2;

                    feedbackPipe.Write(String.Format("\r\nSending {0} bytes, {1} WORDS of data to the radio.\r\n",
                        codeHandler.GetCompressedCodeSize() + 1,
                        words));

                    // The word count goes out as four bytes, least significant first. For 501
                    // (0x1F5) the bytes are F5 01 00 00.
                    portHandler.WriteByte((byte)(words & 0xFF), false);
                    portHandler.WriteByte((byte)((words >> 8) & 0xFF), false);
                    portHandler.WriteByte((byte)((words >> 16) & 0xFF), false);
                    portHandler.WriteByte((byte)((words >> 24) & 0xFF), false);

                    // This gives the BurnApp two seconds to reject the header with ERR before the
                    // tag is written. The absence of ERR is treated as acceptance.
                    if (portHandler.WaitForKnownReturnString(CmdErrorIndicator2, 2, null))
                    {
                        feedbackPipe.Write("BurnApp returned ERR upon header send.  Aborting.\r\n");
                        // The changes are done to bring back radio/switcher to ECP/XGP after load codes 
                        // ceases due to some exceptions (like LOAD JIG/EID/FCCID..., )
                        BootToEcp();
                        portHandler.ClosePort();
                        if (ProgrammingDoneEvent != null)
                        {
                            ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(false));
                        }
                        evtLogger.LoggerData.Result = "Not Completed";
                        evtLogger.WriteRPMDataToEventLog(EventLogEntryType.Information, Category.TEST_RESULTS_EVT_CAT, EventMessageIds.REQUEST_COMPLETE);
                        return false;
                    }

                    /* write out the 8 bytes LCM and the two pad bytes */
                    /* Note that the LCM will simply be a string representation of the mode value */

                    /*
                    ** pad with two 0,0 after written the tag on Bring-up Code
                    */

                    string tagString = this.GetAppTagString(mode);

                    // Each tag character is written as a low byte followed by a zero byte, like
                    // 16-bit little-endian text. "ECP" goes out as 45 00 43 00 50 00, followed by
                    // the 00 00 terminator.
                    if (!string.IsNullOrEmpty(tagString))
                    {
                        foreach (char ch in tagString.ToCharArray())
                        {
                            portHandler.WriteByte((byte)ch, false);
                            portHandler.WriteByte(0, false);
                        }

                        //EOT and Padding
                        portHandler.WriteByte(0, false);
                        portHandler.WriteByte(0, false);
                        {
                            // For MCU, seven zero bytes follow the tag instead of a mode string.
                            if (mode == CodeMode.CODE_MODE_MCU)
                            {
                                for(int i=0; i < 7 ; i++)
                                {
                                    portHandler.WriteByte(0, false);
                                }                      
                            }
                            else
                            {
                                // The other modes send their numeric mode value as decimal digits,
                                // each followed by a zero byte, and then a 00 00 terminator.
                                var temp = (int)mode;
                                var modeStr = temp.ToString();

                                // Only OTP is forced to two digits. A single-digit value such as 5
                                // is sent as "05".
                                if (mode == CodeMode.CODE_MODE_OTP && modeStr.Length < 2)
                                {
                                    modeStr = modeStr.Replace(modeStr.ToString(), "0" + modeStr.ToString());
                                }

                                foreach (char ch in modeStr.ToCharArray())
                                {
                                    portHandler.WriteByte((byte)ch, false);
                                    portHandler.WriteByte(0, false);
                                }
                                portHandler.WriteByte(0, false);
                                portHandler.WriteByte(0, false);
                            }
                        }
                    }
                    // Reading here empties whatever the radio printed during the header, so the
                    // ClearToBurn exchange starts from a clean buffer.
                    string clearResp = portHandler.GetReceivedResponse();

                    // Radio doesn't ack the cleartoburn (|\n|**cleartoburn**--Ready|\n|) anymore because it has to clear up 
                    // the Load check fail flag stored at the starting address of flash memory.
                    clearResp = portHandler.SendCommandRtnResponse("\n**ClearToBurn**\n", false, true);

                    // The checksum is kept so that it can be compared with the radio's after the
                    // transfer completes.
                    csum = PrepareCompCodeWriteBigBuffer(out byte[] data);
                    // Whole packets of CodePacketSize (65535) bytes. A 150000-byte buffer gives 2
                    // packets (131070 bytes), and the 18930 remaining bytes go out after the loop
                    // as a residue.
                    int packets = data.Length / CodePacketSize;

                    feedbackPipe.Write(string.Format("Sending total {0} packets at {1} bytes each.\r\n", packets, CodePacketSize));

                    byte[] portion = new byte[CodePacketSize]; // Lesser Packet Size.
                    int pktNumber = 0;
                    long totalSent = 0;
                    double perComp = 0;

                    while (packets > pktNumber)
                    {
                        // Break the Buffer to transmit.
                        feedbackPipe.Write(string.Format("Writing packet {0} of {1}\r\n", pktNumber, packets));

                        // Packet n starts at byte offset n * 65535 in the swapped buffer. The same
                        // portion array is reused for every full packet.
                        System.Array.Copy(data, CodePacketSize * pktNumber, portion, 0, CodePacketSize);
                        pktNumber = pktNumber + 1;

                        portHandler.WriteBuffer(portion, false);
                        totalSent = totalSent + CodePacketSize;

                        if (statusFrm != null)
                        {
                            // Progress is counted in packets, not bytes. With 2 packets the bar
                            // shows 50 and then 100 before the residue is sent.
                            perComp = ((((double)pktNumber) / packets) * 100);
                            statusFrm.UpdateProgressBar((int)perComp);
                            System.Diagnostics.Debug.WriteLine("Write Percentage Completed :" + perComp);
                            
                        }
                        // A fixed 300 ms pause between packets paces the stream for the radio. No
                        // per-packet acknowledgement is read.
                        Thread.Sleep(300);
                    }

                    // Now Sends the residual value if any left.
                    int residue = data.Length % CodePacketSize;

                    int trailSize = (int)((ulong)(data.Length - totalSent));
                    if (residue != trailSize)
                    {
                        residue = (trailSize > residue) ? trailSize : residue;
                    }

                    portion = new byte[residue];
                    System.Array.Copy(data, totalSent, portion, 0, residue);
                    portHandler.WriteBuffer(portion, false);
                    totalSent = totalSent + residue;

                    feedbackPipe.Write(string.Format("Sent {0} bytes ({1} words) to radio.\r\n", totalSent, totalSent / 2));
                    // ************************BREAK INTEGRATION ***********************
                }else
                {
                    // BootApp images are written by the external Loadapp tool. The port is closed
                    // first so that the tool can open it.
                    portHandler.ClosePort();
                    feedbackPipe.Write("Handing over to LoadApp for uncompressed code load.\r\n");
                    bool luRtnCode = LoadUncompressedCode();
                    evtLogger.LoggerData.Result = "Not Completed";
                    if (luRtnCode)
                        evtLogger.LoggerData.Result = "Completed";

                    evtLogger.WriteRPMDataToEventLog(EventLogEntryType.Information, Category.TEST_RESULTS_EVT_CAT, EventMessageIds.REQUEST_COMPLETE);
                    return luRtnCode;
                }
                // Now waiting for the DN from the Processing kernel.
                feedbackPipe.Write("Waiting for DN (done) from Processing Kernel before finishing\r\n");
                if (portHandler.WaitForKnownReturnString("DN", 100, null) == false)
                {
                    feedbackPipe.Write("BurnApp failed to respond to download. Aborting.\r\n");
                    BootToEcp();
                    portHandler.ClosePort();
                    if (ProgrammingDoneEvent != null)
                    {
                        ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(false));
                    }
                    evtLogger.LoggerData.Result = "Not Completed";
                    evtLogger.WriteRPMDataToEventLog(EventLogEntryType.Information, Category.TEST_RESULTS_EVT_CAT, EventMessageIds.REQUEST_COMPLETE);
                    return false;
                }

                //go back to default baud for checksum
                csumResp = portHandler.SendCommandRtnResponse("**SETBAUDRATE19200\n");
                portHandler.SetSerialPortBaudRate(false);

                System.Threading.Thread.Sleep(150);
                // GOOD!  All code accounted for -- we're effectively done, unless the Checksums don't match up.
                feedbackPipe.Write("Verifying checksum...\r\n");
                // Give the flash write some time to settle down before asking for the checksum.
                System.Threading.Thread.Sleep(50);
                // The PC checksum is sent as a signed decimal integer appended to the command
                // text.
                csumResp = portHandler.SendCommandRtnResponse(string.Format("**CHECKchecksum{0}\n", csum), true, true);

                // here's our first error condition -- the Radio's check sum doesn't match up with what we calculated.
                if (csumResp.Contains(CmdErrorIndicator2))
                {
                    int fdxStart = csumResp.IndexOf("F:");
                    string telemResp = "<UNDETERMINED>";

                    if (fdxStart != -1)
                    {
                        telemResp = csumResp.Substring(fdxStart);
                        telemResp = telemResp.Substring(2, telemResp.IndexOf(")") - 2);
                    }
                    feedbackPipe.Write(String.Format("Checksum Validation failed -- PC: {0}, Radio: {1}\r\n", csum, telemResp));
                    BootToEcp();
                    portHandler.ClosePort();
                    if (this.ProgrammingDoneEvent != null)
                    {
                        this.ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(false));
                    }
                    evtLogger.LoggerData.Result = "Not Completed";
                    evtLogger.WriteRPMDataToEventLog(EventLogEntryType.Information, Category.TEST_RESULTS_EVT_CAT, EventMessageIds.REQUEST_COMPLETE);
                    return false;
                }
                // The checksum is accepted if the reply contains the PC value, or merely contains
                // "Checksum:". An ERR reply has already been rejected above.
                if (csumResp.Contains(csum.ToString()) == false && csumResp.Contains("Checksum:")==false)
                {
                    feedbackPipe.Write(String.Format("Unable to verify checksums -- calculated = {0}, radio returned {1} \r\n", csum, csumResp));
                    BootToEcp();
                    portHandler.ClosePort();
                    if (this.ProgrammingDoneEvent != null)
                    {
                        this.ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(false));
                    }
                    evtLogger.LoggerData.Result = "Not Completed";
                    evtLogger.WriteRPMDataToEventLog(EventLogEntryType.Information, Category.TEST_RESULTS_EVT_CAT, EventMessageIds.REQUEST_COMPLETE);
                    return false;
                }

                /*
                ** post load wait for loadapp to raw FW most ECP to restart
                */
                if (mode == CodeMode.CODE_MODE_ECP)
                {
                    Thread.Sleep(2000);
                }

                /*
                 * post load dependency save
                */
                csumResp = IssueRadioCommandGetCleanResponse("**showburnstatus**", false);
                feedbackPipe.Write(String.Format("Radio Burn Status = {0}\r\n", csumResp));

                // "NONE" and "IN PROG" are only reported, and loading continues. Only "FAILED"
                // aborts, after showing the radio's last error message.
                if (csumResp.Contains("NONE"))
                {
                    feedbackPipe.Write("BURNAPP burn process did not occur.\r\n");
                }
                else if (csumResp.Contains("IN PROG"))
                {
                    feedbackPipe.Write("BURNAPP burn process incomplete.\r\n");
                }
                else if (csumResp.Contains("FAILED"))
                {
                    feedbackPipe.Write("BURNAPP error occured during burn.\r\n");

                    csumResp = IssueRadioCommandGetCleanResponse("**SHOWLASTERRMSG**", true);
                    feedbackPipe.Write(csumResp);

                    BootToEcp();
                    portHandler.ClosePort();

                    if (this.ProgrammingDoneEvent != null)
                    {
                        this.ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(false));
                    }

                    evtLogger.LoggerData.Result = "Not Completed";
                    evtLogger.WriteRPMDataToEventLog(EventLogEntryType.Information, Category.TEST_RESULTS_EVT_CAT, EventMessageIds.REQUEST_COMPLETE);
                    return false;
                }

                // The mode info stored on the radio is the code file's time string and header code
                // version, joined by " -- ". ReadRadioCodeVersionNew later returns the part after
                // "--".
                string modeInfo = codeHandler.GetFileTimeStr() + " -- " + codeHandler.GetHeaderCodeVer();

                // The round trip through Enum.Parse yields the same number as (int)mode. That
                // number is both the SETMODEINFO slot and the ATZ target used below.
                int packetMode = (int)(CodeMode)Enum.Parse(typeof(CodeMode), mode.ToString());
                csumResp = portHandler.SendCommandRtnResponse(string.Format("**SETMODEINFO{0} {1}", packetMode, modeInfo));

                // A failure to set the mode info is not treated as an error; only success is
                // reported.
                if (csumResp.Contains(CmdSuccessIndicator))
                {
                    feedbackPipe.Write("Successfully set radio's Mode Info string.\r\n");
                }

                Thread.Sleep(200);

                // Unity Mobiles (product id 0201) finish in CompleteUnityMobileProgramming, which
                // does its own restart, logging and done event.
                if (IsUnityMobile(tempProductID)) //For Unity Mobiles
                {
                    return CompleteUnityMobileProgramming(waitForUpgrade, mode);
                }

                //For Most Conventional Radios
                #region RADIO RESTART

                // Restarting the radio to let it upgrade to its proper mode.
                feedbackPipe.Write("Rebooting radio to new mode for upgrade.\r\n");

                // Canopus, MCU and Mobile VRM controllers don't use the bootcode mgmt of the post load tables.
                if ((CodeMode.CODE_MODE_CAN_RHHC == mode) ||
                     (CodeMode.CODE_MODE_CAN_CH721 == mode) ||
                     (CodeMode.CODE_MODE_CAN_CH721 == mode) ||
                      (CodeMode.CODE_MODE_MCU == mode))
                {
                    // CAN and MCU images are restarted with a plain ATZ and a fixed 30 s sleep
                    // before the reply is awaited. The other modes are told which mode to restart
                    // into with ATZ followed by the mode number.
                    portHandler.SendCommandOneChar("ATZ");
                    System.Threading.Thread.Sleep(30000); // Initial reboot sleep time.

                    if (mode == CodeMode.CODE_MODE_CAN_RHHC || mode == CodeMode.CODE_MODE_CAN_CH721 || mode == CodeMode.CODE_MODE_CAN_CH721)
                    {
                        // A CAN restart counts as complete on either the CH address prompt or the
                        // XG25M BurnApp banner. If neither appears within 60 s, ATI4 is sent to
                        // make the radio report its processor again.
                        if (!portHandler.WaitForAnyOfKnownReturnString(CHResponse, XG25MResponse, 60))
                        {
                            portHandler.SendCommandOneChar(String.Format("ATI4"));
                            portHandler.WaitForKnownReturnString("Processor", 60, null);
                        }
                    }

                    if (CodeMode.CODE_MODE_MCU == mode)
                    {
                        // MCU allows up to 300 s for MCU communications to come back.
                        portHandler.WaitForKnownReturnString("MCU comms established", 300, null);
                    }
                }
                else
                {
                    portHandler.SendCommandOneChar(String.Format("ATZ{0}", packetMode));
                }
                // This preliminary feedback is already going out, let's only comment if we're going to "restart" or whatnot.
                switch (mode)
                {
                    // BURNAPP is special--wait only if watiForUpgrade is set.  Other modes will want the radio to restart without feedback.
                    case (CodeMode.CODE_MODE_BURNAPP):
                    case (CodeMode.CODE_MODE_CAN_RHHC):
                    case (CodeMode.CODE_MODE_CAN_CH721):
                    case (CodeMode.CODE_MODE_MCU):
                        break;

                    // In all cases, aside from the three above, the user might want to wait for the upgrade process to complete.
                    default:
                        // wait for "upgrade"
                        int upgradeWaitTimeSecs = 10;   // 10 seconds should be more than enough.
                        // The "Upgrade" banner is awaited for up to 10 s. Its result is not
                        // checked, and the wait only lets the radio reach that point.
                        portHandler.WaitForKnownReturnString("Upgrade", upgradeWaitTimeSecs, null);

                        // now, need to determine which mode we're to wait for as the result of the upgrade.
                        if (waitForUpgrade == true)
                        {
                            feedbackPipe.Write("Waiting for upgrade process to complete (this may take a while)...\r\n");

                            // After an ECP upgrade the radio announces "OMAP"; other modes
                            // announce "Processor". Each wait is up to 180 s.
                            string respToWaitFor = (mode == CodeMode.CODE_MODE_ECP) ? "OMAP" : "Processor";
                            upgradeWaitTimeSecs = 180;
                            if (portHandler.WaitForKnownReturnString(respToWaitFor, upgradeWaitTimeSecs, null) == true)
                            {
                                feedbackPipe.Write(CodeLoaderDll.Properties.Resources.SuccessString);
                            }
                            else
                            {
                                // wait again -- the ATZ restart may not have been noticed (got out-of-sync).
                                if (mode == CodeMode.CODE_MODE_ECP)
                                {
                                    portHandler.SendCommandOneChar(String.Format("I"));
                                }
                                else
                                {
                                    portHandler.SendCommandOneChar(String.Format("ATI4"));
                                }
                                if (portHandler.WaitForKnownReturnString(respToWaitFor, upgradeWaitTimeSecs, null) == true)
                                {
                                    feedbackPipe.Write(CodeLoaderDll.Properties.Resources.SuccessString);
                                }
                                else
                                {
                                    feedbackPipe.Write("Download completed - Unable to determine if upgrade succeeded\r\n");
                                }
                            }
                        }
                        else
                        {
                            feedbackPipe.Write("Upload completed... Radio will now update the code. No feedback is expected.\r\n");
                        }
                        break;
                }
                // The changes are done to bring back the Other Modes Except XGP
                if (mode == CodeMode.CODE_MODE_CAN_RHHC || mode == CodeMode.CODE_MODE_CAN_CH721 || mode == CodeMode.CODE_MODE_CAN_CH721 || CodeMode.CODE_MODE_MCU == mode)
                {
                    feedbackPipe.Write("Download completed.\r\n");
                }
                else if (mode == CodeMode.CODE_MODE_BURNAPP)
                {
                    // BurnApp gets a further plain ATZ and 16 s to boot before "Processor" is
                    // awaited. Either outcome still ends in success below.
                    portHandler.SendCommandOneChar("ATZ"); //
                    System.Threading.Thread.Sleep(16000);
                    if (portHandler.WaitForKnownReturnString("Processor", 30, null))
                    {
                        feedbackPipe.Write(CodeLoaderDll.Properties.Resources.SuccessString);
                    }
                    else
                    {
                        feedbackPipe.Write("Download completed.\r\n");
                    }
                }

                #endregion

                // Invoke the Done event.
                BootToEcp();
                portHandler.ClosePort();
                if (ProgrammingDoneEvent != null)
                {
                    ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(true));
                }
                // The event log records "Completed" only on this path, the Unity path and the
                // Loadapp path. Every abort after the BurnApp handshake writes "Not Completed".
                evtLogger.LoggerData.Result = "Completed";
                evtLogger.WriteRPMDataToEventLog(EventLogEntryType.Information, Category.TEST_RESULTS_EVT_CAT, EventMessageIds.REQUEST_COMPLETE);
                return true;

                #endregion
            }
            catch (Exception ex)
            {
                // Any exception ends the load with a false result and a "Not Completed" log entry.
                // The port is closed and the done event is raised with false.
                feedbackPipe.Write(String.Format("An exception occurred while attempting to load code to the radio. {0}", ex.Message));
                if (portHandler != null)
                {
                    portHandler.ClosePort();
                }
                if (ProgrammingDoneEvent != null)
                {
                    ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(false));
                }

                if (statusFrm != null)
                {
                    statusFrm.ToggleErrorView(true);
                }
                evtLogger.LoggerData.Result = "Not Completed";
                evtLogger.WriteRPMDataToEventLog(EventLogEntryType.Information, Category.TEST_RESULTS_EVT_CAT, EventMessageIds.REQUEST_COMPLETE);
                return false;
            }
        }

        /// <summary>
        /// Load un-compressed code or raw binary on the radio using loadapp.exe
        /// </summary>
        /// <returns></returns>
        private bool LoadUncompressedCode()
        {
            // This uses the Loadapp record-based format for saving code.
            // That'll theoretically work for everything.

            #region TEMP FOLDER CREATION
            byte[] loadAppExe = CodeLoaderDll.Properties.Resources.Loadapp;

            // The Loadapp tool is unpacked from the assembly's resources into a new temp folder,
            // beside a copy of loadapp.txt taken from the assembly's own directory.
            string newTmpFolder = CreateTempFolder();
            string loadAppTmp = Path.Combine(newTmpFolder, "Loadapp.exe");

            var loadAppFS = File.Create(loadAppTmp);
            loadAppFS.Write(loadAppExe, 0, loadAppExe.Length);
            loadAppFS.Close();
            loadAppFS.Dispose();

            string loadAppTxtTmp = Path.Combine(newTmpFolder, "Loadapp.txt");
            File.Copy(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "loadapp.txt"), loadAppTxtTmp, true);

            FileAttributes attributes = File.GetAttributes(loadAppTxtTmp);
            // The read-only flag is cleared on the copy so that File.Delete can remove it at the
            // end; File.Delete fails on read-only files.
            if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                //# The Read-Only modifier is set, so remove it.
                File.SetAttributes(loadAppTxtTmp, FileAttributes.Normal);
            }

            #endregion

            var fileArray = new String[] { loadAppTmp, loadAppTxtTmp };
            var permission = new FileIOPermission(PermissionState.Unrestricted);
            permission.AddPathList(FileIOPermissionAccess.AllAccess, fileArray);
            var info = new ProcessStartInfo(loadAppTmp);
            info.WindowStyle = ProcessWindowStyle.Hidden;
            // The port is passed as a bare number, with "COM" stripped, so COM7 is passed as 7.
            info.Arguments = "-is " + this.m_portName.Replace("COM", "") + " -program omap -bp -fb \"" + this.m_codePath + "\"";
            var loadApp = Process.Start(info);
            // The wait for the tool is limited to 45 s. An exit code of 0 means success, and any
            // other code is reported.
            if (!loadApp.WaitForExit(45000))
            {
                loadApp.Kill();
                loadApp.WaitForExit();
            }
            bool opStatus = false;
            int rtn = loadApp.ExitCode;
            if (rtn == 0)
            {
                opStatus = true;
                feedbackPipe.Write(CodeLoaderDll.Properties.Resources.SuccessString);
            }
            else
            {
                opStatus = false;
                feedbackPipe.Write(String.Format("Programming failed -- error code {0}", rtn));
            }

            loadApp.Close();
            File.Delete(loadAppTmp);
            File.Delete(loadAppTxtTmp);

            // BootToEcp closes the port, which the tool has already released.
            BootToEcp();
            // Invoke the Done event.
            if (ProgrammingDoneEvent != null)
            {
                ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(opStatus));
            }
            return opStatus;
        }


        protected bool ValidateEidFormat(string eid)
        {
            Regex eidPattern = new Regex("A4[0-9A-F]{10}");
            return eidPattern.IsMatch(eid.ToUpper());
        }

        /// <summary>
        /// Returns the four characters after the first "A4", or null with a message when there is
        /// none. At least four characters must follow "A4".
        /// </summary>
        protected string ExtractProductIdFromEid(string eid)
        {
            eid = eid.ToUpper();
            if (eid.Contains("A4") == false)
            {
                feedbackPipe.Write(String.Format("Improper EID format - {0}. Unable to extract Product Id\r\n", eid));
                return null;
            }

            int prodIdStart = eid.IndexOf("A4") + "A4".Length;

            return eid.Substring(prodIdStart, 4);
        }

        /// <summary>
        /// Retries happen only when sending throws: the port is closed, 1.5 s pass, and up to three
        /// attempts are made in all. A reply that lacks the expected markers returns false at once,
        /// without a retry.
        /// </summary>
        public bool InitRadioCommunications()
        {
            int noOfTry = 0;
            while (true)
            {
                bool isInitializationSucceded = false;
                try
                {
                    ++noOfTry;
                    // when we're in programming mode, these commands tell the radio to stay.
                    // MDLP intermittently requires a flush...
                    string bootResp = portHandler.SendCommandRtnResponse("+++");

                    // MDLP  = programming mode desired
                    // ERROR = no response recd
                    // Unknown = got a response right away.
                    // If these are in there, we're fine.
                    if (bootResp.Contains("MDLP") || bootResp.Contains(CmdErrorIndicator) || bootResp.Contains("Unknown") || bootResp.Contains("< App buffer initialized >"))
                    {
                        isInitializationSucceded = true;
                    }
                }
                catch (Exception)
                {
                    if (noOfTry < 3)
                    {
                        portHandler.ClosePort();
                        System.Threading.Thread.Sleep(1500);
                        continue;
                    }
                    else
                    {
                        // During a version read, failures go to the firmware version display
                        // event; otherwise they go to the feedback stream and the status form.
                        if (isVerClick)
                        {
                            // raise event, pass of the status form to event handler.
                            if (FirmVerDisplayUpdateEvent != null)
                            {
                                FirmVerDisplayUpdateEvent(this, new FirmVerDisplayUpdateEventArgs(string.Format("Unable to establish communications with the device on {0}. \r\n", m_portName), 0));
                            }

                        }
                        else
                        {
                            feedbackPipe.Write(string.Format("Unable to establish communications with the device on {0}. \r\n", m_portName));
                            if (statusFrm != null)
                            {
                                statusFrm.ToggleErrorView(true);
                            }
                        }
                        return false;
                    }
                }
                return isInitializationSucceded;
            }
        }

        private string IssueRadioCommandGetCleanResponse(string cmd, bool awaitFullResp)
        {
            return IssueRadioCommandGetCleanResponse(cmd, awaitFullResp, null);
        }

        /// <summary>
        /// Any reply containing ERROR collapses to "ERROR". With an indicator, the result is the
        /// text after its first occurrence, or empty if it is absent. Without one, the echoed
        /// command is removed. In both cases every "OK" is removed and the text is trimmed.
        /// </summary>
        private string IssueRadioCommandGetCleanResponse(string cmd, bool awaitFullResp, string indicator)
        {
            string rtn = string.Empty;

            rtn = portHandler.SendCommandRtnResponse(cmd, awaitFullResp);

            // did we get an error back?  If so and the indicator wasn't ERROR, return an ERROR...
            if (rtn.Contains(CmdErrorIndicator))
            {
                return CmdErrorIndicator;
            }

            // if we're searching for an indicator, that's what we're going to parse off of.  Otherwise, it's the command we know the response to.
            if (indicator != null && indicator != String.Empty)
            {
                // didn't find it -> just return error.
                if (rtn.IndexOf(indicator) < 0)
                {
                    return String.Empty;
                }

                rtn = rtn.Substring(rtn.IndexOf(indicator) + indicator.Length);
            }
            else
            {
                rtn = rtn.Replace(cmd, "");
            }
            rtn = rtn.Replace(CmdSuccessIndicator, "");
            return rtn.Trim();
        }

        // READ THE VERSION OF A PARTICULAR CODE TYPE (BOOTAPP, ECP, OTP....)
        // X YY.--
        // X YY.--
        //
        protected string ReadRadioCodeVersionNew(CodeMode mode)
        {
            if (!isVerClick)
            {
                feedbackPipe.Write(String.Format("Querying radio for {0} version...", this.GetHumanFriendlyModeString(mode)));
            }
            else
            {
                // raise event, pass of the status form to event handler.
                if (FirmVerDisplayUpdateEvent != null)
                {
                    FirmVerDisplayUpdateEvent(this, new FirmVerDisplayUpdateEventArgs(string.Format("Querying radio for {0} version...", this.GetHumanFriendlyModeString(mode)), 0));
                }
            }
            // The mode number is appended straight to the command, so mode 3 sends
            // **showmodeinfo3.
            StringBuilder verCommand = new StringBuilder("**showmodeinfo");
            verCommand.Append((int)mode);

            #region Sample showmodeinfo output
            //CH2 - 21 08--20/08/2013 11:39:41
            //CH3 - 21 08--20/08/2013 11:39:44
            //CH4 - --20/08/2013 11:39:47
            //CH21 - 21 02--21/08/2013 05:37:52
            //CH31 - 21 08--20/08/2013 11:39:59
            //BAPP - P001B02.1
            //ECP - 31.04A1
            //FFV8 - 21 08--20/08/2013 11:40:12
            //MAIN - 08V07C76
            //ODA - 1.04A22.06A22
            //R1KHC - R800H06Apk1
            //VRB - No Info Available
            //VRM - P001E02.1-2139958289
            //XP - R008E17
            #endregion

            InitRadioCommunications();

            string verInfo = null;
            try
            {
                // Run the command, display the appropriate strings...
                verInfo = IssueRadioCommandGetCleanResponse(verCommand.ToString(), true, ":");
            }
            catch (Exception ex)
            {
                if (!isVerClick)
                {
                    feedbackPipe.Write("Unable to retrieve version info from the device.\r\n");
                    feedbackPipe.Write(ex.Message);
                }
                else
                {
                    // raise event, pass of the status form to event handler.
                    if (FirmVerDisplayUpdateEvent != null)
                    {
                        FirmVerDisplayUpdateEvent(this, new FirmVerDisplayUpdateEventArgs(string.Format("Unable to retrieve version info from the device.\r\n" + ex.Message), 0));
                    }
                }

                if (!isVerClick)
                {
                    if (statusFrm != null)
                    {
                        statusFrm.ToggleErrorView(true);
                    }
                }
                return null;
            }

            // A reply without "--" counts as no version, and the caller then falls back to the
            // ati3 query.
            if (verInfo == null || verInfo.Contains("--") == false)
            {
                return null;
            }

            // returns everything after the "--", discounting any newlines.
            string rtnStr = verInfo.Substring(verInfo.IndexOf("--") + "--".Length);
            rtnStr = Regex.Replace(rtnStr, CmdSuccessIndicator, "");

            // Only the first line after "--" is kept.
            if (rtnStr.Contains("\r\n"))
            {
                rtnStr = rtnStr.Substring(0, rtnStr.IndexOf("\r\n"));
            }
            return rtnStr.Trim();
        }

        // READ THE VERSION OF A PARTICULAR CODE TYPE (BOOTAPP, ECP, OTP....)
        // IMPLEMENTATION VIA WHAT BURNAPP CALLS -- THIS IS LIKELY NOT THE ENTRY POINT WITH NEWER VERISONS OF BURNAPP..

        // Call this method with caution! A specific command is sent to specific mode, radio looks in the EEprom 
        // TABLE with that mode information and returns the corrs data. At times, this data can be empty..returns ERROr... 
        // Works in conjunction with the LOAD FUNCTIONS.... Radio, really needs to be in specfic mode to get the data from the PostLoad table!
        private string ReadRadioCodeVersion(CodeMode mode)
        {
            // The ati3 reply is cut at the name of the mode's entry, such as "BAPP" or "ECP". For
            // NONE the name is empty, so the whole cleaned reply is returned unparsed.
            if (!isVerClick)
            {
                feedbackPipe.Write(String.Format("Querying radio for {0} version...", this.GetHumanFriendlyModeString(mode)));
            }
            else
            {
                // raise event, pass of the status form to event handler.
                if (FirmVerDisplayUpdateEvent != null)
                {
                    FirmVerDisplayUpdateEvent(this, new FirmVerDisplayUpdateEventArgs(string.Format("Querying radio for {0} version...", this.GetHumanFriendlyModeString(mode)), 0));
                }
            }
            InitRadioCommunications();
            string verCommand = string.Empty;
            switch (mode)
            {
                case (CodeMode.CODE_MODE_BURNAPP):
                    verCommand = "BAPP";
                    break;
                case (CodeMode.CODE_MODE_MCU):
                    verCommand = "MCU";
                    break;
                case (CodeMode.CODE_MODE_CAN_CH721):		//* no implementation * ver? */
                    verCommand = "Main App";
                    break;
                case (CodeMode.CODE_MODE_CAN_RHHC):		//* no implementation * ver? */
                    verCommand = "RHHC";
                    break;
                case (CodeMode.CODE_MODE_OTP):
                    verCommand = "OTP";
                    break;
                case (CodeMode.CODE_MODE_ECP):
                    verCommand = "ECP";
                    break;
                case (CodeMode.CODE_MODE_VRB):		//* no implementation * ver? */
                    verCommand = "VRB";
                    break;
                case (CodeMode.CODE_MODE_BOOTAPP): //Used to get specific mode for Bootapp.
                    verCommand = "BOOTAPP";
                    break;
                case (CodeMode.CODE_MODE_NONE): //Used to get the bapp info from ECP mode.
                    break;
            }

            string verInfo = null;
            try
            {
                // Run the command, display the appropriate strings...
                verInfo = IssueRadioCommandGetCleanResponse("ati3", true, verCommand);
            }
            catch (Exception ex)
            {
                if (!isVerClick)
                {
                    feedbackPipe.Write("Unable to retrieve version info from the device.\r\n");
                    feedbackPipe.Write(ex.Message);
                    if (statusFrm != null)
                    {
                        statusFrm.ToggleErrorView(true);
                    }
                }
                else
                {
                    // raise event, pass of the status form to event handler.
                    if (FirmVerDisplayUpdateEvent != null)
                    {
                        FirmVerDisplayUpdateEvent(this, new FirmVerDisplayUpdateEventArgs(string.Format("Unable to retrieve version info from the device.\r\n" + ex.Message), 0));
                    }
                }
                return null;
            }
            // get the version numbers up to the first space.
            string rtnStr = verInfo;
            if (mode != CodeMode.CODE_MODE_NONE)
            {
                Regex rx;
                Match m;

                // BootApp versions may omit the minor digits, so their pattern makes the letter or
                // dot and the following digit optional. If nothing matches, the raw text is
                // returned.
                if (mode == CodeMode.CODE_MODE_BOOTAPP)
                {
                    rx = new Regex("[P|R]?[0-9]+[A-Z|.]?[0-9]?");
                    m = rx.Match(verInfo);
                }
                else
                {
                    rx = new Regex("[P|R]?[0-9]+[A-Z|.][0-9]+");
                    m = rx.Match(verInfo);
                }

                if (m.Success == true)
                {
                    rtnStr = m.Value;
                }
            }
            return rtnStr;
        }

        private void BootToEcp()
        {
            BootToNewMode(CodeMode.CODE_MODE_ECP);
        }

        /// <summary>
        /// Null or empty input gives 0, which callers treat as unreadable. In the legacy dotted
        /// form, the digits before the first dot are the major, after one leading P or R is
        /// dropped: "31.04A1" gives 31.
        /// </summary>
        private int ParseVerMajor(string verStr, CodeMode mode)
        {
            if (string.IsNullOrEmpty(verStr))
            {
                return 0;
            }

            string FWRegex = @"[P|R][0-9]+[A-Z][0-9]+";
            if (System.Text.RegularExpressions.Regex.IsMatch(verStr, FWRegex))
            {
                //FW Format
                //NG=P001D03A-269595983029/01/2013 15:29:03
                //SHECP=P001D03A7.3.0.17

                string majorStr = verStr.Substring(1, 2);
                int rtn = 0;
                Int32.TryParse(majorStr, out rtn);
                return rtn;
            }
            else //Burnapp, backward compatebility.
            {
                if (!verStr.Contains("."))
                {
                    feedbackPipe.Write(String.Format("Unable to parse Major code version for mode {0} -- {1}.\r\n", mode, verStr));
                    return 0;
                }
                int majId = verStr.IndexOf(".");
                string majorStr = verStr.Substring(0, majId);

                if (majorStr.StartsWith("P") || majorStr.StartsWith("R"))
                {
                    majorStr = majorStr.Substring(1);
                }

                int rtn = 0;
                Int32.TryParse(majorStr, out rtn);
                return rtn;
            }
        }

        /// <summary>
        /// In the legacy dotted form, the minor is the text after the first dot, parsed as an
        /// integer. "31.04" gives 4, while "31.04A1" fails to parse and gives 0. In the newer form,
        /// the minor is the last two characters.
        /// </summary>
        private int ParseVerMinor(string verStr, CodeMode mode)
        {
            string FWRegex = @"[P|R][0-9]+[A-Z][0-9]+";
            if (System.Text.RegularExpressions.Regex.IsMatch(verStr, FWRegex))
            {
                string minorStr = verStr.Substring(verStr.Length - 2);
                int rtn = 0;
                Int32.TryParse(minorStr, out rtn);
                return rtn;
            }
            else //legacy ver
            {
                if (!verStr.Contains("."))
                {
                    feedbackPipe.Write(String.Format("Unable to parse Minor code version for mode {0} -- {1}.\r\n", mode, verStr));
                    return 0;
                }
                int minId = verStr.IndexOf(".");
                string minorStr = verStr.Substring(minId + 1);

                int rtn = 0;
                Int32.TryParse(minorStr, out rtn);
                return rtn;
            }
        }

        /// <summary>
        /// In the newer form, the revision is the fourth character. Any dotted legacy version is
        /// treated as revision 'A'.
        /// </summary>
        private char ParseVerRevision(string verStr, CodeMode mode)
        {
            string FWRegex = "[P|R][0-9]+[A-Z][0-9]+";
            if (System.Text.RegularExpressions.Regex.IsMatch(verStr, FWRegex))
            {
                string revStr = verStr.Substring(3, 1);
                return revStr.ToCharArray()[0];
            }
            else //legacy
            {
                if (!verStr.Contains("."))
                {
                    feedbackPipe.Write(String.Format("Unable to parse revision for mode {0} -- {1}.\r\n", mode, verStr));
                    return '?';
                }

                return 'A';
            }
        }

        // Extracted the code and modified the order slightly to CodeLoader and implement the
        // COde as mentioned.. Get information from all radios and check in a controlled order ....
        private bool AllCodeDependenciesSatisfied()
        {
            // take care of the human-friendly messaging...
            if (codeHandler.GetNumHeaderDependencies() == 0)
            {
                return true;
            }

            // if all checks pass -- it's all good.
            foreach (detailedDepInfo depInfo in codeHandler.GetHeaderDependencyInfo())
            {
                CodeMode checkMode = (CodeMode)depInfo.type;
                feedbackPipe.Write(GetHumanFriendlyModeString(checkMode) + " ");

                // issue a version check.
                string verOutput = ReadRadioCodeVersionNew(checkMode);


                // BootApp is always read through ati3, because showmodeinfo does not serve it.
                if (string.IsNullOrEmpty(verOutput) || checkMode == CodeMode.CODE_MODE_BOOTAPP)
                {
                    verOutput = ReadRadioCodeVersion(checkMode);
                }

                if (string.IsNullOrEmpty(verOutput))
                {
                    feedbackPipe.Write(String.Format("Unable to read radio code verison for mode {0}.  Dependency check failed.\r\n", checkMode));
                    return false;
                }

                bool rtnCheck = true;
                int verMajor = ParseVerMajor(verOutput, checkMode);
                // A BootApp reply may be a bare number, or a number on a line of its own. The
                // first line that parses as an integer is used as the major.
                if ((verMajor == 0) && (checkMode == CodeMode.CODE_MODE_BOOTAPP))
                {
                    // possible that the BootApp code doesn't print out our ** just _**.
                    if (Int32.TryParse(verOutput, out verMajor) == false)
                    {
                        string[] sep = { "\r", "\n", "\r\n" };
                        string[] itms = verOutput.Split(sep, 10, StringSplitOptions.RemoveEmptyEntries);

                        foreach (String itm in itms)
                        {
                            if (Int32.TryParse(itm, out verMajor) == true)
                            {
                                break;
                            }
                        }
                    }
                }
                // A lower major fails. An equal major goes on to the minor, except for BootApp,
                // which is compared on the major alone. A higher major passes without further
                // checks.
                if (verMajor < depInfo.maj)
                {
                    rtnCheck = false;
                }
                else if (verMajor == depInfo.maj && checkMode != CodeMode.CODE_MODE_BOOTAPP)
                {
                    int verMinor = ParseVerMinor(verOutput, checkMode);
                    if (verMinor < depInfo.min)
                    {
                        rtnCheck = false;
                    }

                    // if we're a release ch2 or ch3 (version doesn't reflect this), make sure they need a release.
                    if (rtnCheck)
                    {
                        // At equal minor, a version starting with P fails a dependency that
                        // requires a release build.
                        if ((verMinor == depInfo.min))
                        {
                            if (verOutput.StartsWith("P") && (depInfo.rel == true))
                            {
                                rtnCheck = false;
                            }
                        }
                    }

                    // did the results match up with a particular version?  -- don't worry about releases for modes that don't use it.
                    if ((rtnCheck == true && verMajor != 8 && verMinor != 9))
                    {
                        char verRev = ParseVerRevision(verOutput, checkMode);
                        if (!Char.IsLetter(verRev))
                        {
                            rtnCheck = false;
                        }
                        else
                        {
                            rtnCheck = (verRev >= depInfo.rev);
                        }
                    }
                }
                if (!rtnCheck)
                {
                    feedbackPipe.Write(" -- FAILED!\r\n");
                    feedbackPipe.Write(String.Format("Dependency check failed for mode {0}.  Version {1} required, radio contains {2}.\r\n", checkMode, depInfo.ToString(), verOutput));
                    if (statusFrm != null)
                    {
                        statusFrm.ToggleErrorView(true);
                    }
                    return false;
                }
                else
                {
                    feedbackPipe.Write(" -- PASSED!\r\n");
                }
            }
            return true;
        }

        /// <summary>
        /// Returns an empty string for NONE and for any mode not listed.
        /// </summary>
        public string GetHumanFriendlyModeString(CodeMode mode)
        {
            string rtnStr = string.Empty;
            switch (mode)
            {
                case (CodeMode.CODE_MODE_BURNAPP):
                    rtnStr = "BurnApp";
                    break;
                case (CodeMode.CODE_MODE_MCU):
                    rtnStr = "MCU";
                    break;
                case (CodeMode.CODE_MODE_CAN_CH721):
                    rtnStr = "CH721/CH25 Main App";
                    break;
                case (CodeMode.CODE_MODE_CAN_RHHC):
                    rtnStr = "RHHC";
                    break;
                case (CodeMode.CODE_MODE_OTP):
                    rtnStr = "OTP/VRM";
                    break;
                case (CodeMode.CODE_MODE_ECP):
                    rtnStr = "ECP/XGP";
                    break;
                case (CodeMode.CODE_MODE_VRB):
                    rtnStr = "VRB";
                    break;
                case (CodeMode.CODE_MODE_BOOTAPP):
                    rtnStr = "BOOTAPP";
                    break;
                case (CodeMode.CODE_MODE_NONE):
                    break;
            }
            return rtnStr;
        }

        /// <summary>
        /// BootApp and NONE have no tag, so no tag bytes or mode string are written for them.
        /// </summary>
        public string GetAppTagString(CodeMode mode)
        {
            string rtnStr = string.Empty;
            switch (mode)
            {
                case CodeMode.CODE_MODE_BURNAPP:
                    rtnStr = "BAPP";
                    break;
                case CodeMode.CODE_MODE_MCU:
                    rtnStr = "mcu";
                    break;
                case CodeMode.CODE_MODE_CAN_CH721:
                case CodeMode.CODE_MODE_CAN_RHHC:
                    rtnStr = "CANCH8"; //FRU  handled by BootApp 
                    break;
                case CodeMode.CODE_MODE_OTP:
                    rtnStr = "OTP";
                    break;
                case CodeMode.CODE_MODE_ECP:
                    rtnStr = "ECP";
                    break;
                case CodeMode.CODE_MODE_VRB:
                    rtnStr = "VRB";
                    break;
                case (CodeMode.CODE_MODE_BOOTAPP):
                    rtnStr = String.Empty;
                    break;
                case CodeMode.CODE_MODE_NONE:
                    break;
            }
            return rtnStr;
        }

        /// <summary>
        /// Method to prepare the Firmware (ByteByte Swapping) for the Transfer!
        /// </summary>
        /// <param name="swapped"></param>
        /// <returns></returns>
        public int PrepareCompCodeWriteBigBuffer(out byte[] swapped)
        {
            // ushort buffer[1024] --had to read this as 1024 USHORTs
            long swapCount = codeHandler.GetCompressedCodeSize();
            bool origOdd = false;
            // The transfer works in 16-bit words, so an odd-length image is padded to even. A
            // 5-byte image becomes 6 bytes, and its last byte is filled with 0xCD before swapping;
            // the pad byte is part of the checksum.
            if ((swapCount % 2) != 0)
            {
                swapCount++;
                origOdd = true;
            }

            byte[] raw = new byte[swapCount];

            // Copies only the real image bytes. On an odd image the final slot is left for the pad
            // byte.
            Array.Copy(codeHandler.ReadCompressedCode(), raw, origOdd ? (int)swapCount - 1 : (int)swapCount);

            if (origOdd)
            {
                raw[swapCount - 1] = 0xCD;
            }

            // Prepare a swapped buffer for the transfer!
            swapped = new byte[swapCount];
            int check = 0;
            uint compCheck = 0;

            ushort tmp = 0;

            // Every pair of image bytes is read as a big-endian 16-bit word and added to the
            // checksum, then written out with its bytes swapped. For example, bytes 0x12, 0x34
            // give the word 0x1234, which adds 4660 to the checksum and is sent as 0x34, 0x12. The
            // sum is a signed int. It is the value later sent in **CHECKchecksum, so the radio's
            // own sum over the received words must match it.
            for (int i = 0; i < (swapCount - 1); i = i + 2)
            {
                byte a = raw[i];
                byte b = raw[i + 1];

                // make a ushort out of the datums
                tmp = (ushort)((ushort)((a << 8) & 0xFF00) | (b & 0xFF));
                check = check + tmp;
                compCheck = compCheck + tmp;
                swapped[i] = b;
                swapped[i + 1] = a;
            }

            return check;
        }

        private bool IsUnityMobile(string prodId)
        {
            // The product ID comparison ignores case, so "0201" is the only ID that counts as a
            // Unity Mobile.
            return (String.Compare(prodId, "0201", true) == 0);
        }

        /// <summary>
        /// After the restart, this path always returns the radio to ECP, closes the port, raises
        /// the done event with true and logs "Completed".
        /// </summary>
        private bool CompleteUnityMobileProgramming(bool waitForUpgrade, CodeMode mode)
        {
            // Restarting the radio to let it upgrade to its proper mode.
            feedbackPipe.Write("Rebooting Unity radio to new mode for upgrade.\r\n");

            int packetMode = (int)(CodeMode)Enum.Parse(typeof(CodeMode), mode.ToString());

            // Canopus, MCU and Mobile VRM controllers don't use the bootcode mgmt of the post load tables.
            if ((mode == CodeMode.CODE_MODE_CAN_RHHC) ||
                 (mode == CodeMode.CODE_MODE_CAN_CH721) ||
                 (mode == CodeMode.CODE_MODE_CAN_CH721) ||
                  (mode == CodeMode.CODE_MODE_MCU))
            {
                portHandler.SendCommandOneChar("ATZ");
            }
            else
            {
                portHandler.SendCommandOneChar(String.Format("ATZ{0}", packetMode));
            }

            // Unity Mobiles take longer to reset.
            Thread.Sleep(16000); // VRM takes a bit longer to process -- will init w/old code the VRM prog mode islays in the alternate banks.
            if (mode != CodeMode.CODE_MODE_ECP)
            {
                // now, need to determine which mode we're to wait for as the result of the upgrade.
                if (waitForUpgrade == true)
                {
                    feedbackPipe.Write("Waiting for upgrade process to complete (this may take a while)...\r\n");

                    /* Mobile ECP/XG's and Canopus controllers don't use the post-load code... XGA? unity?. */
                    // The changes are done to bring back the Other Modes Except XGP
                    if ((mode == CodeMode.CODE_MODE_CAN_RHHC) || (mode == CodeMode.CODE_MODE_CAN_CH721) || (mode == CodeMode.CODE_MODE_CAN_CH721))
                    {
                        if (!portHandler.WaitForAnyOfKnownReturnString(CHResponse, XG25MResponse, 60))
                        {
                            portHandler.SendCommandOneChar(String.Format("ATI4"));
                            portHandler.WaitForKnownReturnString("Processor", 60, null);
                        }
                        feedbackPipe.Write("Download completed.\r\n");
                    }
                    else
                    {
                        // for now -- wait for HDT -- (testing mostly) the upgrade takes time past Upgrade and a new rev might be sent for later mods.)
                        string upgradeString = "HDT";
                        // For modes other than ECP and CAN, completion is taken as "HDT" within
                        // 400 s. A timeout is reported as unknown, not as a failure.
                        int upgradTimeOutMax = 400;
                        if (portHandler.WaitForKnownReturnString(upgradeString, upgradTimeOutMax, null))
                        {
                            feedbackPipe.Write(CodeLoaderDll.Properties.Resources.SuccessString);
                        }
                        else
                        {
                            feedbackPipe.Write("Download completed - Unable to determine if upgrade succeeded\r\n");
                        }
                    }
                }
                else
                {
                    feedbackPipe.Write("Upload completed... Radio will now update the code. No feedback is expected.\r\n");
                }
            }
            else
            {
                // ECP gets a second plain ATZ and another 16 s, then up to 30 for "Processor".
                // Either outcome ends in success.
                portHandler.SendCommandOneChar("ATZ");
                System.Threading.Thread.Sleep(16000);

                if (portHandler.WaitForKnownReturnString("Processor", 30, null))
                {
                    feedbackPipe.Write(CodeLoaderDll.Properties.Resources.SuccessString);
                }
                else
                {
                    feedbackPipe.Write("Download completed.\r\n");
                }

            }
            BootToEcp();

            // Invoke the Done event.
            portHandler.ClosePort();
            if (ProgrammingDoneEvent != null)
            {
                ProgrammingDoneEvent(this, new ProgrammingDoneEventArgs(true));
            }
            evtLogger.LoggerData.Result = "Completed";
            evtLogger.WriteRPMDataToEventLog(EventLogEntryType.Information, Category.TEST_RESULTS_EVT_CAT, EventMessageIds.REQUEST_COMPLETE);
            return true;
        }

        // This can be used to boot to any other app besides ECP.
        public bool BootToNewMode(CodeMode mode)
        {
            string atzModeCmd = null;
            switch (mode)
            {
                case CodeMode.CODE_MODE_BURNAPP:
                    atzModeCmd = "ATZ-1";
                    break;
                case CodeMode.CODE_MODE_ECP:
                    atzModeCmd = "ATZ15";
                    break;
                case CodeMode.CODE_MODE_OTP:
                    atzModeCmd = "ATZ9";
                    break;
                default:
                    return false;
            }
            portHandler.SendCommandOneChar(atzModeCmd);
            portHandler.ClosePort();
            return true;
        }

        public string[] QueryRadioForAllVerInfo()
        {
            List<string> cdVerList = new List<string>();

            AacClientComponent aacClientComponent = AacClientComponent.Instance;
            // Without an available license, nothing is queried and nothing is logged; an empty
            // array is returned.
            if (!aacClientComponent.IsLicensesAvailable())
            {
                return cdVerList.ToArray();
            }

            // 1 -- LETS HIT UP BURNAPP FIRST FOR EASY VERSION INFO
            CodeMode cdMode = CodeMode.CODE_MODE_BURNAPP;
            if (BootToNewMode(cdMode))
            {
                // This gives the radio time to print its BurnApp banner after the restart.
                System.Threading.Thread.Sleep(500); // give the radio some time to print out its bootapp
                string cdVer = ReadRadioCodeVersionNew(cdMode);
                if (String.IsNullOrEmpty(cdVer))
                {
                    cdVer = ReadRadioCodeVersion(cdMode);
                }
                cdVerList.Add(String.Format("{0} : {1}\n", GetHumanFriendlyModeString(cdMode), cdVer));
                if (statusFrm != null)
                {
                    statusFrm.UpdateProgressBar(25);
                }
                string bootAppVer = ReadRadioCodeVersion(CodeMode.CODE_MODE_BOOTAPP);
                cdVerList.Add(String.Format("{0} : {1}\n", GetHumanFriendlyModeString(CodeMode.CODE_MODE_BOOTAPP), bootAppVer));

            }
            if (statusFrm != null)
            {
                statusFrm.UpdateProgressBar(50);
            }
            // 2 -- ECP -- WORKS IN ECP WITHOUT PROGRAMMING MODE
            string ecpVer = ReadRadioCodeVersionNew(CodeMode.CODE_MODE_ECP);
            Thread.Sleep(500);
            string otpVer = ReadRadioCodeVersionNew(CodeMode.CODE_MODE_OTP);

            // ECP and OTP are first queried through showmodeinfo. Only if that gives nothing is
            // the radio restarted into the mode and read through ati3 after 1.5 s.
            if (String.IsNullOrEmpty(ecpVer))
            {
                cdMode = CodeMode.CODE_MODE_ECP;
                if (BootToNewMode(cdMode))
                {
                    System.Threading.Thread.Sleep(1500);
                    ecpVer = this.ReadRadioCodeVersion(cdMode);
                }
            }

            // WORKS IN MAIN MCU
            if (statusFrm != null)
            {
                statusFrm.UpdateProgressBar(75);
            }
            if (String.IsNullOrEmpty(ecpVer) == false)
            {
                cdVerList.Add(String.Format("{0} : {1}\n", GetHumanFriendlyModeString(CodeMode.CODE_MODE_ECP), ecpVer));
            }

            // 2 -- OTPVRM -- NEED TO GO TO VERSION.
            if (String.IsNullOrEmpty(otpVer))
            {
                cdMode = CodeMode.CODE_MODE_OTP;
                if (BootToNewMode(cdMode))
                {
                    System.Threading.Thread.Sleep(1500);
                    otpVer = this.ReadRadioCodeVersion(cdMode);
                }
            }
            // The ESN is at most 12 characters. A shorter reply is kept whole.
            m_esn = IssueRadioCommandGetCleanResponse("ati0", true);
            if (!String.IsNullOrEmpty(m_esn))
            {
                if (m_esn.Length >= 12)
                    m_esn = m_esn.Substring(0, 12);
                else
                    m_esn = m_esn.Substring(0, m_esn.Length);
            }

            if (statusFrm != null)
            {
                statusFrm.UpdateProgressBar(100);
            }
            if (String.IsNullOrEmpty(otpVer) == false)
            {
                cdVerList.Add(String.Format("{0} : {1}\n", GetHumanFriendlyModeString(CodeMode.CODE_MODE_OTP), otpVer));
            }

            // THEN, HEAL UP AND GO BACK WHERE YOU CAME FROM.
            BootToEcp();
            // The version read is logged after the radio has been sent back to ECP.
            LogReadVersionInfo(aacClientComponent);
            return cdVerList.ToArray();
        }

        public void QueryRadioForAllFirmwareVer(bool isMobile)
        {
            // raise event to  form to let it know that we begun.
            List<string> cdVerList = new List<string>();
            if (VerReadingBegunEvent != null)
            {
                VerReadingBegunEvent(this, new VerReadingBegunEventArgs(this.PortName));
            }

            if (FirmVerDisplayUpdateEvent != null)
            {
                FirmVerDisplayUpdateEvent(this, new FirmVerDisplayUpdateEventArgs(string.Format("Initializing the communication..."), 0));
            }

            // 1 -- LETS HIT UP BURNAPP FIRST FOR EASY VERSION INFO
            ExitFromProgrammingMode();

            //******************BAPP************************

            CodeMode cdMode = CodeMode.CODE_MODE_BURNAPP;
            if (BootToNewMode(cdMode))
            {
                // Each failed read gets one retry after a further 2.5 s. A version that still
                // cannot be read is shown as "Not Applicable".
                System.Threading.Thread.Sleep(5000); // give the radio some time to print out its bootapp
                string bappVer = ReadRadioCodeVersionNew(cdMode);

                if (String.IsNullOrEmpty(bappVer))
                {
                    System.Threading.Thread.Sleep(2500); // give the radio some time to print out its bootapp
                    bappVer = ReadRadioCodeVersion(cdMode);
                }

                if (String.IsNullOrEmpty(bappVer))
                {
                    bappVer = "Not Applicable";
                }
                cdVerList.Add(String.Format("{0,-25} : {1}\r\n", GetHumanFriendlyModeString(cdMode), bappVer));
                if (FirmVerDisplayUpdateEvent != null)
                {
                    // The numbers passed with these events are the progress percentages for the
                    // display: 12, 25, 37 and so on up to 100. A null text updates only the
                    // progress.
                    FirmVerDisplayUpdateEvent(this, new FirmVerDisplayUpdateEventArgs(string.Format("{0} : {1}\n", GetHumanFriendlyModeString(cdMode), bappVer), 12));
                }

                string bootAppVer = ReadRadioCodeVersion(CodeMode.CODE_MODE_BOOTAPP);

                if (String.IsNullOrEmpty(bootAppVer))
                {
                    System.Threading.Thread.Sleep(2500);
                    bootAppVer = ReadRadioCodeVersion(CodeMode.CODE_MODE_BOOTAPP);
                }

                if (String.IsNullOrEmpty(bootAppVer))
                {
                    bootAppVer = "Not Applicable";
                }
                cdVerList.Add(String.Format("{0,-22} : {1}\r\n", GetHumanFriendlyModeString(CodeMode.CODE_MODE_BOOTAPP), bootAppVer));
            }
            if (FirmVerDisplayUpdateEvent != null)
            {
                FirmVerDisplayUpdateEvent(this, new FirmVerDisplayUpdateEventArgs(null, 25));
            }
            // 2 -- ECP -- WORKS IN ECP WITHOUT PROGRAMMING MODE
            string ecpVer = ReadRadioCodeVersionNew(CodeMode.CODE_MODE_ECP);

            if (String.IsNullOrEmpty(ecpVer))
            {
                cdMode = CodeMode.CODE_MODE_ECP;
                if (BootToNewMode(cdMode))
                {
                    System.Threading.Thread.Sleep(1500);
                    ecpVer = this.ReadRadioCodeVersion(cdMode);
                }
                if (String.IsNullOrEmpty(ecpVer))
                {
                    ecpVer = "Not Applicable";
                }
            }

            System.Threading.Thread.Sleep(500);
            string otpVer = ReadRadioCodeVersionNew(CodeMode.CODE_MODE_OTP);

            if (FirmVerDisplayUpdateEvent != null)
            {
                FirmVerDisplayUpdateEvent(this, new FirmVerDisplayUpdateEventArgs(null, 37));
            }
            // WORKS IN MAIN MCU
            if (String.IsNullOrEmpty(ecpVer) == false)
            {
                cdVerList.Add(String.Format("{0,-28} : {1}\r\n", GetHumanFriendlyModeString(CodeMode.CODE_MODE_ECP), ecpVer));
            }

            // 2 -- OTPVRM -- NEED TO GO TO VERSION.
            if (String.IsNullOrEmpty(otpVer))
            {
                cdMode = CodeMode.CODE_MODE_OTP;
                if (BootToNewMode(cdMode))
                {
                    System.Threading.Thread.Sleep(1500);
                    otpVer = this.ReadRadioCodeVersion(cdMode);
                    if (String.IsNullOrEmpty(otpVer))
                    {
                        // The OTP read gets one extra try after 10 s, because swapping programming
                        // modes can take that long.
                        System.Threading.Thread.Sleep(10000); // Give the radio sufficient time for programming mode load swap.

                        otpVer = this.ReadRadioCodeVersion(cdMode);
                    }
                }

                if (String.IsNullOrEmpty(otpVer))
                {
                    otpVer = "Not Applicable";
                }
            }

            if (FirmVerDisplayUpdateEvent != null)
            {
                FirmVerDisplayUpdateEvent(this, new FirmVerDisplayUpdateEventArgs(null, 50));
            }
            if (String.IsNullOrEmpty(otpVer) == false)
            {
                cdVerList.Add(String.Format("{0,-22} : {1}\r\n", GetHumanFriendlyModeString(CodeMode.CODE_MODE_OTP), otpVer));
            }

            BootToEcp();
            // The ati3 query for the load module list runs 2 s after the return to ECP.
            Thread.Sleep(2000);

            string lmVer = this.ReadRadioCodeVersion(CodeMode.CODE_MODE_NONE);

            // Wait For Radio to be in Proper State!
            int tryTimes = 0;
            // This retries up to six more times, 2 s apart (12 s at most), until the reply lists a
            // "Load Module".
            while ((String.IsNullOrEmpty(lmVer) || !lmVer.Contains("Load Module")) && (tryTimes < 6))
            {
                System.Threading.Thread.Sleep(2000);
                lmVer = this.ReadRadioCodeVersion(CodeMode.CODE_MODE_NONE);
                tryTimes++;
            }

            // Ver info for AES DES Load Module
            if (lmVer != null)
            {
                // A module that is missing from the list comes back as "None" and is shown as
                // such. Only an empty result becomes "Not Applicable".
                string aesLmVer = extractVersionfor(lmVer, "AES Load Module");
                aesLmVer = aesLmVer.Trim();
                if (String.IsNullOrEmpty(aesLmVer))
                {
                    aesLmVer = "Not Applicable";
                }
                if (String.IsNullOrEmpty(aesLmVer) == false)
                {
                    cdVerList.Add(String.Format("{0,-18} : {1}\r\n", "AES Load Module", aesLmVer));
                }

                string desLmVer = extractVersionfor(lmVer, "DES Load Module");
                desLmVer = desLmVer.Trim();
                if (String.IsNullOrEmpty(desLmVer))
                {
                    desLmVer = "Not Applicable";
                }
                if (String.IsNullOrEmpty(desLmVer) == false)
                {
                    cdVerList.Add(String.Format("{0,-18} : {1}", "DES Load Module", desLmVer));
                }
            }

            //************** CHANGE MODE and use the function below, Separated because of the different strings ***********
            string mcuVer = "";
            string vrbVer = "";
            string cdVer = "";
            string rhdcVer = "";
            // MCU, VRB and the CAN controllers are queried only on mobile radios. On portables
            // they are all reported as "Not Applicable".
            if (isMobile)
            {
                mcuVer = this.ReadRadioCodeVersionNew(CodeMode.CODE_MODE_MCU);
                Thread.Sleep(500);
                vrbVer = this.ReadRadioCodeVersionNew(CodeMode.CODE_MODE_VRB);
                Thread.Sleep(500);
                cdVer = this.ReadRadioCodeVersionNew(CodeMode.CODE_MODE_CAN_CH721);
                Thread.Sleep(500);
                rhdcVer = this.ReadRadioCodeVersionNew(CodeMode.CODE_MODE_CAN_RHHC);
                Thread.Sleep(1000);
            }

            // If showmodeinfo gives no MCU version, the MCU line is taken from the load module
            // list read earlier.
            if (String.IsNullOrEmpty(mcuVer) & isMobile && lmVer != null)
            {
                mcuVer = extractVersionfor(lmVer, "MCU");
                mcuVer = mcuVer.Trim();
            }
            if (String.IsNullOrEmpty(mcuVer))
            {
                mcuVer = "Not Applicable";
            }
            if (FirmVerDisplayUpdateEvent != null)
            {
                FirmVerDisplayUpdateEvent(this, new FirmVerDisplayUpdateEventArgs(null, 62));
            }
            if (String.IsNullOrEmpty(mcuVer) == false)
            {
                cdVerList.Add(String.Format("{0,-27} : {1}\r\n", GetHumanFriendlyModeString(CodeMode.CODE_MODE_MCU), mcuVer));
            }

            if (String.IsNullOrEmpty(vrbVer) & isMobile)
            {
                vrbVer = this.ReadRadioCodeVersion(CodeMode.CODE_MODE_VRB);
            }
            if (String.IsNullOrEmpty(vrbVer))
            {
                vrbVer = "Not Applicable";
            }
            if (FirmVerDisplayUpdateEvent != null)
            {
                FirmVerDisplayUpdateEvent(this, new FirmVerDisplayUpdateEventArgs(null, 75));
            }

            if (String.IsNullOrEmpty(vrbVer) == false)
            {
                cdVerList.Add(String.Format("{0,-28} : {1}\r\n", GetHumanFriendlyModeString(CodeMode.CODE_MODE_VRB), vrbVer));
            }

            if (String.IsNullOrEmpty(cdVer) & isMobile)
            {
                cdVer = this.ReadRadioCodeVersion(CodeMode.CODE_MODE_CAN_CH721);
            }
            if (String.IsNullOrEmpty(cdVer))
            {
                cdVer = "Not Applicable";
            }
            if (FirmVerDisplayUpdateEvent != null)
            {
                FirmVerDisplayUpdateEvent(this, new FirmVerDisplayUpdateEventArgs(null, 87));
            }

            if (String.IsNullOrEmpty(cdVer) == false)
            {
                cdVerList.Add(String.Format("{0,-19} : {1}\r\n", GetHumanFriendlyModeString(CodeMode.CODE_MODE_CAN_CH721), cdVer));
            }

            if (String.IsNullOrEmpty(rhdcVer) & isMobile)
            {
                rhdcVer = this.ReadRadioCodeVersion(CodeMode.CODE_MODE_CAN_RHHC);
            }
            if (String.IsNullOrEmpty(rhdcVer))
            {
                rhdcVer = "Not Applicable";
            }
            if (FirmVerDisplayUpdateEvent != null)
            {
                FirmVerDisplayUpdateEvent(this, new FirmVerDisplayUpdateEventArgs(null, 100));
            }

            if (String.IsNullOrEmpty(rhdcVer) == false)
            {
                cdVerList.Add(String.Format("{0,-26} : {1}\r\n", GetHumanFriendlyModeString(CodeMode.CODE_MODE_CAN_RHHC), rhdcVer));
            }

            // ******* END MOD *****************************
            m_esn = IssueRadioCommandGetCleanResponse("ati0", true);
            if (!String.IsNullOrEmpty(m_esn))
            {
                if (m_esn.Length >= 12)
                    m_esn = m_esn.Substring(0, 12);
                else
                    m_esn = m_esn.Substring(0, m_esn.Length);

            }

            // THEN, HEAL UP AND GO BACK WHERE YOU CAME FROM.
            BootToEcp();

            //And Finally Close the Port!!
            Thread.Sleep(3000);
            portHandler.ClosePort();
            Thread.Sleep(1500);

            // The whole list is sent to the display as one block of text, with progress 0, before
            // the done event.
            string verInfo = string.Concat(cdVerList.ToArray());
            if (FirmVerDisplayUpdateEvent != null)
            {
                FirmVerDisplayUpdateEvent(this, new FirmVerDisplayUpdateEventArgs(verInfo, 0));
            }
            // raise event to form to let it know that we done.
            if (VerReadingDoneEvent != null)
            {
                VerReadingDoneEvent(this, new VerReadingDoneEventArgs(true));
            }
        }

        public string QueryRadioForEsn()
        {
            return IssueRadioCommandGetCleanResponse("ati0", true);
        }

        private void LogReadVersionInfo(Jalvelin.AAC.AacClientComponent aacClientComponent)
        {
            if (evtLogger.LoggerData == null)
            {
                evtLogger = new Jalvelin.RPM.EventLog.EventViewerLog();
            }
            evtLogger.LoggerData.ClearFields();

            evtLogger.LoggerData.Title = "Radio Version Information was read";
            evtLogger.LoggerData.RadioType = "N/A";
            // An ESN that is empty, or that starts with "None", is logged as "None".
            if (m_esn.StartsWith("None"))
            {
                evtLogger.LoggerData.RadioESN = "None";
            }
            else
            {
                evtLogger.LoggerData.RadioESN = m_esn.Trim();

                if (String.IsNullOrEmpty(m_esn.Trim()))
                {
                    evtLogger.LoggerData.RadioESN = "None";
                }
            }
            evtLogger.LoggerData.RadioConnection = PortName;
            evtLogger.LoggerData.Action = "Read Version";

            evtLogger.LoggerData.RadioConnectionStatus = "Success";
            evtLogger.LoggerData.AACLicenseType = aacClientComponent.GetLicensesNameandType();
            evtLogger.LoggerData.AACValidation = "Success";
            evtLogger.LoggerData.ActionParameters = new List<string>() { "N/A" };

            evtLogger.LoggerData.ActivatePersonality = "N/A";
            evtLogger.LoggerData.Result = "Completed";
            evtLogger.WriteRPMDataToEventLog(EventLogEntryType.Information, Category.TEST_RESULTS_EVT_CAT, EventMessageIds.REQUEST_COMPLETE);
        }

        /// <summary>
        /// Returns the text after the first occurrence of subStr, up to the next "\n\r" pair, or
        /// "None" when subStr is absent.
        /// </summary>
        private string extractVersionfor(string multiStr, string subStr)
        {
            /* X YY.-- */
            string tempStr = null;

            if (multiStr.IndexOf(subStr) >= 0)
            {
                tempStr = multiStr.Substring(multiStr.IndexOf(subStr) + subStr.Length);
                if (tempStr.Length > 0)
                {
                    tempStr = tempStr.Substring(0, tempStr.IndexOf("\n\r"));
                }
            }
            else
            {
                tempStr = "None";
            }
            return tempStr;
        }

        private void ExitFromProgrammingMode()
        {
            bool exitProg = false;

            // The multi-byte exit frame is tried at the default rate, then the fast rate, then
            // 38400. If none of these is acknowledged, the single-byte exit is skipped.
            byte[] exitProgCmdsMrlp = { 0x10, 0x01, 0xFF, 0x1E, 0x00, 0x7F, 0x1A, 0x10, 0x17, 0x87, 0xD5 };
            byte[] exitProgCmdsIC = { 0x1A };

            if (portHandler.SendCommandToExitProg(exitProgCmdsMrlp, false, true) == false)
            {
                portHandler.SetSerialPortBaudRate(true);

                if (portHandler.SendCommandToExitProg(exitProgCmdsMrlp, false, true) == false)
                {
                    portHandler.SetSerialPortBaudRate(38400);

                    if (portHandler.SendCommandToExitProg(exitProgCmdsMrlp, false, true) == false)
                    {
                        // Mrpl not found.
                        exitProg = true;
                    }
                }
            }

            // The default baud rate is always restored, whichever rate answered.
            portHandler.SetSerialPortBaudRate(false);

            if ((exitProg == false) && (portHandler.SendCommandToExitProg(exitProgCmdsIC, false, true) == false))
            {
                exitProg = true;
            }

            // Both branches wait 2 s. When an exit was not confirmed, an empty command is sent
            // first.
            if (exitProg == true)
            {
                portHandler.SendCommandOneChar("");
                System.Threading.Thread.Sleep(2000);
            }
            else
            {
                System.Threading.Thread.Sleep(2000);
            }

        }
        #endregion

        #region Event Handlers
        // define what we're going to do when we're asked to shut down the programming operation (via the Window, probably).
        public void ProgrammingAbort(object sender, ProgrammingAbortEventArgs args)
        {
            // Abort sends the radio back to ECP and closes the port, but does not stop a load
            // already in progress on another thread.
            feedbackPipe.Write("Wait for some moments...\r\n");

            BootToEcp();

            // Now, here's what we're doing in Abort.  First, close any ports that may be still in use.
            portHandler.ClosePort();
        }

        public void VerReadAbort(object sender)
        {
            BootToEcp();

            // Now, here's what we're doing in Abort.  First, close any ports that may be still in use.
            portHandler.ClosePort();

            // Terminate the thread.
            queryVerT.Abort();

        }


        #endregion

        #region Static Utility Methods

        public static string CreateTempFolder()
        {

            // Create a random directory in the temp folder (used for storing the LoadApp temp files).
            String loadAppTmpDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                // we're RNG'ing the path name, just be sure we don't have a conflict...
                while (Directory.Exists(loadAppTmpDir) == true)
                {
                    loadAppTmpDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                }

                // now delete and recreate...(fresh and new)
                File.Delete(loadAppTmpDir);
                Directory.CreateDirectory(loadAppTmpDir);
            }
            catch (Exception)
            {
                
            }
            return loadAppTmpDir;
        }
        #endregion
    }
}
