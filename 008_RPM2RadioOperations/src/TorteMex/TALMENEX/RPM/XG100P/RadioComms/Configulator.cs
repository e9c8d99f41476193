/*
 * Holds integer send and receive timeout values for firmware transfer and install, and for several
 * other radio operations, and fills them from an XML file. The constructor runs InitDefaults
 * first, so every property has a value before any file is read. ReadConfig must then be called
 * explicitly. It loads progConfig.xml from the entry assembly's folder and goes through the
 * children of the first element of each section tag. For each child whose name it recognises, it
 * copies the sendTimeout and receiveTimeout attributes into one pair of properties. Any exception
 * during that read runs InitDefaults again, so a failed read never leaves file values mixed with
 * defaults.
 */
using System;
using System.Reflection;
using System.Xml;

namespace TorteMex.TALMENEX.RPM.XG100P.RadioComms
{
    /// <summary>
    /// Class that holds firmware configuration settings
    /// </summary>
    public class Configulator
    {
        /// <summary>
        /// Constructor that sets the defaults up
        /// </summary>
        public Configulator()
        {
            // This runs before a caller can read any property, so every timeout has a value even
            // if ReadConfig is never called. Later, ReadConfig overwrites only the pairs whose
            // elements it finds.
            InitDefaults();
        }

        #region MOBILE

        /// <summary>
        /// Set from the mobileDeviceSend child of the first firmware element. A child with the same
        /// name under missionFill sets the MissionFill properties instead.
        /// </summary>
        public int MobileSendFirmwareSendTimeout { get; set; }
        /// <summary>
        /// Set from the receiveTimeout attribute of that same mobileDeviceSend element under
        /// firmware.
        /// </summary>
        public int MobileSendFirmwareReceiveTimeout { get; set; }

        /// <summary>
        /// Set from the mobileDeviceInstall child of the first firmware element.
        /// </summary>
        public int MobileInstallFirmwareSendTimeout { get; set; }
        public int MobileInstallFirmwareReceiveTimeout { get; set; }

        #endregion

        #region PORTABLE

        /// <summary>
        /// The send pair comes from portableDeviceSend and the install pair from
        /// portableDeviceInstall, both direct children of the first firmware element.
        /// </summary>
        public int PortableSendFirmwareSendTimeout { get; set; }
        public int PortableSendFirmwareReceiveTimeout { get; set; }
        public int PortableInstallFirmwareSendTimeout { get; set; }
        public int PortableInstallFirmwareReceiveTimeout { get; set; }


        #endregion

        #region CONTROL HEAD

        /// <summary>
        /// The send pair comes from controlHeadSend and the install pair from controlHeadInstall,
        /// both under the first firmware element.
        /// </summary>
        public int ControlHeadSendFirmwareSendTimeout { get; set; }
        public int ControlHeadSendFirmwareReceiveTimeout { get; set; }

        public int ControlHeadInstallFirmwareSendTimeout { get; set; }
        public int ControlHeadInstallFirmwareReceiveTimeout { get; set; }

        #endregion

        #region ENCRYPTION MODULE

        /// <summary>
        /// Set from the encryptionModSend child of the first firmware element, in the same loop as
        /// the device firmware values.
        /// </summary>
        public int EncryptionModSendModSendTimeout { get; set; }
        public int EncryptionModSendModReceiveTimeout { get; set; }

        /// <summary>
        /// Set from the encryptionModInstall child of the first firmware element.
        /// </summary>
        public int EncryptionModInstallModSendTimeout { get; set; }
        public int EncryptionModInstallModReceiveTimeout { get; set; }

        #endregion

        #region DEFAULT FILL

        /// <summary>
        /// This is the Mobile  Default Fill Send Timeout
        /// </summary>
        public int MobileDefaultFillSendTimout { get; set; }

        /// <summary>
        /// This is the Mobile default fill receive timeout
        /// </summary>
        public int MobileDefaultFillReceiveTimout { get; set; }

        /// <summary>
        /// This is the Protable  Default  Fill Send Timeout
        /// </summary>
        public int PortableDefaultFillSendTimout { get; set; }

        /// <summary>
        /// This is the Protable default fill receive timeout
        /// </summary>
        public int PortableDefaultFillReceiveTimout { get; set; }

        #endregion

        #region ACTIVATION

