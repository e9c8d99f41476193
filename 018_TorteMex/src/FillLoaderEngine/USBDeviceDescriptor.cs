/*
 * Exposes the fields of an 18-byte USB device descriptor at their fixed standard offsets, each
 * read through the base class so a short or rejected buffer yields 0. The version, vendor, product
 * and device release fields are two-byte little-endian values read with ExtractUInt16; the rest
 * are single bytes.
 */
namespace TorteMex.FillLoaderEngine
{
    public class USBDeviceDescriptor : USBBaseDescriptor
    {
        public USBDeviceDescriptor(byte[] descData, int descLen)
            : base(USBDescriptorType.USB_DESC_DEVICE, descData, descLen)
        {
        }

        /// <summary>
        /// BCD-coded: bytes 0x00, 0x02 read as 0x0200, meaning USB 2.00.
        /// </summary>
        public ushort BcdUSBVersion
        {
            get { return (ExtractUInt16(BCD_USB_OFST)); }
        }

        public byte Class
        {
            get { return (ExtractByte(CLASS_OFST)); }
        }

        public byte Subclass
        {
            get { return (ExtractByte(SUBCLASS_OFST)); }
        }

        public byte Protocol
        {
            get { return (ExtractByte(PROTOCOL_OFST)); }
        }

        public byte MaxPacketSize
        {
            get { return (ExtractByte(MAX_PACKET_SIZE_OFST)); }
        }

        public ushort VendorId
        {
            get { return (ExtractUInt16(VENDOR_OFST)); }
        }

        public ushort ProductId
        {
            get { return (ExtractUInt16(PRODUCT_OFST)); }
        }

        public ushort BcdDevice
        {
            get { return (ExtractUInt16(BCD_DEVICE_OFST)); }
        }

        /// <summary>
        /// In USB a string index of 0 means no string. Here 0 is also returned when the byte lies
        /// outside the stored data.
        /// </summary>
        public byte ManufacturerStringIndex
        {
            get { return (ExtractByte(MANUF_STG_IDX_OFST)); }
        }

        public byte ProductStringIndex
        {
            get { return (ExtractByte(PRODUCT_STG_IDX_OFST)); }
        }

        public byte SerialStringIndex
        {
            get { return (ExtractByte(SERIAL_STG_IDX_OFST)); }
        }

        public byte NumConfigurations
        {
            get { return (ExtractByte(NUM_CONFIG_OFST)); }
        }

        /// <summary>
        /// The _LEN constants record field widths. The getters use only the _OFST values and choose
        /// ExtractByte or ExtractUInt16 to match.
        /// </summary>
        public const int BCD_USB_OFST = 2;
        public const int BCD_USB_LEN = 2;

        public const int CLASS_OFST = 4;
        public const int CLASS_LEN = 1;

        public const int SUBCLASS_OFST = 5;
        public const int SUBCLASS_LEN = 1;

        public const int PROTOCOL_OFST = 6;
        public const int PROTOCOL_LEN = 1;

        public const int MAX_PACKET_SIZE_OFST = 7;
        public const int MAX_PACKET_SIZE_LEN = 1;

        public const int VENDOR_OFST = 8;
        public const int VENDOR_LEN = 2;

        public const int PRODUCT_OFST = 10;
        public const int PRODUCT_LEN = 2;

        public const int BCD_DEVICE_OFST = 12;
        public const int BCD_DEVICE_LEN = 2;

        public const int MANUF_STG_IDX_OFST = 14;
        public const int MANUF_STG_IDX_LEN = 1;

        public const int PRODUCT_STG_IDX_OFST = 15;
        public const int PRODUCT_STG_IDX_LEN = 1;

        public const int SERIAL_STG_IDX_OFST = 16;
        public const int SERIAL_STG_IDX_LEN = 1;

        public const int NUM_CONFIG_OFST = 17;
        public const int NUM_CONFIG_LEN = 1;
    }
}
