using System;
using System.Xml;

namespace VoiceAnnunciation
{
    public class Configulator
    {
        #region Constructor...

        /// <summary>
        /// Build a new Configulator
        /// </summary>
        public Configulator() { InitDefaults(); }

        #endregion  //Constructor...

        #region Properties...

        /// <summary>
        /// Mobile Device Remove Send Timeout
        /// </summary>
        public Int32 MobileRemoveSendTimout { get; set; }

        /// <summary>
        /// Mobile Device Remove Receive Timeout
        /// </summary>
        public Int32 MobileRemoveReceiveTimeout { get; set; }

        /// <summary>
        /// Portable Device Remove Send Timeout
        /// </summary>
        public Int32 PortableRemoveSendTimout { get; set; }

        /// <summary>
        /// Portable Device Remove Receive Timeout
        /// </summary>
        public Int32 PortableRemoveReceiveTimeout { get; set; }

        /// <summary>
        /// Mobile Extaction Request Send Timeout
        /// </summary>
        public Int32 MobileExtractionRequestSendTimeout { get; set; }

        /// <summary>
        /// Mobile Extaction Request Receive Timeout
        /// </summary>
        public Int32 MobileExtractionRequestReceiveTimeout { get; set; }

        /// <summary>
        /// Portable Extaction Request Send Timeout
        /// </summary>
        public Int32 PortableExtractionRequestSendTimeout { get; set; }

        /// <summary>
        /// Portable Extaction Request Receive Timeout
        /// </summary>
        public Int32 PortableExtractionRequestReceiveTimeout { get; set; }

        /// <summary>
        /// Mobile Extraction Receive Send Timeout
        /// </summary>
        public Int32 MobileExtractionReceiveSendTimeout { get; set; }

        /// <summary>
        /// Mobile Extraction Receive Receive Timeout
        /// </summary>
        public Int32 MobileExtractionReceiveReceiveTimeout { get; set; }

        /// <summary>
        /// Portable Extraction Receive Send Timeout
        /// </summary>
        public Int32 PortableExtractionReceiveSendTimeout { get; set; }

        /// <summary>
        /// Portable Extraction Receive Receive Timeout
        /// </summary>
        public Int32 PortableExtractionReceiveReceiveTimeout { get; set; }

        /// <summary>
        /// Mobile Mission Fill Send Send Timeout
        /// </summary>
        public Int32 MobileMissionFillSendSendTimout { get; set; }

        /// <summary>
        /// Mobile Mission Fill Send Receive Timeout
        /// </summary>
        public Int32 MobileMissionFillSendReceiveTimeout { get; set; }

        /// <summary>
        /// Portable Mission Fill Send Send Timeout
        /// </summary>
        public Int32 PortableMissionFillSendSendTimout { get; set; }

        /// <summary>
        /// Portable Mission Fill Send Receive Timeout
        /// </summary>
        public Int32 PortableMissionFillSendReceiveTimeout { get; set; }

        /// <summary>
        /// Mobile Mission Fill Install Send Timeout
        /// </summary>
        public Int32 MobileMissionFillInstallSendTimout { get; set; }

        /// <summary>
        /// Mobile Mission Fill Install Receive Timeout
        /// </summary>
        public Int32 MobileMissionFillInstallReceiveTimeout { get; set; }

        /// <summary>
        /// Portable Mission Fill Install Send Timeout
        /// </summary>
        public Int32 PortableMissionFillInstallSendTimout { get; set; }

        /// <summary>
        /// Portable Mission Fill Install Receive Timeout
        /// </summary>
        public Int32 PortableMissionFillInstallReceiveTimeout { get; set; }

        #endregion  //Properties...

