#region Developer Notes
/**
 * USB Base Descriptor Class
 * 
 */
#endregion
#region Namespaces
using System;
#endregion
namespace UsbDescriptors
{
    public enum UsbDescriptorType
    {
        USB_DESC_DEVICE = 1,
        USB_DESC_CONFIGURATION,
        USB_DESC_STRING,
        USB_DESC_INTERFACE,
        USB_DESC_ENDPOINT,
        USB_DESC_DEVICE_QUALIFIER,
        USB_DESC_OTHER_SPEED,
        USB_DESC_INTERFACE_POWER
    }

    /// <summary>
    /// Wraps one raw descriptor buffer for the typed subclasses. Their properties read through
    /// ExtractByte and ExtractUInt16, which return 0 for any field at or past descLength, so a
    /// rejected or short buffer gives zero fields instead of an exception.
    /// </summary>
    public abstract class UsbBaseDescriptor
    {
        protected byte[] descriptor = null;
        /// <summary>
        /// Usable byte count: the smaller of descData.Length and descLen, or 0 when the buffer was
        /// rejected.
        /// </summary>
        protected int descLength = 0;
        public const int LENGTH_OFST = 0;
        public const int LENGTH_LEN = 1;
        public const int DESC_TYPE_OFST = 1;
        public const int DESC_TYPE_LEN = 1;

        public UsbBaseDescriptor(UsbDescriptorType descType, byte[] descData, int descLen)
        {
            // Only a buffer longer than two bytes whose type byte matches descType is kept;
            // otherwise descriptor stays null and descLength stays 0. Example: a 9-byte buffer
            // with descLen 18 gives descLength 9.
            if ((descData.Length > 2) && (descData[1] == (byte)descType))
            {
                descriptor = descData;
                if (descData.Length < descLen)
                {
                    descLength = descData.Length;
                }
                else
                {
                    descLength = descLen;
                }
            }
            else
            {
                descLength = 0;
            }
        }

        public byte Length
        {
            get
            {
                return ExtractByte(LENGTH_OFST);
            }
        }

        public UsbDescriptorType DescriptorType
        {
            get
            {
                return (UsbDescriptorType)ExtractByte(UsbBaseDescriptor.DESC_TYPE_OFST);
            }
        }

        protected byte ExtractByte(int offset)
        {
            byte byteVal = 0;
            if (descLength > offset)
            {
                byteVal = descriptor[offset];
            }
            return byteVal;
        }

        protected UInt16 ExtractUInt16(int offset)
        {
            UInt16 wordVal = 0;

            if (descLength > (offset+1))
            {
                // The low byte comes first: 0x34 at offset and 0x12 at offset+1 give 0x1234.
                wordVal = (UInt16)((descriptor[offset+1] << 8) + descriptor[offset]);
            }
            return wordVal;
        }

    }
}
