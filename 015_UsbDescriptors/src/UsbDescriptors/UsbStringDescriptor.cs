#region Developer Notes
/**
 * USB Descriptor Classes
 * 
 * These are used when querying devices to determine thier 
 * capabilities, common to Connect to Peripehrals.
 */
#endregion

#region Namespaces
using System.Text;
#endregion
namespace UsbDescriptors
{
    /// <summary>
    /// String descriptor: UTF-16LE text after a 2-byte header.
    /// </summary>
    public class UsbStringDescriptor : UsbBaseDescriptor
    {
        /// <summary>
        /// US English language ID used for string requests.
        /// </summary>
        public const int LANGUAGE_ENGLISH = 0x0409;
        public const int STRING_OFST = 2;

        public UsbStringDescriptor(byte[] descData, int descLen)
            : base(UsbDescriptorType.USB_DESC_STRING, descData, descLen)
        {
        }

        public override string ToString()
        {
            string retVal;

            // Uses the length byte inside the descriptor, not the buffer size; a string of 3
            // characters has length 8 and decodes bytes 2 to 7.
            if ((Length > 0) && (Length <= descLength))
            {
                retVal = System.Text.Encoding.Unicode.GetString(descriptor, STRING_OFST, Length-STRING_OFST);
            }
            else
            {
                retVal = "";
            }
            return retVal;
        }
    }
}
