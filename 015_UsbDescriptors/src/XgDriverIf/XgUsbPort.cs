#region Developer Notes
/**
 * Xg USB Port Class
 * 
 * Initializes a USB port specifically for the Xg device
 */
#endregion
#region Namespaces
using System;
using USBIOCOMLib;
using UsbDescriptors;
#endregion
namespace XgDriverIf
{
	/// <summary>
	/// Describes one enumerated USB device by its enumeration index. Initialize opens the device,
	/// reads its device and string descriptors to fill the product text, serial text, vendor and
	/// product IDs and path, then closes it again. Equality and hashing go by Path, while the
	/// factory matches open state by the ToString text.
	/// </summary>
	public class XgUsbPort : XgPort
	{
		/// <summary>
		/// Device interface GUID that XgUsbPortFactory passes to enumeration and to plug
		/// notifications.
		/// </summary>
		public const string XG_USB_GUID = "{693BEEDD-9767-47d8-8288-6B5FBA744B2B}";
        protected string product = null;
        protected string serial = null;
        protected ushort vendorId = 0x0;
        protected ushort productId = 0x0;
        protected string path = "";
        /// <summary>
        /// Set when opening fails with the in-use code, or when the device already reports a
        /// configuration above 0. CheckInUse also reports true while Open is set.
        /// </summary>
        protected bool inUse = false;
        /// <summary>
        /// -1 means no device. With -1, Initialize only resets the fields to their placeholders.
        /// </summary>
        protected int index = -1;

        /*
         * 
         *  PUBLIC METHODS
         * 
         */

		public XgUsbPort() : base(XgPortType.XGPORT_USB)
		{
            Initialize();
		}

		/// <summary>
		/// usbIndex is the enumeration position from XgUsbPortFactory.QueryUsbPorts, from 0 to
		/// count-1.
		/// </summary>
		public XgUsbPort(int usbIndex) : base(XgPortType.XGPORT_USB)
		{
            index = usbIndex;
            Initialize();
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }


        public string Product
        {
            get { return product; }
            set { product = value; }
        }


        public string Serial
        {
            get { return serial; }
            set { serial = value; }
        }


        protected override bool CheckInUse()
        {
            return inUse || this.Open;
        }

        public string Path
        {
            get { return path; }
        }


        public ushort VendorId
        {
            get { return vendorId; }
            set { vendorId = value; }
        }


        public ushort ProductId
        {
            get { return productId; }
            set { productId = value; }
        }

        /// <summary>
        /// Resets the fields to placeholders, then opens the device at index. It reads the device
        /// descriptor, then the product and serial strings in language 0x0409, then the current
        /// configuration. Each step runs only while err is 0, so a failure leaves the remaining
        /// placeholders in place. The handles are closed at the end.
        /// </summary>
        public void Initialize()
        {
            int err = 0;
            UsbDeviceDescriptor devDesc = null;
            UsbStringDescriptor strDesc = null;
            USBIOInterface3Class usbIo = null;
            USBIOInterface3Class usbIo2 = null;
            byte usbIndex = 0;
            // One 255-byte buffer serves every request. descLen is reset to 255 before each string
            // request because each call overwrites it with the byte count returned.
            Array desc = new byte[255];
            int descLen = 255;


            product = "<INVALID>";
            serial = "<INVALID>";
            path = "";
            vendorId = 0x0;
            productId = 0x0;

            if (index > -1)
            {
                usbIo = new USBIOInterface3Class();
                usbIo.OpenDevice(index, out err);
                // This specific error from OpenDevice marks the port in use with fixed display
                // text. err stays nonzero, so no descriptors are read.
                if (err == unchecked((int)0xE0001020))
                {
                    product = "UNITY XG DEVICE";
                    serial = "<IN USE>";
                    inUse = true;
                } 
                else if (err == 0)
                {
                    path = usbIo.DevicePathName;
                    // A second handle is opened only after the first open succeeds; it is closed
                    // again at the end.
                    usbIo2 = new USBIOInterface3Class();
                    usbIo2.OpenDevice(index, out err);
                }

                if (err == 0)
                {
                    usbIo.GetDeviceDescriptor(ref desc, ref descLen, ref err);
                    if (err == 0)
                    {
                        devDesc = new UsbDeviceDescriptor((Byte[])desc, descLen);
                    }
                    else
                    {
                        Console.WriteLine("Device Descriptor Error: " + usbIo.ErrorText(err));
                    }
                    // Vendor and product IDs are copied only when the device has a product string
                    // index.
                    if ((devDesc != null) && (devDesc.ProductStringIndex > 0) && (err == 0))
                    {
                        vendorId = devDesc.VendorId;
                        productId = devDesc.ProductId;
                        descLen = 255;
                        usbIo.GetStringDescriptor(ref desc, ref descLen, devDesc.ProductStringIndex, UsbStringDescriptor.LANGUAGE_ENGLISH, ref err);
                        if (err == 0)
                        {
                            strDesc = new UsbStringDescriptor((Byte[])desc, descLen);
                            product = strDesc.ToString();
                            descLen = 255;
                            // The serial string is requested only if the product string succeeded.
                            // The err check below covers both requests, so a product failure also
                            // logs a string error.
                            usbIo.GetStringDescriptor(ref desc, ref descLen, devDesc.SerialStringIndex, UsbStringDescriptor.LANGUAGE_ENGLISH, ref err);
                        }
                        if (err == 0)
                        {
                            strDesc = new UsbStringDescriptor((Byte[])desc, descLen);
                            serial = strDesc.ToString();
                        }
                        else
                        {
                            Console.WriteLine("String Descriptor Error: " + usbIo.ErrorText(err));
                        }
                        if (err == 0)
                        {
                            usbIo.GetConfiguration(ref usbIndex, ref err);
                            if (err == 0)
                            {
                                // A current configuration above 0 counts as in use; 0 clears
                                // inUse.
                                inUse = (usbIndex > 0);
                            }
                        }
                    }
                }
            }
            // usbIo2 exists only when the first open succeeded. usbIo exists whenever index was
            // above -1.
            if (usbIo2 != null)
            {
                usbIo2.CloseDevice();
            }
            if (usbIo != null)
            {
                usbIo.CloseDevice();
            }
        }

        public override string ToString()
        {
            // Example: product "ABC" and serial "123" give "ABC(S/N 123)". XgUsbPortFactory
            // compares ports by this text when it tracks open state.
            return product + "(S/N " + serial + ")";
        }

        public override bool Equals(object a)
        {
            XgUsbPort port = null;
            bool retVal = false;

            if (a is XgUsbPort)
            {
                port = (XgUsbPort)a;
                // Path stays "" for any port that failed to open or was reported in use, so such
                // ports all compare equal to each other.
                if (this.Path == port.Path)
                {
                    retVal = true;
                }
            }
            return retVal;
        }

        public override int GetHashCode()
        {
            // Adds the port type to the sum of the path's character codes. Equal paths give equal
            // sums, which keeps hashing consistent with Equals.
            int hash = (int)this.PortType;
            string pathName = this.Path;

            for (int i=0; i < pathName.Length; i++) 
            {
                hash += pathName[i];
            }
            return hash;
        }
	}
}
