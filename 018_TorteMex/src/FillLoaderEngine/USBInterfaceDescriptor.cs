/*
 * Reads an interface descriptor's fields and holds the endpoint descriptors that
 * USBConfigDescriptor.GetInterface attaches after it. Endpoints are kept in an array grown one
 * slot per add and capped at NumberOfEndpoints read from the descriptor's own bytes.
 */
using System;

namespace TorteMex.FillLoaderEngine
{
    public class USBInterfaceDescriptor : USBBaseDescriptor
    {
        public const int INTF_NUM_OFST = 2;
        public const int INTF_NUM_LEN = 1;

        public const int ALT_SETTG_OFST = 3;
        public const int ALT_SETTG_LEN = 1;

        public const int NUM_ENDP_OFST = 4;
        public const int NUM_ENDP_LEN = 1;

        public const int CLASS_OFST = 5;
        public const int CLASS_LEN = 1;

        public const int SUBCLASS_OFST = 6;
        public const int SUBCLASS_LEN = 1;

        public const int PROTOCOL_OFST = 7;
        public const int PROTOCOL_LEN = 1;

        public const int STG_IDX_OFST = 8;
        public const int STG_IDX_LEN = 1;

        public USBInterfaceDescriptor(byte[] descData, int descLen)
            : base(USBDescriptorType.USB_DESC_INTERFACE, descData, descLen)
        {
        }

        public byte InterfaceNumber
        {
            get { return (ExtractByte(INTF_NUM_OFST)); }
        }

        public byte AlternateSetting
        {
            get { return (ExtractByte(ALT_SETTG_OFST)); }
        }

        public byte NumberOfEndpoints
        {
            get { return (ExtractByte(NUM_ENDP_OFST)); }
        }

        /// <summary>
        /// Grows the array by one on each call. With NumberOfEndpoints 2, a third call is ignored
        /// without error. An interface declaring 0 endpoints, including an empty dummy, never
        /// allocates the array.
        /// </summary>
        public void AddEndpoint(USBEndpointDescriptor endpoint)
        {
            // save memory; allocate array on demand

            int epIdx = 0;

            if ((endpoints == null) && (NumberOfEndpoints > 0))
            {
                endpoints = new USBEndpointDescriptor[1];
                endpoints[epIdx] = endpoint;
            }
            else if ((endpoints != null) && (endpoints.Length < NumberOfEndpoints))
            {
                epIdx = endpoints.Length;
                Array.Resize(ref endpoints, epIdx + 1);
                endpoints[epIdx] = endpoint;
            }
        }

        /// <summary>
        /// Valid indices run from 0 up to the number of endpoints added. Larger ones return an
        /// empty descriptor whose fields read 0.
        /// </summary>
        public USBEndpointDescriptor GetEndpoint(int index)
        {
            USBEndpointDescriptor ep;

            if ((endpoints != null) && (index < endpoints.Length))
            {
                ep = endpoints[index];
            }
            else
            {
                // the specified end point doesn't exist
                // return a dummy descriptor

                ep = new USBEndpointDescriptor(new byte[0], 0);
            }

            return ep;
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

        public byte StringIndex
        {
            get { return (ExtractByte(STG_IDX_OFST)); }
        }


        /// <summary>
        /// Stays null until the first accepted AddEndpoint.
        /// </summary>
        private USBEndpointDescriptor[] endpoints;

    }
}