        /// <summary>
        /// Read the configuration file.  Let's start with the remove timeouts
        /// </summary>
        public void ReadConfig()
        {
            // Any exception in this block discards everything already read and restores every
            // default, so a file is applied whole or not at all. A missing file, a missing
            // section, a missing attribute or one bad number all end in the defaults.
            try
            {
                //open the file
                XmlDocument doc = new XmlDocument();
                // This stops the loader from fetching external resources such as a DTD or entities
                // named in the file.
                doc.XmlResolver = null;
                // GetEntryAssembly returns null when there is no managed entry point, and the
                // exception that follows sends this method to the defaults.
                String executingPath = System.Reflection.Assembly.GetEntryAssembly().Location;
                String executingAssebmbly = System.Reflection.Assembly.GetEntryAssembly().ManifestModule.Name;
                // This strips the module name from the full path to leave the folder with its
                // trailing separator. For example, "C:\App\tool.exe" minus "tool.exe" gives
                // "C:\App\". Replace removes every occurrence of the name, not only the last one.
                String basePath = executingPath.Replace(executingAssebmbly, "");

                // The name is relative to the program's folder, not the current directory.
                doc.Load(basePath + "progConfig.xml");

                //first, let's zero-in on the remove elements
                {
                    // The tag is matched anywhere in the document and only the first match is
                    // read. If there is no such element, indexing gives null and the loop throws,
                    // so the defaults are used.
                    foreach (XmlNode node in doc.GetElementsByTagName("remove")[0].ChildNodes)
                    {
                        // Child names not listed here, along with whitespace and comment nodes,
                        // fall through and are ignored. If a device appears twice, the later one
                        // wins. If a device is absent, its properties keep their earlier values.
                        switch (node.Name)
                        {
                            case "mobileDevice":
                                {
                                    // A missing attribute gives null and throws. Text that is not
                                    // an integer, or that falls outside the Int32 range, also
                                    // throws. Any of these resets every property to its default.
                                    MobileRemoveSendTimout = Convert.ToInt32(node.Attributes["sendTimeout"].Value);
                                    MobileRemoveReceiveTimeout = Convert.ToInt32(node.Attributes["receiveTimeout"].Value);
                                    break;
                                } //mobile
                            case "portableDevice":
                                {
                                    // This follows the same rules as the mobile entry. The names
                                    // differ only in "Timout", so check the spelling when you
                                    // search.
                                    PortableRemoveSendTimout = Convert.ToInt32(node.Attributes["sendTimeout"].Value);
                                    PortableRemoveReceiveTimeout = Convert.ToInt32(node.Attributes["receiveTimeout"].Value);
                                    break;
                                } //portableDevice
                        } // switch
                    }
                }
                //now the extraction elements
                {
                    // This is the same lookup as the remove section. The first "extraction"
                    // element in the file supplies all four extraction pairs.
                    foreach (XmlNode node in doc.GetElementsByTagName("extraction")[0].ChildNodes)
                    {
                        switch (node.Name)
                        {
                            // Request and receive are separate child elements, each with its own
                            // send and receive pair.
                            case "mobileDeviceRequest":
                                {
                                    MobileExtractionRequestSendTimeout = Convert.ToInt32(node.Attributes["sendTimeout"].Value);
                                    MobileExtractionRequestReceiveTimeout = Convert.ToInt32(node.Attributes["receiveTimeout"].Value);
                                    break;
                                } //mobile
                            case "portableDeviceRequest":
                                {
                                    PortableExtractionRequestSendTimeout= Convert.ToInt32(node.Attributes["sendTimeout"].Value);
                                    PortableExtractionRequestReceiveTimeout = Convert.ToInt32(node.Attributes["receiveTimeout"].Value);
                                    break;
                                } //portableDevice
                            case "mobileDeviceReceive":
                                {
                                    MobileExtractionReceiveSendTimeout = Convert.ToInt32(node.Attributes["sendTimeout"].Value);
                                    MobileExtractionReceiveReceiveTimeout = Convert.ToInt32(node.Attributes["receiveTimeout"].Value);
                                    break;
                                } //mobile
                            case "portableDeviceReceive":
                                {
                                    PortableExtractionReceiveSendTimeout = Convert.ToInt32(node.Attributes["sendTimeout"].Value);
                                    PortableExtractionReceiveReceiveTimeout = Convert.ToInt32(node.Attributes["receiveTimeout"].Value);
                                    break;
                                } //portableDevice
                        }
                    }
                }
                //now the mission fill sends
                {
                    // The "missionFill" element supplies two phases, send and install, for each
                    // device type.
                    foreach (XmlNode node in doc.GetElementsByTagName("missionFill")[0].ChildNodes)
                    {
                        switch (node.Name)
                        {
                            // The property for this element's sendTimeout is named with a doubled
                            // "Send" because it is the send timeout of the send phase.
                            case "mobileDeviceSend":
                                {
                                    MobileMissionFillSendSendTimout = Convert.ToInt32(node.Attributes["sendTimeout"].Value);
                                    MobileMissionFillSendReceiveTimeout = Convert.ToInt32(node.Attributes["receiveTimeout"].Value);
                                    break;
                                } //mobile
                            case "portableDeviceSend":
                                {
                                    PortableMissionFillSendSendTimout = Convert.ToInt32(node.Attributes["sendTimeout"].Value);
                                    PortableMissionFillSendReceiveTimeout = Convert.ToInt32(node.Attributes["receiveTimeout"].Value);
                                    break;
                                } //portableDevice
                            // The install phase reads the same two attributes into the install
                            // properties.
                            case "mobileDeviceInstall":
                                {
                                    MobileMissionFillInstallSendTimout = Convert.ToInt32(node.Attributes["sendTimeout"].Value);
                                    MobileMissionFillInstallReceiveTimeout = Convert.ToInt32(node.Attributes["receiveTimeout"].Value);
                                    break;
                                } //mobile
                            case "portableDeviceInstall":
                                {
                                    PortableMissionFillInstallSendTimout = Convert.ToInt32(node.Attributes["sendTimeout"].Value);
                                    PortableMissionFillInstallReceiveTimeout = Convert.ToInt32(node.Attributes["receiveTimeout"].Value);
                                    break;
                                } //portableDevice
                        }
                    }
                }
            }
            catch (Exception)
            {
                //fall back to the defaults
                InitDefaults();
            }
        }

