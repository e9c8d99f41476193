using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace CodeLoaderDll
{
    /// <summary>
    /// Loads DEVICE lines from loadapp.txt and answers tag, product and mobile-radio queries from
    /// them.
    /// </summary>
    public class LoadAppTextHandler
    {
        ArrayList DeviceTagMap;

        public LoadAppTextHandler()
        {
            DeviceTagMap = new ArrayList();
        }

        public void PopulateTagMap()
        {   
            // Initialize the App Location Map.
            StringBuilder exeStr = new StringBuilder(Assembly.GetExecutingAssembly().Location);

            // Get the assembly name so we can scrub off the end of the path.
            string tempDllName = Assembly.GetExecutingAssembly().GetName().Name;

            // Take out the executable file name and put in the .txt file name.
            int ind = exeStr.ToString().LastIndexOf(tempDllName);
            // Cuts the path at the last occurrence of the assembly name, leaving its folder. For
            // example, C:\Tools\Loader.dll becomes C:\Tools\, and then loadapp.txt is appended.
            exeStr.Remove(ind, exeStr.ToString().Length - ind);
            exeStr.Append("loadapp.txt");
            string[] fromFile = null;
            try
            {
                // A read failure shows a message and leaves the map empty, so every later lookup
                // fails.
                fromFile = File.ReadAllLines(exeStr.ToString());
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Read Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Get the app names and locations into the loader application
            char[] delimiters = { ',' };
            foreach (string line in fromFile)
            {
                // Expected form: DEVICE,deviceId,prodName,appName,tagName,tagId, with a
                // case-sensitive prefix. Fewer than six fields, or a tagId outside 0-255, throws
                // out of this method. Lines read before that stay loaded.
                if (line.StartsWith("DEVICE"))
                {
                    string[] spl = line.Split(delimiters);
                    DeviceTagMapping tempLdr = new DeviceTagMapping();
                    tempLdr.deviceId = spl[1].Trim();
                    tempLdr.prodName = spl[2].Trim();
                    tempLdr.appName = spl[3].Trim();
                    tempLdr.tagName = spl[4].Trim();
                    tempLdr.tagId = byte.Parse(spl[5].Trim());

                    DeviceTagMap.Add(tempLdr);
                }
            }
        }

        public int NumItems { get { return DeviceTagMap.Count; } }

        /// <summary>
        /// Used to validate the tag coming down the serial port from the radio.
        /// There are two high level reasons the tag is here. One, the user *hard*
        /// selected a hardware/code mode combination and this is the line making
        /// sure what the radio says is what the program wants. Second, we have
        /// done a *soft* mode selection where code mode is determined by what the
        /// user has selected and the hardware device id is determined by checking
        /// the tag and if it's valid, setting the device id accordingly.
        /// </summary>
        public bool ValidateLoadCodeInputs(string devId, CodeMode mode, byte tag)
        {
            // Get the code string (eg "CAN", "ECP", "BAPP", "CAPP")
            string CodeString = GetAppStrFromCodeMode(mode);

            // Unmapped modes give null and CODE_MODE_NONE gives an empty string. Both fail
            // validation.
            if (CodeString == null || CodeString == String.Empty)
                return false;

            // Read around back in the logic table and return success if it's there.
            foreach (DeviceTagMapping ldr in DeviceTagMap)
            {
                // App name, device id and tag must all match exactly. The string comparisons are
                // case-sensitive.
                if ((CodeString == ldr.appName) &&
                     (devId == ldr.deviceId) &&
                      (tag == ldr.tagId))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the tag of the first matching entry. Returns 0 when nothing matches, which
        /// cannot be told apart from a configured tag of 0.
        /// </summary>
        public byte GetExpectedTag(string devId, CodeMode mode)
        {
            // Get the code string (eg "CAN", "ECP", "BAPP", "CAPP")
            string CodeString = GetAppStrFromCodeMode(mode);

            if (CodeString == null || CodeString == String.Empty)
                return 0;

            // Read around back in the logic table and return success if it's there.
            foreach (DeviceTagMapping ldr in DeviceTagMap)
            {
                if ((CodeString == ldr.appName) &&
                     (devId == ldr.deviceId))
                {
                    return ldr.tagId;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the product name of the first matching entry, or "None" when the mode or device
        /// is unknown.
        /// </summary>
        public string GetExpectedProduct(string devId, CodeMode mode)
        {
            string rstr = "None";

            // Get the code string (eg "CAN", "ECP", "BAPP", "CAPP")
            string CodeString = GetAppStrFromCodeMode(mode);

            if (CodeString == null || CodeString == String.Empty)
                return rstr;

            // Read around back in the logic table and return success if it's there.
            foreach (DeviceTagMapping ldr in DeviceTagMap)
            {
                if ((CodeString == ldr.appName) &&
                     (devId == ldr.deviceId))
                {
                    return ldr.prodName;
                }
            }
            return rstr;
        }

        /// <summary>
        /// True if any entry for devId has a product name starting or ending with M, in either
        /// case. Code mode is ignored.
        /// </summary>
        public bool GetIsMobileRadio(string devId)
        {
            string prodName = string.Empty;

            // Read around back in the logic table and return success if it's there.
            foreach (DeviceTagMapping ldr in DeviceTagMap)
            {
                if (devId == ldr.deviceId)
                {
                    prodName = ldr.prodName;

                    // Detect that this is a mobile radio if the first character is M or the last character is M.
                    if (prodName.ToUpper().StartsWith("M") || prodName.ToUpper().EndsWith("M"))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// BURNAPP and BOOTAPP both map to "BAPP". Modes not listed return null.
        /// </summary>
        private string GetAppStrFromCodeMode(CodeMode mode)
        {
            string CodeString = null;

            switch (mode)
            {
                case CodeMode.CODE_MODE_BURNAPP:    // Selecting burnapp is effectively BAPP in terms
                                                    // of validation and appfile location determination.
                case CodeMode.CODE_MODE_BOOTAPP:
                    CodeString = "BAPP";
                    break;
                case CodeMode.CODE_MODE_MCU:
                    CodeString = "MCU";
                    break;
                case CodeMode.CODE_MODE_CAN_CH721:
                    CodeString = "CAN";
                    break;
                case CodeMode.CODE_MODE_CAN_RHHC:
                    CodeString = "RHHC";
                    break;
                case CodeMode.CODE_MODE_OTP:
                    CodeString = "OTP";
                    break;
                case CodeMode.CODE_MODE_ECP:
                    CodeString = "ECP";
                    break;
                case CodeMode.CODE_MODE_VRB:
                    CodeString = "VRB";
                    break;
                case CodeMode.CODE_MODE_NONE:
                    CodeString = String.Empty;
                    break;
            }

            return CodeString;
        }
    }
}