        /// <summary>
        /// This is the mobile activation send timeout
        /// </summary>
        public int MobileActivationSendTimeout { get; set; }

        /// <summary>
        /// This is the mobile activation receive timeout
        /// </summary>
        public int MobileActivationReceiveTimeout { get; set; }

        /// <summary>
        /// This is the portable activation send timeout
        /// </summary>
        public int PortableActivationSendTimeout { get; set; }

        /// <summary>
        /// This is the portbale activation receive timeout
        /// </summary>
        public int PortableActivationReceiveTimeout { get; set; }

        #endregion  ACTIVATION

        #region Remove

        /// <summary>
        /// This is the mobile remove send timeout
        /// </summary>
        public int MobileRemoveSendTimout { get; set; }

        /// <summary>
        /// This is the mobile remove receive timeout
        /// </summary>
        public int MobileRemoveReceiveTimeout { get; set; }

        /// <summary>
        /// This is the portable remove send timeout
        /// </summary>
        public int PortableRemoveSendTimout { get; set; }

        /// <summary>
        /// This is the portbale remove receive timeout
        /// </summary>
        public int PortableRemoveReceiveTimeout { get; set; }


        #endregion  Remove

        #region Extraction

        /// <summary>
        /// This is the mobile extraction request send timeout
        /// </summary>
        public int MobileExtractionRequestSendTimeout { get; set; }

        /// <summary>
        /// This is the mobile extraction request receive timeout
        /// </summary>
        public int MobileExtractionRequestReceiveTimeout { get; set; }

        /// <summary>
        /// This is the portable extraction request send timeout
        /// </summary>
        public int PortableExtractionRequestSendTimeout { get; set; }

        /// <summary>
        /// This is the portable extraction request receive timeout
        /// </summary>
        public int PortableExtractionRequestReceiveTimeout { get; set; }

        /// <summary>
        /// This is the mobile extraction receive send timeout
        /// </summary>
        public int MobileExtractionReceiveSendTimeout { get; set; }

        /// <summary>
        /// This is the mobile extraction receive receive timeout
        /// </summary>
        public int MobileExtractionReceiveReceiveTimeout { get; set; }

        /// <summary>
        /// This is the portable extraction receive send timeout
        /// </summary>
        public int PortableExtractionReceiveSendTimeout { get; set; }

        /// <summary>
        /// This is the portable extraction receive receive timeout
        /// </summary>
        public int PortableExtractionReceiveReceiveTimeout { get; set; }


        #endregion Extraction

        #region MissionFill

        /// <summary>
        /// This is the mobile MissionFill Send Timeout
        /// </summary>
        public int MobileMissionFillSendSendTimout { get; set; }

        /// <summary>
        /// This is the Mobile MissionFill receive timeout
        /// </summary>
        public int MobileMissionFillSendReceiveTimeout { get; set; }

        /// <summary>
        /// This is the Protable  MissionFill Send Timeout
        /// </summary>
        public int PortableMissionFillSendSendTimout { get; set; }

        /// <summary>
        /// This is the Protable MissionFill receive timeout
        /// </summary>
        public int PortableMissionFillSendReceiveTimeout { get; set; }

        /// <summary>
        /// This is the mobile MissionFill install Send Timeout
        /// </summary>
        public int MobileMissionFillInstallSendTimout { get; set; }

        /// <summary>
        /// This is the Mobile MissionFill install receive timeout
        /// </summary>
        public int MobileMissionFillInstallReceiveTimeout { get; set; }

        /// <summary>
        /// This is the Protable  MissionFill install Send Timeout
        /// </summary>
        public int PortableMissionFillInstallSendTimout { get; set; }

        /// <summary>
        /// This is the Protable MissionFill install receive timeout
        /// </summary>
        public int PortableMissionFillInstallReceiveTimeout { get; set; }

        #endregion MissionFill

        #region LTE Loadcode

        /// <summary>
        /// The XML read fills these values from children of the first ltesoftwareloadcode element,
        /// or from children of the first firmware element when there is no such element.
        /// </summary>
        public int LTESoftwarePowerOnSendTimeout { get; set; }

        /// <summary>
        /// Set together with LTESoftwarePowerOnSendTimeout, from the receiveTimeout attribute of
        /// the ltepoweronsend element.
        /// </summary>
        public int LTESoftwarePowerOnReciveTimeout { get; set; }