        #region Private Functionality...

        /// <summary>
        /// Default values
        /// </summary>
        private void InitDefaults()
        {
            // These values apply after construction and after any failed read, so every property
            // always holds a value even if ReadConfig is never called. Mobile and portable share
            // the same values here, but they differ later in the mission-fill send receive and
            // install receive values.
            MobileRemoveSendTimout = 4000;
            MobileRemoveReceiveTimeout = 10000;
            PortableRemoveSendTimout = 4000;
            PortableRemoveReceiveTimeout = 10000;

            MobileExtractionRequestSendTimeout = 3000;
            MobileExtractionRequestReceiveTimeout = 60000;
            PortableExtractionRequestSendTimeout = 3000;
            PortableExtractionRequestReceiveTimeout = 60000;

            // In the receive phase the send timeout is large and the receive timeout is small,
            // which is the reverse of the request phase. Keep the file's attributes in the same
            // roles.
            MobileExtractionReceiveSendTimeout = 600000;
            MobileExtractionReceiveReceiveTimeout = 100;
            PortableExtractionReceiveSendTimeout = 600000;
            PortableExtractionReceiveReceiveTimeout = 100;

            MobileMissionFillSendSendTimout = 600000;
            MobileMissionFillSendReceiveTimeout = 5000;
            PortableMissionFillSendSendTimout = 600000;
            PortableMissionFillSendReceiveTimeout = 100;

            MobileMissionFillInstallSendTimout = 3000;
            MobileMissionFillInstallReceiveTimeout = 30000;
            PortableMissionFillInstallSendTimout = 3000;
            PortableMissionFillInstallReceiveTimeout = 20000;
        }

        #endregion  //Private Functionality...
    }
}
