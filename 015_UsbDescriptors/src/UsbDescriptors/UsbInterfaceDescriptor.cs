#region Developer Notes
/**
 * USB Descriptor Classes
 * 
 * These are used when querying devices to determine thier 
 * capabilities, common to Connect to Peripehrals.
 */
#endregion

#region Namespaces
using System;
#endregion
namespace UsbDescriptors
{
    /// <summary>
    /// Interface descriptor plus the endpoint descriptors that UsbConfigDescriptor.GetInterface
    /// attaches through AddEndpoint. The offsets are number at 2, alternate setting 3, endpoint
    /// count 4, class 5, subclass 6, protocol 7 and string index 8.
    /// </summary>
    public class UsbInterfaceDescriptor : UsbBaseDescriptor
    {
        public const int INTF_NUM_OFST = UsbBaseDescriptor.DESC_TYPE_OFST + DESC_TYPE_LEN;
        public const int INTF_NUM_LEN = 1;
        public const int ALT_SETTG_OFST = INTF_NUM_OFST + INTF_NUM_LEN;
        public const int ALT_SETTG_LEN = 1;
        public const int NUM_ENDP_OFST = ALT_SETTG_OFST + ALT_SETTG_LEN;
        public const int NUM_ENDP_LEN = 1;
        public const int CLASS_OFST = NUM_ENDP_OFST + NUM_ENDP_LEN;
        public const int CLASS_LEN = 1;
        public const int SUBCLASS_OFST = CLASS_OFST + CLASS_LEN;
        public const int SUBCLASS_LEN = 1;
        public const int PROTOCOL_OFST = SUBCLASS_OFST + SUBCLASS_LEN;
        public const int PROTOCOL_LEN = 1;
        public const int STG_IDX_OFST = PROTOCOL_OFST + PROTOCOL_LEN;
        public const int STG_IDX_LEN = 1;

        /// <summary>
        /// Stays null until the first accepted endpoint, then grows by one slot per accepted call,
        /// up to NumberOfEndpoints.
        /// </summary>
        private UsbEndpointDescriptor[] endpoints = null;

        public UsbInterfaceDescriptor(byte[] descData, int descLen)
            : base(UsbDescriptorType.USB_DESC_INTERFACE, descData, descLen)
        {
        }

        public byte InterfaceNumber
        {
            get
            {
                return ExtractByte(INTF_NUM_OFST);
            }
        }

        public byte AlternateSetting
        {
            get
            {
                return ExtractByte(ALT_SETTG_OFST);
            }
        }

        public byte NumberOfEndpoints
        {
            get
            {
                return ExtractByte(NUM_ENDP_OFST);
            }
        }

        /// <summary>
        /// The first call creates a one-element array only if NumberOfEndpoints is above 0. Later
        /// calls grow the array by one until its length equals NumberOfEndpoints, and any further
        /// call is ignored without error. Example: with a count of 2, the third call is dropped.
        /// </summary>
        public void AddEndpoint(UsbEndpointDescriptor endpoint)
        {
            int index = 0;

            if ((endpoints == null) && (NumberOfEndpoints > 0))
            {
                endpoints = new UsbEndpointDescriptor[1];
                endpoints[index] = endpoint;
            }
            else if ((endpoints != null) && (endpoints.Length < NumberOfEndpoints))
            {
                index = endpoints.Length;
                // Array.Resize allocates a new array and copies the existing entries across, so
                // the list grows one element at a time.
                Array.Resize<UsbEndpointDescriptor>(ref endpoints, index+1);
                endpoints[index] = endpoint;
            }
        }

        /// <summary>
        /// Returns the stored endpoint at index. With no endpoints, or an index at or past the list
        /// length, it returns an empty endpoint whose fields all read 0.
        /// </summary>
        public UsbEndpointDescriptor GetEndpoint(int index)
        {
            if ((endpoints != null) && (index < endpoints.Length))
            {
                return endpoints[index];
            }
            else
            {
                return new UsbEndpointDescriptor(new byte[0], 0);
            }
        }

        public byte Class
        {
            get
            {
                return ExtractByte(CLASS_OFST);
            }
        }

        public byte Subclass
        {
            get
            {
                return ExtractByte(SUBCLASS_OFST);
            }
        }

        public byte Protocol
        {
            get
            {
                return ExtractByte(PROTOCOL_OFST);
            }
        }

        public byte StringIndex
        {
            get
            {
                return ExtractByte(STG_IDX_OFST);
            }
        }
    }
}