        /// <summary>
        /// Both this and LTESoftwareReceiveLoadcodeTimeout come from the ltefilesend element.
        /// </summary>
        public int LTESoftwareSendLoadcodeFileTimeout { get; set; }

        public int LTESoftwareReceiveLoadcodeTimeout { get; set; }

        public int LTESoftwareInstallSendTimeout { get; set; }

        public int LTESoftwareInstallReciveTimeout { get; set; }

		#endregion LTE Loadcode



		/// <summary>
		///  This method reads the xml document
		/// </summary>
		public void ReadConfig()
        {
            // Every failure inside this block lands in the single catch below, and the caller is
            // never told. That includes a missing file, a missing section or attribute, and
            // non-numeric or out-of-range text.
            try
            {

                XmlDocument readDocument = new XmlDocument();
                // String.Replace removes the manifest module's file name from the entry assembly's
                // full location. What remains is the folder path with its trailing separator, so
                // the file is looked for beside the executable, not in the current working
                // directory.
                string strPath = System.Reflection.Assembly.GetEntryAssembly().Location.Replace(System.Reflection.Assembly.GetEntryAssembly().ManifestModule.Name, "");

                // XmlDocument.Load throws if the file is missing or is not well-formed XML. In
                // either case the catch restores all defaults.
                readDocument.Load(strPath + "progConfig.xml");

                //get firmware nodes
                XmlNodeList firmwareNodes = readDocument.GetElementsByTagName("firmware");

                // GetElementsByTagName searches the whole document, so only the first firmware
                // element in document order is used, wherever it is nested. If there is none,
                // firmwareNodes[0] is null and reading ChildNodes throws.
                foreach (XmlNode xn in firmwareNodes[0].ChildNodes)
                {
                    // Names are matched case-sensitively. Text nodes, comments and unknown
                    // elements match no case and are skipped without touching their Attributes. If
                    // a recognised child appears twice, the later one wins.
                    switch (xn.Name)
                    {
                        case "encryptionModSend":
                            // If an attribute is missing, the indexer returns null and .Value
                            // throws. Convert.ToInt32 throws on non-numeric text and on values
                            // outside the Int32 range. It accepts surrounding whitespace and a
                            // sign, so a file can set a negative timeout.
                            EncryptionModSendModSendTimeout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            EncryptionModSendModReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;
                        case "encryptionModInstall":
                            EncryptionModInstallModSendTimeout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            EncryptionModInstallModReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;
                        case "mobileDeviceSend":
                            MobileSendFirmwareSendTimeout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            MobileSendFirmwareReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;
                        case "mobileDeviceInstall":
                            MobileInstallFirmwareSendTimeout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            MobileInstallFirmwareReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;
                        case "portableDeviceSend":
                            PortableSendFirmwareSendTimeout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            PortableSendFirmwareReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;
                        case "portableDeviceInstall":
                            PortableInstallFirmwareSendTimeout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            PortableInstallFirmwareReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;
                        case "controlHeadSend":
                            ControlHeadSendFirmwareSendTimeout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            ControlHeadSendFirmwareReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;
                        case "controlHeadInstall":
                            ControlHeadInstallFirmwareSendTimeout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            ControlHeadInstallFirmwareReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;
                    }
                }

                //  get LTE  Loadcode  timeout settings
                XmlNodeList ltesoftwareloadcodeTimeout = readDocument.GetElementsByTagName("ltesoftwareloadcode");

                // This loops over the children of the first LTE element found just above, or over
                // the firmware children when the document has no LTE element.
                foreach (XmlNode xn in (ltesoftwareloadcodeTimeout.Count > 0 ? ltesoftwareloadcodeTimeout[0] : firmwareNodes[0]).ChildNodes)
                {
                    // These three names are looked for only in this loop. In the fallback case
                    // they must be direct children of firmware itself, and the firmware children
                    // handled above are skipped here.
                    switch (xn.Name)
                    {
                        case "ltepoweronsend":
                            LTESoftwarePowerOnSendTimeout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            LTESoftwarePowerOnReciveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;
                        case "ltefilesend":
                            LTESoftwareSendLoadcodeFileTimeout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            LTESoftwareReceiveLoadcodeTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;
                        // Matching is exact, so a child named lteInstallSend would be ignored and
                        // both install values would keep their previous settings.
                        case "lteInstallsend":
                            LTESoftwareInstallSendTimeout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            LTESoftwareInstallReciveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;

                    }
                }

                //get default fill nodes
                XmlNodeList defaultnodes = readDocument.GetElementsByTagName("defaultFill");

                // The defaultFill, activation, remove, extraction and missionFill sections are
                // each required. If any is absent, [0] yields null and the read throws. Every
                // value then reverts to its default, including firmware and LTE values already
                // read.
                foreach (XmlNode xn in defaultnodes[0].ChildNodes)
                {
                    switch (xn.Name)
                    {
                        // The names mobileDevice and portableDevice are reused under defaultFill,
                        // activation and remove. Only the enclosing section decides which property
                        // pair they set.
                        case "mobileDevice":
                            MobileDefaultFillSendTimout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            MobileDefaultFillReceiveTimout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;

                        case "portableDevice":
                            PortableDefaultFillSendTimout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            PortableDefaultFillReceiveTimout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;
                    }
                }

                XmlNodeList activationNode = readDocument.GetElementsByTagName("activation");

                // Only the first activation element counts. A second activation element elsewhere
                // in the document is never read.
                foreach (XmlNode xn in activationNode[0].ChildNodes)
                {
                    switch (xn.Name)
                    {
                        case "mobileDevice":
                            MobileActivationSendTimeout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            MobileActivationReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;

                        case "portableDevice":
                            PortableActivationSendTimeout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            PortableActivationReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;
                    }
                }

                XmlNodeList removeNode = readDocument.GetElementsByTagName("remove");

                // The remove section follows the same pattern as defaultFill and activation. Only
                // the property names differ.
                foreach (XmlNode xn in removeNode[0].ChildNodes)
                {
                    switch (xn.Name)
                    {
                        case "mobileDevice":
                            MobileRemoveSendTimout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            MobileRemoveReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;

                        case "portableDevice":
                            PortableRemoveSendTimout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            PortableRemoveReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;
                    }
                }

                XmlNodeList extractionNode = readDocument.GetElementsByTagName("extraction");

                // The four extraction children set independent pairs. The file may supply any
                // subset, and absent ones keep their current values.
                foreach (XmlNode xn in extractionNode[0].ChildNodes)
                {
                    switch (xn.Name)
                    {
                        case "mobileDeviceRequest":
                            MobileExtractionRequestSendTimeout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            MobileExtractionRequestReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;

                        case "portableDeviceRequest":
                            PortableExtractionRequestSendTimeout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            PortableExtractionRequestReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;
                        case "mobileDeviceReceive":
                            MobileExtractionReceiveSendTimeout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            MobileExtractionReceiveReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;

                        case "portableDeviceReceive":
                            PortableExtractionReceiveSendTimeout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            PortableExtractionReceiveReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;
                    }
                }

                XmlNodeList missionNode = readDocument.GetElementsByTagName("missionFill");

                // These child names are the same ones used under firmware. Because only the
                // children of the first missionFill element are iterated, they set the MissionFill
                // pairs and leave the firmware pairs alone.
                foreach (XmlNode xn in missionNode[0].ChildNodes)
                {
                    switch (xn.Name)
                    {
                        case "mobileDeviceSend":
                            MobileMissionFillSendSendTimout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            MobileMissionFillSendReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;

                        case "portableDeviceSend":
                            PortableMissionFillSendSendTimout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            PortableMissionFillSendReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;
                        case "mobileDeviceInstall":
                            MobileMissionFillInstallSendTimout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            MobileMissionFillInstallReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;

                        case "portableDeviceInstall":
                            PortableMissionFillInstallSendTimout = Convert.ToInt32(xn.Attributes["sendTimeout"].Value);
                            PortableMissionFillInstallReceiveTimeout = Convert.ToInt32(xn.Attributes["receiveTimeout"].Value);
                            break;
                    }
                }
            }
            catch (Exception)
            {
				//should not happen. but if it does it will default to these values.
				InitDefaults();
            }


        }

