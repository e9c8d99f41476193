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
    /// Read-only view of a device descriptor. Each property reads a fixed offset through the base
    /// extractors and gives 0 when the buffer is too short for that field.
    /// </summary>
    public class UsbDeviceDescriptor : UsbBaseDescriptor
    {
        // UsbDescriptorType
        public const int BCD_USB_OFST = UsbBaseDescriptor.DESC_TYPE_OFST + DESC_TYPE_LEN;
        /// <summary>
        /// The offsets chain as previous offset plus length: version at 2, class at 4, subclass 5,
        /// protocol 6, max packet size 7, vendor 8, product 10, device release 12, the three string
        /// indexes at 14 to 16, and the configuration count at 17, for 18 bytes in all.
        /// </summary>
        public const int BCD_USB_LEN = 2;
        public const int CLASS_OFST = BCD_USB_OFST + BCD_USB_LEN;
        public const int CLASS_LEN = 1;
        public const int SUBCLASS_OFST = CLASS_OFST + CLASS_LEN;
        public const int SUBCLASS_LEN = 1;
        public const int PROTOCOL_OFST = SUBCLASS_OFST + SUBCLASS_LEN;
        public const int PROTOCOL_LEN = 1;
        public const int MAX_PACKET_SIZE_OFST = PROTOCOL_OFST + PROTOCOL_LEN;
        public const int MAX_PACKET_SIZE_LEN = 1;
        public const int VENDOR_OFST = MAX_PACKET_SIZE_OFST + MAX_PACKET_SIZE_LEN;
        public const int VENDOR_LEN = 2;
        public const int PRODUCT_OFST = VENDOR_OFST + VENDOR_LEN;
        public const int PRODUCT_LEN = 2;
        public const int BCD_DEVICE_OFST = PRODUCT_OFST + PRODUCT_LEN;
        public const int BCD_DEVICE_LEN = 2;
        public const int MANUF_STG_IDX_OFST = BCD_DEVICE_OFST + BCD_DEVICE_LEN;
        public const int MANUF_STG_IDX_LEN = 1;
        public const int PRODUCT_STG_IDX_OFST = MANUF_STG_IDX_OFST + MANUF_STG_IDX_LEN;
        public const int PRODUCT_STG_IDX_LEN = 1;
        public const int SERIAL_STG_IDX_OFST = PRODUCT_STG_IDX_OFST + PRODUCT_STG_IDX_LEN;
        public const int SERIAL_STG_IDX_LEN = 1;
        public const int NUM_CONFIG_OFST = SERIAL_STG_IDX_OFST + SERIAL_STG_IDX_LEN;
        public const int NUM_CONFIG_LEN = 1;

        /// <summary>
        /// descLen limits which fields can be read. Example: with descLen 8, VendorId reads 0,
        /// because ExtractUInt16 at offset 8 needs descLength above 9.
        /// </summary>
        public UsbDeviceDescriptor(byte[] descData, int descLen)
            : base(UsbDescriptorType.USB_DESC_DEVICE, descData, descLen)
        {
        }

        public UInt16 BcdUsbVersion
        {
            get
            {
                // Two-byte fields are little-endian, so bytes 0x00, 0x02 at offsets 2 and 3 give
                // 0x0200.
                return ExtractUInt16(BCD_USB_OFST);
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

        public byte MaxPacketSize
        {
            get
            {
                return ExtractByte(MAX_PACKET_SIZE_OFST);
            }
        }

        public UInt16 VendorId
        {
            get
            {
                // Taken from bytes 8 and 9. XgUsbPort.Initialize copies this value only when the
                // product string index is above 0.
                return ExtractUInt16(VENDOR_OFST);
            }
        }

        public UInt16 ProductId
        {
            get
            {
                return ExtractUInt16(PRODUCT_OFST);
            }
        }

        public UInt16 BcdDevice
        {
            get
            {
                return ExtractUInt16(BCD_DEVICE_OFST);
            }
        }

        public byte ManufacturerStringIndex
        {
            get
            {
                // A string index is passed to GetStringDescriptor by XgUsbPort.Initialize. The
                // product index must be above 0 before any string request is made.
                return ExtractByte(MANUF_STG_IDX_OFST);
            }
        }

        public byte ProductStringIndex
        {
            get
            {
                return ExtractByte(PRODUCT_STG_IDX_OFST);
            }
        }

        public byte SerialStringIndex
        {
            get
            {
                return ExtractByte(SERIAL_STG_IDX_OFST);
            }
        }

        public byte NumConfigurations
        {
            get
            {
                // XgUsbPortDriver.ExtractConfig tries configuration indexes from 0 up to one below
                // this count.
                return ExtractByte(NUM_CONFIG_OFST);
            }
        }

    }
}
