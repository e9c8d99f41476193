// Stands in for the USBIO USB driver's COM server (USBIOCOMLib, CLSID B949A098-6A08-4EEE-B32D-CA0D19BBF24E),
// a Windows kernel driver: this machine has no USB radio attached, so enumeration finds no device and every
// device call fails with a USBIO error status. Members are those 015 (XgDriverIf USB port), 018 (USBTransport)
// and 008 call; the events are never raised. The status codes are those declared in 008's ExternalTypes.cs.
using System;

namespace USBIOCOMLib
{
    /// <summary>USBIO status codes (0 is success).</summary>
    public enum USBIOCOM_ERR_CODES
    {
        USBIO_ERR_SUCCESS = 0,
        USBIO_ERR_CRC = -536870911,
        USBIO_ERR_BTSTUFF = -536870910,
        USBIO_ERR_DATA_TOGGLE_MISMATCH = -536870909,
        USBIO_ERR_STALL_PID = -536870908,
        USBIO_ERR_DEV_NOT_RESPONDING = -536870907,
        USBIO_ERR_PID_CHECK_FAILURE = -536870906,
        USBIO_ERR_UNEXPECTED_PID = -536870905,
        USBIO_ERR_DATA_OVERRUN = -536870904,
        USBIO_ERR_DATA_UNDERRUN = -536870903,
        USBIO_ERR_RESERVED1 = -536870902,
        USBIO_ERR_RESERVED2 = -536870901,
        USBIO_ERR_BUFFER_OVERRUN = -536870900,
        USBIO_ERR_BUFFER_UNDERRUN = -536870899,
        USBIO_ERR_NOT_ACCESSED = -536870897,
        USBIO_ERR_FIFO = -536870896,
        USBIO_ERR_XACT_ERROR = -536870895,
        USBIO_ERR_BABBLE_DETECTED = -536870894,
        USBIO_ERR_DATA_BUFFER_ERROR = -536870893,
        USBIO_ERR_ENDPOINT_HALTED = -536870864,
        USBIO_ERR_NO_MEMORY = -536870656,
        USBIO_ERR_INVALID_URB_FUNCTION = -536870400,
        USBIO_ERR_INVALID_PARAMETER = -536870144,
        USBIO_ERR_ERROR_BUSY = -536869888,
        USBIO_ERR_REQUEST_FAILED = -536869632,
        USBIO_ERR_INVALID_PIPE_HANDLE = -536869376,
        USBIO_ERR_NO_BANDWIDTH = -536869120,
        USBIO_ERR_INTERNAL_HC_ERROR = -536868864,
        USBIO_ERR_ERROR_SHORT_TRANSFER = -536868608,
        USBIO_ERR_BAD_START_FRAME = -536868352,
        USBIO_ERR_ISOCH_REQUEST_FAILED = -536868096,
        USBIO_ERR_FRAME_CONTROL_OWNED = -536867840,
        USBIO_ERR_FRAME_CONTROL_NOT_OWNED = -536867584,
        USBIO_ERR_NOT_SUPPORTED = -536867328,
        USBIO_ERR_INVALID_CONFIGURATION_DESCRIPTOR = -536867072,
        USBIO_ERR_INSUFFICIENT_RESOURCES = -402649088,
        USBIO_ERR_SET_CONFIG_FAILED = -536862720,
        USBIO_ERR_USBD_BUFFER_TOO_SMALL = -536858624,
        USBIO_ERR_USBD_INTERFACE_NOT_FOUND = -536854528,
        USBIO_ERR_INVALID_PIPE_FLAGS = -536850432,
        USBIO_ERR_USBD_TIMEOUT = -536846336,
        USBIO_ERR_DEVICE_GONE = -536842240,
        USBIO_ERR_STATUS_NOT_MAPPED = -536838144,
        USBIO_ERR_CANCELED = -536805376,
        USBIO_ERR_ISO_NOT_ACCESSED_BY_HW = -536739840,
        USBIO_ERR_ISO_TD_ERROR = -536674304,
        USBIO_ERR_ISO_NA_LATE_USBPORT = -536608768,
        USBIO_ERR_ISO_NOT_ACCESSED_LATE = -536543232,
        USBIO_ERR_FAILED = -536866816,
        USBIO_ERR_INVALID_INBUFFER = -536866815,
        USBIO_ERR_INVALID_OUTBUFFER = -536866814,
        USBIO_ERR_OUT_OF_MEMORY = -536866813,
        USBIO_ERR_PENDING_REQUESTS = -536866812,
        USBIO_ERR_ALREADY_CONFIGURED = -536866811,
        USBIO_ERR_NOT_CONFIGURED = -536866810,
        USBIO_ERR_OPEN_PIPES = -536866809,
        USBIO_ERR_ALREADY_BOUND = -536866808,
        USBIO_ERR_NOT_BOUND = -536866807,
        USBIO_ERR_DEVICE_NOT_PRESENT = -536866806,
        USBIO_ERR_CONTROL_NOT_SUPPORTED = -536866805,
        USBIO_ERR_TIMEOUT = -536866804,
        USBIO_ERR_INVALID_RECIPIENT = -536866803,
        USBIO_ERR_INVALID_TYPE = -536866802,
        USBIO_ERR_INVALID_IOCTL = -536866801,
        USBIO_ERR_INVALID_DIRECTION = -536866800,
        USBIO_ERR_TOO_MUCH_ISO_PACKETS = -536866799,
        USBIO_ERR_POOL_EMPTY = -536866798,
        USBIO_ERR_PIPE_NOT_FOUND = -536866797,
        USBIO_ERR_INVALID_ISO_PACKET = -536866796,
        USBIO_ERR_OUT_OF_ADDRESS_SPACE = -536866795,
        USBIO_ERR_INTERFACE_NOT_FOUND = -536866794,
        USBIO_ERR_INVALID_DEVICE_STATE = -536866793,
        USBIO_ERR_INVALID_PARAM = -536866792,
        USBIO_ERR_DEMO_EXPIRED = -536866791,
        USBIO_ERR_INVALID_POWER_STATE = -536866790,
        USBIO_ERR_POWER_DOWN = -536866789,
        USBIO_ERR_VERSION_MISMATCH = -536866788,
        USBIO_ERR_SET_CONFIGURATION_FAILED = -536866787,
        USBIO_ERR_ADDITIONAL_EVENT_SIGNALLED = -536866786,
        USBIO_ERR_INVALID_PROCESS = -536866785,
        USBIO_ERR_DEVICE_ACQUIRED = -536866784,
        USBIO_ERR_DEVICE_OPENED = -536866783,
        USBIO_ERR_VID_RESTRICTION = -536866688,
        USBIO_ERR_ISO_RESTRICTION = -536866687,
        USBIO_ERR_BULK_RESTRICTION = -536866686,
        USBIO_ERR_EP0_RESTRICTION = -536866685,
        USBIO_ERR_PIPE_RESTRICTION = -536866684,
        USBIO_ERR_PIPE_SIZE_RESTRICTION = -536866683,
        USBIO_ERR_CONTROL_RESTRICTION = -536866682,
        USBIO_ERR_INTERRUPT_RESTRICTION = -536866681,
        USBIO_ERR_DEVICE_NOT_FOUND = -536866560,
        USBIO_ERR_DEVICE_NOT_OPEN = -536866558,
        USBIO_ERR_NO_SUCH_DEVICE_INSTANCE = -536866556,
        USBIO_ERR_INVALID_FUNCTION_PARAM = -536866555,
        USBIO_ERR_LOAD_SETUP_API_FAILED = -536866554,
        USBIO_ERR_DEVICE_ALREADY_OPENED = -536866553,
        USBIO_ERR_NOT_ENUMERATED = -536829951,
        USBIO_ERR_TOO_MANY_INTERFACES = -536829950,
        USBIO_ERR_NO_INTERFACE = -536829949,
        USBIO_ERR_START_THREAD_FAILED = -536829948,
        USBIO_ERR_NO_DATA = -536829947,
        USBIO_ERR_BUFFER_TOO_SMALL = -536829946,
        USBIO_ERR_THREAD_IS_RUNNING = -536829945,
        USBIO_ERR_INVALID_PIPE_TYPE = -536829944,
        USBIO_ERR_NO_BUFFER = -536829943,
        USBIO_ERR_BUFFER_TOO_LARGE = -536829942,
        USBIO_ERR_WRITE_NOT_STARTED = -536829941,
        USBIO_ERR_READ_NOT_STARTED = -536829940,
        USBIO_ERR_INVALID_ISO_BUFFER = -536829939,
        USBIO_ERR_STATUS_ARRAY_TOO_SMALL = -536829938,
        USBIO_ERR_INVALID_ARRAY = -536829937,
        USBIO_ERR_DEVICE_ALREADY_OPEN = -536829936,
        USBIO_ERR_ALREADY_CALLED = -536829935,
    }

