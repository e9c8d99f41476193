/*
 * Reads the fields of a 7-byte USB endpoint descriptor by offset, with MaxPacketSize as a
 * little-endian 16-bit value.
 */
namespace TorteMex.FillLoaderEngine
{
    public class USBEndpointDescriptor : USBBaseDescriptor
    {
        public const int ADDRESS_OFST = 2;
        public const int ADDRESS_LEN = 1;

        public const int ATTRIBUTES_OFST = 3;
        public const int ATTRIBUTES_LEN = 1;

        public const int MAX_PACKET_SIZE_OFST = 4;
        public const int MAX_PACKET_SIZE_LEN = 2;

        public const int INTERVAL_OFST = 6;
        public const int INTERVAL_LEN = 1;


        public USBEndpointDescriptor(byte[] descData, int descLen)
            : base(USBDescriptorType.USB_DESC_ENDPOINT, descData, descLen)
        {
        }

        public byte Address
        {
            get { return (ExtractByte(ADDRESS_OFST)); }
        }

        public byte Attributes
        {
            get { return (ExtractByte(ATTRIBUTES_OFST)); }
        }

        public ushort MaxPacketSize
        {
            get { return (ExtractUInt16(MAX_PACKET_SIZE_OFST)); }
        }

        public byte Interval
        {
            get { return (ExtractByte(INTERVAL_OFST)); }
        }

        /// <summary>
        /// Bit 7 of Address gives direction: set means IN (device to host). For example, 0x81 is IN
        /// endpoint 1.
        /// </summary>
        public const int ADDR_IN_MSK = 0x80;
    }
}
