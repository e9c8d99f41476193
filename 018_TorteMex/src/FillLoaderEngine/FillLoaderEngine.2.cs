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

    /// <summary>
    /// The numeric values are fixed explicitly, so reordering or inserting members does not change
    /// what a stored or transmitted result means.
    /// </summary>
    public enum ProgSessionCompleteResult
    {
        AllReqsProcessed = 0,
        Timeout = 1,
        CommsLost = 2,
        SendFailed = 3,
        GeneralError = 4,
        AllReqsProcessedSomeWarnings = 5,
        Aborted = 6,
        Disabled = 7
    };

    /// <summary>
    /// Values are explicit; All is zero, so a default-initialized field selects every property
    /// group.
    /// </summary>
    public enum PropertyIdentifier
    {
        All = 0,
        Fill = 1,
        Keys = 2,
        SMS = 3,
        CAM = 4,
        TOD = 5
    };

    public delegate void ResponseReceivedDelegate(Request request);

    public enum RequestCommandTypes
    {
        ASCII,
        READ,
        WRITE,
        EXTRACT
    }

    [Obfuscation(Exclude = true)]
    public enum ResponseType
    {
        Success,
        Warning,
        Error,
        Abort,
        Timeout,
        SendFailed,
        CommsLost,
        Disabled,
        Information
    }

    public enum ProtocolSendResult
    {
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

    /// <summary>
    /// Values match the descriptor type codes of the USB standard, so members must keep these exact
    /// numbers.
    /// </summary>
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