    public delegate void _IUSBIOInterfaceEvents3_ReadCompleteEventHandler(object Obj);

    public delegate void _IUSBIOInterfaceEvents3_WriteCompleteEventHandler(object Obj);

    public delegate void _IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler(object Obj);

    public delegate void _IUSBIOInterfaceEvents3_PnPAddNotificationEventHandler(object Obj);

    public delegate void _IUSBIOInterfaceEvents3_PnPRemoveNotificationEventHandler(object Obj);

    public interface USBIOInterface3
    {
        event _IUSBIOInterfaceEvents3_ReadCompleteEventHandler ReadComplete;
        event _IUSBIOInterfaceEvents3_WriteCompleteEventHandler WriteComplete;
        event _IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler WriteStatusAvailable;
        event _IUSBIOInterfaceEvents3_PnPAddNotificationEventHandler PnPAddNotification;
        event _IUSBIOInterfaceEvents3_PnPRemoveNotificationEventHandler PnPRemoveNotification;

        string DevicePathName { get; }
        int OpenCount { get; }

        void EnumerateDevices(string guidDriverInterface, out int numberOfDevices);
        void EnablePnPNotification(string guidDriverInterface, out int status);
        void OpenDevice(int deviceNumber, out int status);
        void CloseDevice();
        void GetDeviceDescriptor(ref Array descriptor, ref int descSize, ref int status);
        void GetConfigurationDescriptor(ref Array descriptor, ref int descSize, byte index, ref int status);
        void GetStringDescriptor(ref Array descriptor, ref int descSize, byte index, int languageId, ref int status);
        void GetConfiguration(ref byte configurationValue, ref int status);
        void AddInterface(byte interfaceIndex, byte alternateSetting, int maxTransferSize, out int status);
        void SetConfiguration(byte configurationIndex, out int status);
        void UnconfigureDevice(out int status);
        void Bind(byte endpointAddress, out int status);
        void Unbind(out int status);
        void AbortPipe(out int status);
        void StartReading(int sizeOfBuffer, int numberOfBuffers, int maxErrorCount, ref int status);
        void ReadData(ref Array buffer, ref int byteCount, ref int status);
        void StopReading();
        void StartWriting(int sizeOfBuffer, int numberOfBuffers, int maxErrorCount, int writeStatus, out int status);
        void WriteData(ref Array buffer, int userId, out int status);
        void GetWriteStatus(ref int userId, ref int status);
        void StopWriting();
        string ErrorText(int status);
    }

