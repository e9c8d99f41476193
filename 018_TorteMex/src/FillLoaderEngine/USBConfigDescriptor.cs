/*
 * Reads a configuration descriptor and the interface and endpoint descriptors that follow it in
 * the same buffer. GetInterface walks the buffer one descriptor at a time using each one's length
 * byte, counting interface descriptors until it reaches the requested index. It copies that
 * descriptor into a USBInterfaceDescriptor, then copies the endpoint descriptors right after it
 * and attaches them with AddEndpoint. A missing interface yields an empty descriptor whose fields
 * read 0, never null.
 */
using System;

namespace TorteMex.FillLoaderEngine
{
    public class USBConfigDescriptor : USBBaseDescriptor
    {
        public const int TOTAL_LEN_OFST = 2;
        public const int TOTAL_LEN_LEN = 2;
        public const int TOTAL_LEN_MAX = 1024;

        public const int NUM_INTF_OFST = 4;
        public const int NUM_INTF_LEN = 1;

        public const int CONFIG_VAL_OFST = 5;
        public const int CONFIG_VAL_LEN = 1;

        public const int STG_IDX_OFST = 6;
        public const int STG_IDX_LEN = 1;

        public const int ATTRIBUTES_OFST = 7;
        public const int ATTRIBUTES_LEN = 1;

        public const int MAX_POWER_OFST = 8;
        public const int MAX_POWER_LEN = 1;

        public USBConfigDescriptor(byte[] descData, int descLen)
            : base(USBDescriptorType.USB_DESC_CONFIGURATION, descData, descLen)
        {
        }

        public USBInterfaceDescriptor GetInterface(int index)
        {
            USBInterfaceDescriptor intf = null;
            USBEndpointDescriptor endpoint = null;

            byte[] raw = null;

            // Starts at -1 so the first interface descriptor found counts as index 0.
            int IntfCount = -1;
            int Position = 0;
            // Starts with the configuration descriptor's own length, so the first step moves past
            // it.
            int Length = this.Length;
            int DescType = 0;
            int EndptCount = 0;

            if (index < NumberOfInterfaces)
            {
                // Stops on reaching the index-th interface, on a zero length byte that would stop
                // the walk advancing, or when the next step would reach the end of the stored
                // bytes or of TotalLength. Example: config 9 bytes, interface at 9, 7-byte
                // endpoint at 18, interface at 25. For index 1 the walk visits 9, 18 and 25 and
                // stops there.
                while (((DescType != (int)USBDescriptorType.USB_DESC_INTERFACE) ||
                       (IntfCount != index)) && (Length != 0) &&
                       (Position + Length < descLength) &&
                       (Position + Length < TotalLength))
                {
                    // move down descriptor to next  interface descriptor
                    Position += Length;
                    Length = ExtractByte(Position);
                    DescType = ExtractByte(Position + 1);

                    if (DescType == (int)USBDescriptorType.USB_DESC_INTERFACE)
                    {
                        IntfCount++;
                    }
                }

                // If we found our interface, load it and load it's endpoint descriptors
                if ((IntfCount == index) && (DescType == (int)USBDescriptorType.USB_DESC_INTERFACE) &&
                    ((Position + Length) <= descriptor.Length))
                {
                    // load interface descriptor
                    raw = new byte[Length];
                    Array.Copy(descriptor, Position, raw, 0, Length);
                    intf = new USBInterfaceDescriptor(raw, Length);

                    // load endpoint descriptors that follow this interface

                    DescType = (int)USBDescriptorType.USB_DESC_ENDPOINT;
                    // Ends at the first descriptor that is not an endpoint or once
                    // NumberOfEndpoints have been added. An interface followed by another kind of
                    // descriptor can therefore get fewer endpoints than it declares.
                    while ((DescType == (int)USBDescriptorType.USB_DESC_ENDPOINT) &&
                            (EndptCount < intf.NumberOfEndpoints) && (Length != 0) &&
                            (Position + Length < descLength) &&
                            (Position + Length < TotalLength))
                    {
                        Position += Length;
                        Length = ExtractByte(Position);
                        DescType = ExtractByte(Position + 1);

                        // An endpoint that does not fit in the array is skipped without being
                        // counted, and the walk goes on.
                        if ((DescType == (int)USBDescriptorType.USB_DESC_ENDPOINT) &&
                            ((Position + Length) <= descriptor.Length))
                        {
                            raw = new byte[Length];
                            Array.Copy(descriptor, Position, raw, 0, Length);
                            endpoint = new USBEndpointDescriptor(raw, Length);
                            intf.AddEndpoint(endpoint);
                            EndptCount++;
                        }
                    }
                }
            }

            if (intf == null)
            {
                // the specified interface doesn't exist
                // return a dummy descriptor

                intf = new USBInterfaceDescriptor(new byte[0], 0);
            }

            return intf;
        }

        /// <summary>
        /// Combined length of this descriptor and those after it. GetInterface never steps past
        /// this bound.
        /// </summary>
        public ushort TotalLength
        {
            get { return (ExtractUInt16(TOTAL_LEN_OFST)); }
        }

        public byte NumberOfInterfaces
        {
            get { return (ExtractByte(NUM_INTF_OFST)); }
        }

        public byte ConfigurationValue
        {
            get { return (ExtractByte(CONFIG_VAL_OFST)); }
        }

        public byte StringIndex
        {
            get { return (ExtractByte(STG_IDX_OFST)); }
        }

        public byte Attributes
        {
            get { return (ExtractByte(ATTRIBUTES_OFST)); }
        }

        public byte MaxPower
        {
            get { return (ExtractByte(MAX_POWER_OFST)); }
        }

    }
}
