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
    /// Holds a configuration descriptor together with the interface and endpoint descriptors that
    /// follow it in the same buffer. GetInterface walks that chain using each descriptor's own
    /// length byte.
    /// </summary>
    public class UsbConfigDescriptor : UsbBaseDescriptor
    {
        /// <summary>
        /// Each offset is the previous offset plus its length. That puts total length at 2 and 3,
        /// interface count at 4, configuration value at 5, string index at 6, attributes at 7 and
        /// max power at 8.
        /// </summary>
        public const int TOTAL_LEN_OFST = UsbBaseDescriptor.DESC_TYPE_OFST+DESC_TYPE_LEN;
        public const int TOTAL_LEN_LEN = 2;
        public const int TOTAL_LEN_MAX = 1024;
        public const int NUM_INTF_OFST = TOTAL_LEN_OFST+TOTAL_LEN_LEN;
        public const int NUM_INTF_LEN = 1;
        public const int CONFIG_VAL_OFST = NUM_INTF_OFST+NUM_INTF_LEN;
        public const int CONFIG_VAL_LEN = 1;
        public const int STG_IDX_OFST = CONFIG_VAL_OFST+CONFIG_VAL_LEN;
        public const int STG_IDX_LEN = 1;
        public const int ATTRIBUTES_OFST = STG_IDX_OFST+STG_IDX_LEN;
        public const int ATTRIBUTES_LEN = 1;
        public const int MAX_POWER_OFST = ATTRIBUTES_OFST+ATTRIBUTES_LEN;
        public const int MAX_POWER_LEN = 1;

        public UsbConfigDescriptor(byte[] descData, int descLen)
            : base(UsbDescriptorType.USB_DESC_CONFIGURATION, descData, descLen)
        {
        }

        /// <summary>
        /// Steps from one descriptor to the next, taking each one's first byte as its size, and
        /// counts interface descriptors until the index-th is reached. It copies that one, then
        /// keeps stepping to collect up to NumberOfEndpoints endpoint descriptors into it. The walk
        /// stops on a zero length byte or when the next start reaches descLength or TotalLength. It
        /// never returns null.
        /// </summary>
        public UsbInterfaceDescriptor GetInterface(int index)
        {
            UsbInterfaceDescriptor interfaceDesc = null;
            UsbEndpointDescriptor endpointDesc = null;
            Byte[] tempDesc = null;
            // Starts at -1 so the first interface descriptor found becomes index 0.
            int intIndex = -1;
            int i = 0;
            // The walk starts with i at 0 and offset holding the header's own length, so i +
            // offset is always where the next descriptor starts.
            int offset = Length;
            int descType = 0;
            int epNum = 0;

            if (index < NumberOfInterfaces)
            {
                // Trace with a 9-byte header, a 9-byte interface at 9 and endpoints at 18 and 25,
                // asking for index 0: i becomes 9, the length read is 9, the type is interface,
                // intIndex becomes 0, and the loop exits.
                while (((descType != (byte)UsbDescriptorType.USB_DESC_INTERFACE) ||
                   (intIndex != index)) &&
                   (offset != 0) &&
                   ((i + offset) < descLength) &&
                   ((i + offset) < TotalLength))
                {
                    i += offset;
                    offset = ExtractByte(i);
                    descType = ExtractByte(i + 1);

                    if (descType == (byte)UsbDescriptorType.USB_DESC_INTERFACE)
                    {
                        intIndex++;
                    }
                }
                // Checking against descriptor.Length keeps Array.Copy inside the buffer even when
                // a length byte claims more than was received.
                if ((intIndex == index) && (descType == (byte)UsbDescriptorType.USB_DESC_INTERFACE) &&
                   ((i + offset) <= descriptor.Length))
                {
                    tempDesc = new Byte[offset];
                    Array.Copy(descriptor, i, tempDesc, 0, offset);
                    
                    interfaceDesc = new UsbInterfaceDescriptor(tempDesc, offset);
                    // Seeded with the endpoint type so the endpoint loop runs at least once.
                    descType = (int)UsbDescriptorType.USB_DESC_ENDPOINT;
                    // A descriptor of any other type ends this loop. Continuing the trace, i moves
                    // to 18 and then 25, and each 7-byte endpoint is added until epNum reaches the
                    // interface's endpoint count.
                    while ((descType == (int)UsbDescriptorType.USB_DESC_ENDPOINT) &&
                       (epNum < interfaceDesc.NumberOfEndpoints) &&
                       (offset != 0) &&
                       ((i + offset) < descLength) &&
                       ((i + offset) < TotalLength))
                    {
                        i += offset;
                        offset = ExtractByte(i);
                        descType = ExtractByte(i + 1);

                        if ((descType == (byte)UsbDescriptorType.USB_DESC_ENDPOINT) &&
                           ((i + offset) <= descriptor.Length))
                        {
                            tempDesc = new Byte[offset];
                            Array.Copy(descriptor, i, tempDesc, 0, offset);

                            endpointDesc = new UsbEndpointDescriptor(tempDesc, offset);
                            interfaceDesc.AddEndpoint(endpointDesc);
                            epNum++;
                        }
                    }
                }
            }
            if (interfaceDesc == null)
            {
                // Empty fallback: with descLength 0, every property of this interface reads 0.
                interfaceDesc = new UsbInterfaceDescriptor(new byte[0], 0);
            }
            return interfaceDesc;
        }

        public UInt16 TotalLength
        {
            get
            {
                // Read as two little-endian bytes at offsets 2 and 3. It also bounds the walk in
                // GetInterface.
                return ExtractUInt16(TOTAL_LEN_OFST);
            }
        }

        public byte NumberOfInterfaces
        {
            get
            {
                return ExtractByte(NUM_INTF_OFST);
            }
        }

        public byte ConfigurationValue
        {
            get
            {
                return ExtractByte(CONFIG_VAL_OFST);
            }
        }

        public byte StringIndex
        {
            get
            {
                return ExtractByte(STG_IDX_OFST);
            }
        }

        public byte Attributes
        {
            get
            {
                return ExtractByte(ATTRIBUTES_OFST);
            }
        }

        public byte MaxPower
        {
            get
            {
                return ExtractByte(MAX_POWER_OFST);
            }        
        }
    }
}
