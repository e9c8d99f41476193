#region Developer Notes
/**
 * USB Descriptor Classes
 * 
 * These are used when querying endpoints to determine thier 
 * capabilities, common to Connect to Peripehrals.
 */
#endregion

#region Namespaces
using System;
#endregion
namespace UsbDescriptors
{
    /// <summary>
    /// Endpoint descriptor view with address at offset 2, attributes at 3, a little-endian max
    /// packet size at 4 and 5, and interval at 6.
    /// </summary>
    public class UsbEndpointDescriptor : UsbBaseDescriptor
    {
        public const int ADDRESS_OFST = UsbBaseDescriptor.DESC_TYPE_OFST + DESC_TYPE_LEN;
        public const int ADDRESS_LEN = 1;
        public const int ATTRIBUTES_OFST = ADDRESS_OFST + ADDRESS_LEN;
        public const int ATTRIBUTES_LEN = 1;
        public const int MAX_PACKET_SIZE_OFST = ATTRIBUTES_OFST + ATTRIBUTES_LEN;
        public const int MAX_PACKET_SIZE_LEN = 2;
        public const int INTERVAL_OFST = MAX_PACKET_SIZE_OFST + MAX_PACKET_SIZE_LEN;
        public const int INTERVAL_LEN = 1;

        /// <summary>
        /// The high bit of Address. XgUsbPortDriver.Open binds an endpoint with this bit set to its
        /// IN handle and any other to its OUT handle: 0x81 &amp; 0x80 is nonzero, so it goes IN;
        /// 0x02 goes OUT.
        /// </summary>
        public const int ADDR_IN_MSK = 0x80;

        public UsbEndpointDescriptor(byte[] descData, int descLen)
            : base(UsbDescriptorType.USB_DESC_ENDPOINT, descData, descLen)
        {
        }

        public byte Address
        {
            get
            {
                return ExtractByte(ADDRESS_OFST);
            }
        }

        public byte Attributes
        {
            get
            {
                return ExtractByte(ATTRIBUTES_OFST);
            }
        }

        public UInt16 MaxPacketSize
        {
            get
            {
                return ExtractUInt16(MAX_PACKET_SIZE_OFST);
            }
        }

        public byte Interval
        {
            get
            {
                return ExtractByte(INTERVAL_OFST);
            }
        }
    }
}