    public class USBIOInterface3Class : USBIOInterface3
    {
        private const int DeviceNotFound = (int)USBIOCOM_ERR_CODES.USBIO_ERR_DEVICE_NOT_FOUND;
        private const int DeviceNotOpen = (int)USBIOCOM_ERR_CODES.USBIO_ERR_DEVICE_NOT_OPEN;

        public event _IUSBIOInterfaceEvents3_ReadCompleteEventHandler ReadComplete;
        public event _IUSBIOInterfaceEvents3_WriteCompleteEventHandler WriteComplete;
        public event _IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler WriteStatusAvailable;
        public event _IUSBIOInterfaceEvents3_PnPAddNotificationEventHandler PnPAddNotification;
        public event _IUSBIOInterfaceEvents3_PnPRemoveNotificationEventHandler PnPRemoveNotification;

        /// <summary>
        /// Empty in this stub, as no device is ever opened; the library gives the path name of the
        /// open device.
        /// </summary>
        public string DevicePathName { get { return ""; } }
        public int OpenCount { get { return 0; } }

        /// <summary>
        /// Always reports zero devices here, whatever the interface GUID, so callers see an empty
        /// bus; the library counts the devices registered under that driver interface.
        /// </summary>
        public void EnumerateDevices(string guidDriverInterface, out int numberOfDevices) { numberOfDevices = 0; }
        /// <summary>
        /// Reports success but registers nothing, and the PnP add and remove events are never
        /// raised, unlike the library, which raises them as devices arrive or leave.
        /// </summary>
        public void EnablePnPNotification(string guidDriverInterface, out int status) { status = 0; }
        /// <summary>
        /// Any device number gives USBIO_ERR_DEVICE_NOT_FOUND here; the library opens the numbered
        /// device found by EnumerateDevices.
        /// </summary>
        public void OpenDevice(int deviceNumber, out int status) { status = DeviceNotFound; }
        public void CloseDevice() { }
        public void GetDeviceDescriptor(ref Array descriptor, ref int descSize, ref int status) { NotOpen(ref descSize, ref status); }
        public void GetConfigurationDescriptor(ref Array descriptor, ref int descSize, byte index, ref int status) { NotOpen(ref descSize, ref status); }
        public void GetStringDescriptor(ref Array descriptor, ref int descSize, byte index, int languageId, ref int status) { NotOpen(ref descSize, ref status); }
        public void GetConfiguration(ref byte configurationValue, ref int status) { status = DeviceNotOpen; }
        public void AddInterface(byte interfaceIndex, byte alternateSetting, int maxTransferSize, out int status) { status = DeviceNotOpen; }
        public void SetConfiguration(byte configurationIndex, out int status) { status = DeviceNotOpen; }
        public void UnconfigureDevice(out int status) { status = DeviceNotOpen; }
        public void Bind(byte endpointAddress, out int status) { status = DeviceNotOpen; }
        public void Unbind(out int status) { status = DeviceNotOpen; }
        public void AbortPipe(out int status) { status = DeviceNotOpen; }
        public void StartReading(int sizeOfBuffer, int numberOfBuffers, int maxErrorCount, ref int status) { status = DeviceNotOpen; }
        public void ReadData(ref Array buffer, ref int byteCount, ref int status) { NotOpen(ref byteCount, ref status); }
        public void StopReading() { }
        public void StartWriting(int sizeOfBuffer, int numberOfBuffers, int maxErrorCount, int writeStatus, out int status) { status = DeviceNotOpen; }
        public void WriteData(ref Array buffer, int userId, out int status) { status = DeviceNotOpen; }
        public void GetWriteStatus(ref int userId, ref int status) { status = DeviceNotOpen; }
        public void StopWriting() { }

        public string ErrorText(int status)
        {
            // Gives the enum member's name, or the status as eight hex digits when no member
            // matches: 0 gives USBIO_ERR_SUCCESS, -536866560 gives USBIO_ERR_DEVICE_NOT_FOUND, and
            // -1 gives USBIO error 0xFFFFFFFF; the library returns a text description of the
            // status.
            return Enum.IsDefined(typeof(USBIOCOM_ERR_CODES), status)
                ? ((USBIOCOM_ERR_CODES)status).ToString() : string.Format("USBIO error 0x{0:X8}", status);
        }

        /// <summary>
        /// Zeroes the caller's byte or descriptor count, so the array passed in is left as given
        /// and reads as empty, and sets USBIO_ERR_DEVICE_NOT_OPEN; the library fills the array from
        /// the open device and sets the count it wrote.
        /// </summary>
        private static void NotOpen(ref int size, ref int status)
        {
            size = 0;
            status = DeviceNotOpen;
        }
    }
}
