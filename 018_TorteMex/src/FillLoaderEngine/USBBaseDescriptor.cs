/*
 * Wraps a raw USB descriptor byte array and reads fields from it by offset. Every read is bounded
 * by descLength, so an out-of-range offset yields 0 instead of throwing. Subclasses pass their
 * expected type. The data is kept only if it has more than two bytes and byte 1 holds that type;
 * otherwise every field reads as 0.
 */
using System;


namespace TorteMex.FillLoaderEngine
{
    public abstract class USBBaseDescriptor
    {
        public const int LENGTH_OFST = 0;
        public const int LENGTH_LEN = 1;

        public const int DESC_TYPE_OFST = 1;
        public const int DESC_TYPE_LEN = 1;

        public USBBaseDescriptor(USBDescriptorType descType,
             byte[] descData, int descLen)
        {
            // A null array throws here. A two-byte array is rejected even if its type byte
            // matches.
            if ((descData.Length > 2) && (descData[DESC_TYPE_OFST] == (int)descType))
            {
                descriptor = descData;

                // descLength is the smaller of the array length and descLen. For example, a 9-byte
                // array with descLen 18 gives 9, so reads from offset 9 on return 0.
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
                // descriptor stays null, but every read is guarded by descLength 0, so nothing
                // indexes it.
                descLength = 0;
            }
        }

        public byte Length
        {
            get { return (ExtractByte(LENGTH_OFST)); }
        }

        public USBDescriptorType DescriptorType
        {
            get { return ((USBDescriptorType)ExtractByte(DESC_TYPE_OFST)); }
        }

        protected byte ExtractByte(int offset)
        {
            byte data = 0;

            if (descLength > offset)
            {
                data = descriptor[offset];
            }

            return (data);
        }

        protected UInt16 ExtractUInt16(int offset)
        {
            UInt16 data = 0;

            if (descLength > (offset + 1))
            {
                // Little-endian: bytes 0x34 at offset and 0x12 at offset+1 give 0x1234. Both bytes
                // must lie within descLength, otherwise the result is 0.
                data = (UInt16)((descriptor[offset + 1] << 8) + descriptor[offset]);
            }

            return (data);
        }

        protected byte[] descriptor = null;
        protected int descLength = 0;
    }
}