        /// <summary>
        /// This init's to the default values
        /// </summary>
        private void InitDefaults()
        {
            // Encryption Module
            EncryptionModSendModSendTimeout = 200000;
            // ReadConfig can set every property, and every one is assigned in this method. That is
            // why the catch in ReadConfig fully erases a partial read.
            // EncryptionModSendModSendTimeout, set just above, defaults to 200000.
            EncryptionModSendModReceiveTimeout = 100;
            EncryptionModInstallModSendTimeout = 3000;
            EncryptionModInstallModReceiveTimeout = 30000;

            //Mobile
            MobileSendFirmwareSendTimeout = 20 * 60000;
            // MobileSendFirmwareSendTimeout is 20 * 60000 = 1,200,000. The install pair works out
            // to 600,000 and 1,200,000.
            MobileSendFirmwareReceiveTimeout = 100;
            MobileInstallFirmwareSendTimeout = 10 * 60000;
            MobileInstallFirmwareReceiveTimeout = 20 * 60000;

            //Portable
            PortableSendFirmwareSendTimeout = 7 * 60000;
            // The portable send timeout above is 7 * 60000 = 420,000. The install receive default
            // of 3,500,000 is the second largest default in this method.
            PortableSendFirmwareReceiveTimeout = 100;
            PortableInstallFirmwareSendTimeout = 3000;
            PortableInstallFirmwareReceiveTimeout = 3500000;

            //Control head
            ControlHeadSendFirmwareSendTimeout = 10 * 60000;
            // The control head send and install-receive defaults are both 10 * 60000 = 600,000.
            ControlHeadSendFirmwareReceiveTimeout = 100;
            ControlHeadInstallFirmwareSendTimeout = 3000;
            ControlHeadInstallFirmwareReceiveTimeout = 10 * 60000;

            LTESoftwarePowerOnSendTimeout = 40000;
            LTESoftwarePowerOnReciveTimeout = 40000;
            // 100 * 60000 = 6,000,000 is the largest default here. It is still far below the Int32
            // maximum of 2,147,483,647, and a file value above that maximum makes Convert.ToInt32
            // throw.
            LTESoftwareSendLoadcodeFileTimeout = 100 * 60000;
            LTESoftwareReceiveLoadcodeTimeout = 35000;

            LTESoftwareInstallSendTimeout = 10000;
            // The LTE install receive default is 1,850,000, while the install send default is
            // 10000.
            LTESoftwareInstallReciveTimeout = 1850000;

            //Default Fill
            MobileDefaultFillSendTimout = 3000;
            // 2 * 60000 evaluates to 120,000, which the mobile activation receive default below
            // also uses. The portable default fill receive is lower, at 45000.
            MobileDefaultFillReceiveTimout = 2 * 60000;
            PortableDefaultFillSendTimout = 3000;
            PortableDefaultFillReceiveTimout = 45000;

            //Activation
            MobileActivationSendTimeout = 60000;
            MobileActivationReceiveTimeout = 120000;
            PortableActivationSendTimeout = 60000;
            PortableActivationReceiveTimeout = 90000;

            //remove 
            MobileRemoveSendTimout = 4000;
            MobileRemoveReceiveTimeout = 10000;
            PortableRemoveSendTimout = 40000;
            PortableRemoveReceiveTimeout = 200000;

            //Extraction
            MobileExtractionRequestSendTimeout = 5000;
            MobileExtractionRequestReceiveTimeout = 60000;
            PortableExtractionRequestSendTimeout = 5000;
            PortableExtractionRequestReceiveTimeout = 60000;
            // 10 * 60000 = 600,000 is the send timeout for both mobile and portable extraction
            // receive. Each is paired with a receive timeout of only 100.
            MobileExtractionReceiveSendTimeout = 10 * 60000;
            MobileExtractionReceiveReceiveTimeout = 100;
            PortableExtractionReceiveSendTimeout = 10 * 60000;
            PortableExtractionReceiveReceiveTimeout = 100;

            //MissionFill
            MobileMissionFillSendSendTimout = 10 * 60000;
            MobileMissionFillSendReceiveTimeout = 5000;
            PortableMissionFillSendSendTimout = 10 * 60000;
            PortableMissionFillSendReceiveTimeout = 1000;
            MobileMissionFillInstallSendTimout = 60000;
            // By normal precedence this is (2 * 60000) + 40000 = 160,000.
            MobileMissionFillInstallReceiveTimeout = 2 * 60000 + 40000;
            PortableMissionFillInstallSendTimout = 200000;
            PortableMissionFillInstallReceiveTimeout = 200000;
        }
    }
}
