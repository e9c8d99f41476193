/*
 * Declares the shared vocabulary of the fill loader: transport and protocol kinds, session and
 * response results, property IDs, the response callback and integer command-type codes. The int
 * constant classes all derive from RequestCommandTypes, so their values follow that enum's member
 * order. Several enums give one value more than one name, so a value compares equal under each of
 * its names.
 */
namespace TorteMex.FillLoaderEngine
{
    // SubSystem: FillLoaderEngine
    // This file defines and encapsulates the publicly available
    // interface to Fill Loader.

    using System.Reflection;

    public enum InterfaceType
    {
        ComPort,
        PPP,
        Ethernet,
        USB
    };

    public enum TransportParams
    {
        BitRate,
        Parity,
        StopBits,
        DataBits,
        Handshake,
        DHCPEnable
    };

    public enum ProgSessionCompleteResult
    {
        AllReqsProcessed = 0,
        Timeout = 1,
        CommsLost = 2,
        SendFailed = 3,
        GeneralError = 4,
        AllReqsProcessedSomeWarnings = 5,
        Aborted = 6,
        Disabled = 7,
        NotDone = 11,
        /// <summary>
        /// Aliases share a value, so Failed, GeneralError and PROGSESSION_COMPLETE_FAIL are all 4;
        /// a switch can use only one of them as a case label, and ToString may print any of the
        /// names.
        /// </summary>
        Failed = GeneralError,
        PROGSESSION_COMPLETE_SUCCESS = AllReqsProcessed,
        PROGSESSION_COMPLETE_TIMEOUT = Timeout,
        PROGSESSION_COMPLETE_NO_CONNECT = CommsLost,
        PROGSESSION_COMPLETE_FAIL = GeneralError,
        PROGSESSION_COMPLETE_ABORTED = Aborted,
        /// <summary>
        /// Values 8 to 10 exist only under these names, and NotDone at 11 sits above them.
        /// </summary>
        PROGSESSION_COMPLETE_USER_QUIT = 8,
        PROGSESSION_COMPLETE_NO_DATA = 9,
        PROGSESSION_COMPLETE_NO_RESPONSE = 10
    };

    public enum PropertyIdentifier
    {
        All = 0,
        Fill = 1,
        Keys = 2,
        SMS = 3,
        CAM = 4,
        TOD = 5,
        None = 6
    };

    public delegate void ResponseReceivedDelegate(Request request);

    /// <summary>
    /// Member values are implicit, ASCII 0 through EXTRACT 3, so reordering them changes the int
    /// constants in the classes that follow.
    /// </summary>
    public enum RequestCommandTypes
    {
        ASCII,
        READ,
        WRITE,
        EXTRACT
    }

    /// <summary>
    /// Request.CommandType values (an int) as the engine tests them.
    /// </summary>
    public static class TransportMessageType
    {
        public const int ASCII = (int)RequestCommandTypes.ASCII;
        public const int READ = (int)RequestCommandTypes.READ;
        public const int WRITE = (int)RequestCommandTypes.WRITE;
        public const int EXTRACT = (int)RequestCommandTypes.EXTRACT;
    }

    /// <summary>
    /// The same Request.CommandType values under the names the radio operations use: text
    /// commands are ASCII, a Base64 file path is sent to (WRITE) or fetched from (EXTRACT) the
    /// radio.
    /// </summary>
    public static class RequestType
    {
        public const int RPM_COMMAND = TransportMessageType.ASCII, RPM_BAM = TransportMessageType.WRITE;
    }

    public static class RequestCommandType
    {
        public const int RawCommand = TransportMessageType.ASCII, SendFileToRadio = TransportMessageType.WRITE,
            ReceiveFileFromRadio = TransportMessageType.EXTRACT;
    }

    public static class CommandType
    {
        /// <summary>
        /// TX, TXRX, SHELL and INSTALL_ROUTINE all equal ASCII (0), so the number alone cannot tell
        /// them apart; KEEP_ALIVE is EXTRACT + 1 = 4, a value RequestCommandTypes does not define.
        /// </summary>
        public const int TX = TransportMessageType.ASCII, TXRX = TransportMessageType.ASCII, SHELL = TransportMessageType.ASCII,
            INSTALL_ROUTINE = TransportMessageType.ASCII, FILE_SEND_SJB = TransportMessageType.WRITE,
            TransferFile = TransportMessageType.WRITE, KEEP_ALIVE = TransportMessageType.EXTRACT + 1;
    }

    /// <summary>
    /// The response type whose RequestID leads on through a script.
    /// </summary>
    public static class RequestResponseType
    {
        public const ResponseType RequestID = ResponseType.Success;
    }

    [Obfuscation(Exclude = true)]
    public enum ResponseType
    {
        /// <summary>
        /// The numbering differs from ProgSessionCompleteResult: Timeout is 4 here but 1 there, so
        /// casting between the two enums changes the meaning.
        /// </summary>
        Success,
        Warning,
        Error,
        Abort,
        Timeout,
        SendFailed,
        CommsLost,
        Disabled,
        Information,
        SUCCESS = Success,
        Passed = Success,
        RESULT_PASSED = Success,
        EXPECTED = Success,
        DirectLink = Success,
        Failed = Error,
        FAILED = Error,
        Failure = Error,
        FAILURE = Error,
        FAIL = Error,
        ERROR = Error,
        RESULT_FAILED = Error,
        /// <summary>
        /// A failure that continues maps to Warning, not Error, and TIMEOUT_PASSED below maps to
        /// Information, not Timeout.
        /// </summary>
        RESULT_FAILED_CONTINUE = Warning,
        ABORT = Abort,
        Displayable = Information,
        TIMEOUT_PASSED = Information
    }

    public enum ProtocolSendResult
    {
        /// <summary>
        /// INVALID is 0, so a default-initialized result reads as neither success nor failure.
        /// </summary>
        INVALID,
        SUCCESS,
        FAILURE
    }

    public enum ProtocolType
    {
        Raw,
        Telnet,
        SNMP,
        FTP,
        XModem,
        SPR,
        XG
    }

    public enum USBDescriptorType
    {
        USB_DESC_NONE = 0,
        USB_DESC_DEVICE = 0x01,
        USB_DESC_CONFIGURATION = 0x02,
        USB_DESC_STRING = 0x03,
        USB_DESC_INTERFACE = 0x04,
        USB_DESC_ENDPOINT = 0x05,
        USB_DESC_DEVICE_QUALIFIER = 0x06,
        USB_DESC_OTHER_SPEED = 0x07,
        USB_DESC_INTERFACE_POWER = 0x08
    }
}
