/*
 * Decodes a USB string descriptor, whose bytes after the two-byte header are UTF-16LE text, with
 * total length given by byte 0.
 */
using System;
using System.Text;

namespace TorteMex.FillLoaderEngine
{
    public class USBStringDescriptor : USBBaseDescriptor
    {
        public const int LANGUAGE_ENGLISH = 0x0409;
        public const int STRING_OFST = 2;

        public USBStringDescriptor(byte[] descData, int descLen)
            : base(USBDescriptorType.USB_DESC_STRING, descData, descLen)
        {
        }

        public override string ToString()
        {
            string str = "";

            // Requires a nonzero length byte within the stored data. For example, Length 10
            // decodes 8 bytes into 4 characters.
            if ((this.Length != 0) && (this.Length <= descLength))
            {
                str = Encoding.Unicode.GetString(descriptor, STRING_OFST, this.Length - STRING_OFST);
            }

            return (str);
        } 

    }
}
