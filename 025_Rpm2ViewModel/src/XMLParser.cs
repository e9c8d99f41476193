/*
 * Moves radio personality settings between a platform-configuration XML document and a native
 * personality object that is reached through raw pointers. Parsing walks the children of the
 * platform-config node in document order. It maps each element name to an enumOptions value and
 * passes the node to one or more readers. Each reader fetches or creates a native sub-object,
 * caches its pointer in a field, and writes attribute values into it at fixed byte offsets. After
 * the walk, PopulateModelFromXML hands the cached sub-objects back to the personality.
 * PopulateXMLFromModel goes the other way: it re-fetches the sub-objects and runs one writer per
 * section to copy the stored values into the XML, and _radioName steers branches in both
 * directions.
 */
using ATL;
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;
using static Module1;

namespace RPM2_ViewModel
{
    //XMLParser
    public partial class XMLParser : IDisposable
    {
        /// <summary>
        /// Readers fill sub-objects of the native personality through raw pointers at fixed byte
        /// offsets. Each reader's offsets must match the matching UpdateValues writer and lie
        /// within the byte count passed to NewObject when that sub-object is created.
        /// </summary>
        private XmlDocument _xmlDocument;
        /// <summary>
        /// Parent of the configuration sections. ParseXMLDocumentObject walks its children, and the
        /// writers look up their section under it with SelectSingleNode. When it is null the walk
        /// is skipped, and most writers end up with a null section node, so their SetAttributeValue
        /// calls change nothing.
        /// </summary>
        private XmlNode _platformConfigNode;
        /// <summary>
        /// Emptied by InitializeXMLParser, and again by IsDaytonaXmlString when the user chooses to
        /// convert to the default Daytona XML.
        /// </summary>
        private string _data;
        /// <summary>
        /// Direction flag; InitializeXMLParser starts it at None.
        /// </summary>
        private enum enumOperation
        { None, Read, Write };

        /// <summary>
        /// One value per recognised top-level section. GetOptionFromXMLNodeName produces a value
        /// from an element name, and ParseXMLDocumentObject switches on it. OptionsNone stands for
        /// any name that is not recognised; it lands in the switch's default case, so that node is
        /// skipped.
        /// </summary>
        private enum enumOptions
        {
            OptionsNone,
            AccessoryDeviceOptions,
            ProgrammableButtonOptions,
            AudioSettingOption,
            BluetoothSettingOptions,
            GPSSettingOptions,
            MiscellaneousSettingOptions,
            ClockSettingOptions,
            PowerUpOptions,
            PINConfigOptions,
            ProgrammableSwitchesOptions,
            StatusIconsOptions,
            NetworkConfigOptions,
            EclipseProgrammableButtons,
            MenuConfigOptions,
            MandownOptions,
            CustomProgramableMenus,
            UserAliasList,
            ExternalIOOptions,
            DNP3RoutingTable,
            OtarOptions,
            EmergencyCheckInTimerOptions,
            HazardConfigOptions,
            SelfcheckConfigOptions,
            VRMobileOptions,
            ShortMenuOptions,
            ICSConfigOptions,
            EventLogOptions,
            VideoSettingOptions,
            OptionButtonConfig,
            SerialTunnelingTable,
            Overrides
        };

        private enumOperation _enumOperation;

        /// <summary>
        /// The native personality. Readers fetch sub-objects from it with PersonalityGetOption, and
        /// PopulateModelFromXML stores them back with PersonalitySetOption. InitializeXMLParser
        /// sets it to null, and PopulateModelFromXML does nothing while it stays null.
        /// </summary>
        unsafe CPersonality* _cPersonality;
        /// <summary>
        /// Cached sub-object pointers, one per native option class. A reader sets its pointer on
        /// first use, and readers for other sections reuse it. Sections that share a sub-object
        /// therefore write into the same memory: supervisory options come from both miscConfig and
        /// manDownConfig, and general options from both audioConfig and miscConfig. When two
        /// sections set the same offset, the section that comes later in the document wins.
        /// </summary>
        unsafe CAccessoryDevice* _cAccessoryDevice;
        unsafe CAlertOpts* _cAlertOpts;
        unsafe CMandown* _cMandown;
        unsafe CGenRadioOpts* _cGenOpts;
        unsafe CBluetooth* _cBluetooth;
        unsafe CProgButtons* _cProgButtons;
        unsafe CAudioSettings* _cAudioSettings;
        unsafe CGPSSettings* _cGPSSettings;
        unsafe CBatterySettings* _cBatterySettings;
        unsafe CClockSettings* _cClockSettings;
        unsafe CDisplaySettings* _cDisplaySettings;
        unsafe CPortableoptions* _cPortableOption;
        unsafe CPowerUpOpts* _cPowerUpOpts;
        unsafe CEclipseProgButton* _cEclipseProgButton;
        unsafe CProgrammableStatusIconOption* _cProgrammableStatusIconOption;
        unsafe CProgrammableSwitches* _cProgrammableSwitches;
        unsafe CNetworkConfig* _cNetworkOption;
        unsafe CCustomMenuoptions* _cCustomMenu;
        unsafe CAliasList* _cAliasList;
        unsafe CEmerChkTOpts* _cEmrChkInTimer;
        unsafe CAlarmOpts* _cExtIO;
        unsafe CDataOpts* _cDataOpts;
        unsafe CVoiceAnnunciation* _cVAOption;
        unsafe COTARArray* _cOtarList;
        unsafe CHazardModeOpts* _cHazardOpts;
        unsafe CSelfcheckModeOpts* _cSelfcheckOpts;
        /// <summary>
        /// Filled by both GetModelForSupervisorySettingsFromMiscXML and
        /// GetModelForSupervisoryOptionsFromMandownXML. The two readers write different bytes of
        /// the same 88-byte block.
        /// </summary>
        unsafe CSupervisoryOpts* _cSupervisoryOpts;
        unsafe CVRMobileModeOpts* _cVRMobileModeOpts;
        unsafe CTimerOpts* _cTimerOpts;
        unsafe CIncidentCommandOpts* _cIncidentCommandOpts;
        unsafe CEventLoggingOpts* _cEventLogOpts;
        unsafe CStatus* _cStatusMsgOpts;
        unsafe CVideoSettingOpts* _cVideoSettingOpts;
        /// <summary>
        /// Radio type tested by IsDaytona, IsMobile, IsXLPortable, IsDaytonaXmlString and the
        /// switch statements in the supervisory readers. Readers and writers skip or change fields
        /// according to it, so it has to hold the right radio before a parse or write pass starts.
        /// </summary>
        private RPM2_Utilities.Radios _radioName;
        /// <summary>
        /// Both objects are filled from audioEioOutput elements. An output whose func is the
        /// external-speaker value goes to _cExtSpkrOpts; any other output goes to _cPubAddOpts.
        /// </summary>
        unsafe CExtSpkrOpts* _cExtSpkrOpts;
        unsafe CPubAddOpts* _cPubAddOpts;

        //XML Parser Constructor w/ Radio Type
        public XMLParser(Radios value)
        {
            // The radio type is stored before InitializeXMLParser runs. InitializeXMLParser does
            // not touch _radioName, so the value survives the reset.
            _radioName = value;
            InitializeXMLParser();
        }

        /// <summary>
        /// _radioName keeps the default value of the Radios enum until RadioName is assigned.
        /// </summary>
        public XMLParser()
        {
            InitializeXMLParser();
        }

        /// <summary>
        /// Changing the radio type only affects which branches the next parse or write pass takes.
        /// Nothing already parsed or written is redone.
        /// </summary>
        public RPM2_Utilities.Radios RadioName
        {
            get { return _radioName; }
            set { _radioName = value; }
        }

        /// <summary>
        /// Clears the personality and the cached sub-object pointers, so the first reader of each
        /// section fetches its sub-object through PersonalityGetOption.
        /// </summary>
        unsafe void InitializeXMLParser()
        {
            _xmlDocument    = null;
            _platformConfigNode = null;
            _data = string.Empty;
            _enumOperation = enumOperation.None;
            // With the personality null, PopulateModelFromXML hands nothing back, and
            // PersonalityGetOption receives a null personality until one is assigned.
            _cPersonality = null;
            _cAccessoryDevice = null;
            _cMandown = null;
            _cGenOpts = null;
            _cBluetooth = null;
            _cProgButtons = null;
            _cAudioSettings = null;
            _cGPSSettings = null;
            _cBatterySettings = null;
            _cClockSettings = null;
            _cDisplaySettings = null;
            _cPortableOption = null;
            _cPowerUpOpts = null;
            _cEclipseProgButton = null;
            _cProgrammableStatusIconOption = null;
            _cNetworkOption = null;
            _cAliasList = null;
            _cVAOption = null;
            _cCustomMenu = null;
            _cExtIO = null;
            _cAlertOpts = null;
            _cOtarList = null;
            _cEmrChkInTimer = null;
            _cHazardOpts = null;
            _cSelfcheckOpts = null;
            _cTimerOpts = null;
            _cIncidentCommandOpts = null;
            _cEventLogOpts = null;
            _cStatusMsgOpts = null;
            _cVideoSettingOpts = null;
        }

        //
        //  Name:    ParseXMLDocumentObject
        //  Inputs:  None
        //  Outputs: None
        //  Description: Populate the CPersonality from the XML.
        //
        unsafe void ParseXMLDocumentObject(PersonalityModel persMod = null)
        {
            // LoadXMLDocumentObject runs outside the try block, so an exception from it reaches
            // the caller directly instead of the message box in the catch below.
            LoadXMLDocumentObject();
            try
            {
                XmlNode          xmlNodeTemp;
                XmlNodeList      xmlNodeList;
                enumOptions      option;

                // Without a platform-config node nothing is read and PopulateModelFromXML is not
                // called, so the personality is left as it was.
                if (_platformConfigNode != null)
                {
                    xmlNodeList = _platformConfigNode.ChildNodes;
                    // Runs once before the section walk, whatever sections the document contains.
                    SetPropertiesForLanguagePreferences();
                    // Sections are handled in document order. A reader that fails shows a message
                    // through ThrowErrorMessage inside its own catch and then returns. The walk
                    // continues with the next section, and the failed section keeps the bytes it
                    // wrote before the failure.
                    foreach (XmlNode xmlNode in xmlNodeList)
                    {
                        xmlNodeTemp = xmlNode;
                        // Example: an element named manDownConfig gives MandownOptions, which runs
                        // three readers on the same node. A name such as Foo gives OptionsNone and
                        // reaches the default case, so the element is ignored.
                        option = GetOptionFromXMLNodeName(xmlNodeTemp.Name);
                        switch (option)
                        {
                            case enumOptions.AccessoryDeviceOptions:
                                {
                                    GetModelForAccessoryDevicesFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.ProgrammableButtonOptions:
                                {
                                    GetModelForProgrammableButtonsFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.ShortMenuOptions:
                                {
                                    GetModelForProgrammableButtonsFromShortMenuXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.AudioSettingOption:
                                {
                                    // audioConfig feeds six readers, each caching its own
                                    // sub-object. GetModelForAudioSettingsFromXML and
                                    // GetModelForAudioSettingsFromMiscXML share _cAudioSettings,
                                    // so the miscConfig keypad-tone byte and the audioConfig
                                    // values end up in one block.
                                    GetModelForAudioSettingsFromXML(xmlNodeTemp);
                                    GetModelForGeneralSettingsFromAudioSettingsXML(xmlNodeTemp);
                                    GetModelForAlertOptionsFromAudioSettingsXML(xmlNodeTemp);
                                    GetModelForVAOptionsFromAudioSettingsXML(xmlNodeTemp);
                                    GetModelForExternalSpeakerandPublicAddressFromAudioSettingsXML(xmlNodeTemp);
                                    GetModelForTimerOptionsFromAudioSettingsXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.UserAliasList:
                                {
                                    GetModelForUserAliasListFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.BluetoothSettingOptions:
                                {
                                    GetModelForBluetoothSettingsFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.GPSSettingOptions:
                                {
                                    GetModelForGPSSettingsFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.MiscellaneousSettingOptions:
                                {
                                    // miscConfig feeds eight readers. Several of them share
                                    // sub-objects with other sections: general options with
                                    // audioConfig, custom menu with menuConfig, audio settings
                                    // with audioConfig, and supervisory options with
                                    // manDownConfig. The order of the sections in the document
                                    // therefore decides any offset that two of them both set.
                                    GetModelForDisplaySettingsFromMiscXML(xmlNodeTemp);
                                    GetModelForBatterySettingsFromMiscXML(xmlNodeTemp);
                                    GetModelForSupervisorySettingsFromMiscXML(xmlNodeTemp);
                                    GetModelForAlertSettingsFromMiscXML(xmlNodeTemp);
                                    GetModelForPortableOptionsFromMiscXML(xmlNodeTemp);
                                    GetModelForGeneralOptionsFromMiscXML(xmlNodeTemp);
                                    GetModelForCustomProgramableMenuFromMiscXML(xmlNodeTemp);
                                    GetModelForAudioSettingsFromMiscXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.ClockSettingOptions:
                                {
                                    GetModelForClockSettingsFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.PowerUpOptions:
                                {
                                    // PowerUpOptions and PINConfig both end up in the cached
                                    // _cPowerUpOpts block.
                                    GetModelForPowerUpOptionsFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.PINConfigOptions:
                                {
                                    GetModelForPowerUpOptionsFromPinXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.ProgrammableSwitchesOptions:
                                {
                                    GetModelForProgrammableSwitchesFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.StatusIconsOptions:
                                {
                                    GetModelForStatusIconsFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.NetworkConfigOptions:
                                {
                                    GetModelForNetworkConfigurationFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.EclipseProgrammableButtons:
                                {
                                    GetModelForEclipseProgrammableButtonsFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.MenuConfigOptions:
                                {
                                    GetModelForCustomProgramableMenuFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.MandownOptions:
                                {
                                    //manDownConfig
                                    GetModelForMandownFromXML(xmlNodeTemp);
                                    // The man-down node also sets three accessory-device bytes and
                                    // the supervisory speaker-warning byte, through the cached
                                    // pointers shared with accessoryConfig and miscConfig.
                                    GetModelForAccessoryDevicesFromMandownXML(xmlNodeTemp);
                                    GetModelForSupervisoryOptionsFromMandownXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.ExternalIOOptions:
                                {
                                    GetModelForExtIOOptionsFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.DNP3RoutingTable:
                                {
                                    GetModelForDNP3RoutingFomXML(xmlNodeTemp);
                                }
                                break;
                            // DNP3Cfg and SerTnlCfg are read by separate readers. On the write
                            // side, both tables come from the single _cDataOpts object.
                            case enumOptions.SerialTunnelingTable:
                                {
                                    GetModelForSerialTunnelingFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.OtarOptions:
                                {
                                    GetModelForOtarOptionsFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.EmergencyCheckInTimerOptions:
                                {
                                    GetModelForEmergencyCheckInTimerFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.HazardConfigOptions:
                                {
                                    GetModelForHazardModeFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.SelfcheckConfigOptions:
                                {
                                    GetModelForSelfcheckModeFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.VRMobileOptions:
                                {
                                    GetModelForVROptionModeFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.ICSConfigOptions:
                                {
                                    GetModelForIncidentCommandOptionsFromXML(xmlNodeTemp);
                                    // The ICS node fills two sub-objects: incident-command options
                                    // and the status-message object with its feature-status array.
                                    GetModelForStatusMessageOptionsFromICSConfig(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.EventLogOptions:
                                {
                                    GetModelForEventLoggingFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.VideoSettingOptions:
                                {
                                    GetModelForVideoSettingsFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.OptionButtonConfig:
                                {
                                    GetModelForOptionButtonsFromXML(xmlNodeTemp);
                                }
                                break;
                            case enumOptions.Overrides:
                                {
                                    // The only section that uses persMod. When the caller passes
                                    // no model, SetOverridesFromXML receives null.
                                    SetOverridesFromXML(xmlNodeTemp, persMod);
                                }
                                break;
                            // Reached for OptionsNone and for any enumOptions value the switch has
                            // no case for. The node is skipped without a message.
                            default:
                                {
                                    //Should not reach here!!
                                }
                                break;
                        } //end switch
                    } //end foreach

                    //  Once all the XML document is read, update the Model
                    PopulateModelFromXML();
                }
            }
            catch (Exception ex)
            {
                // Reached only when something outside the per-section handlers throws.
                // PopulateModelFromXML is then skipped, so nothing parsed so far is handed to PersonalitySetOption.
                ThrowErrorMessage(ex, "ParseXMLDocumentObject, Exception Occurred ");
            }
        }

        /// <summary>
        /// Compares exact, case-sensitive element names in a fixed chain; the first match wins, and
        /// any other name gives OptionsNone. progButtons and progBtns are distinct names mapped to
        /// different options. PowerUpOptions and PINConfig are also distinct, though both lead to
        /// readers of the same power-up block.
        /// </summary>
        private enumOptions GetOptionFromXMLNodeName(string nodeName)
        {
            enumOptions option = enumOptions.OptionsNone;

            if (nodeName == "accessoryConfig")
                option = enumOptions.AccessoryDeviceOptions;
            else if (nodeName == "progButtons")
                option = enumOptions.ProgrammableButtonOptions;
            else if (nodeName == "shortmenu")
                option = enumOptions.ShortMenuOptions;
            else if (nodeName == "audioConfig")
                option = enumOptions.AudioSettingOption;
            else if (nodeName == "AliasList")
                option = enumOptions.UserAliasList;
            else if (nodeName == "bluetoothConfig")
                option = enumOptions.BluetoothSettingOptions;
            else if (nodeName == "gpsConfig")
                option = enumOptions.GPSSettingOptions;
            else if (nodeName == "miscConfig")
                option = enumOptions.MiscellaneousSettingOptions;
            else if (nodeName == "TimeDateCfg")
                option = enumOptions.ClockSettingOptions;
            else if (nodeName == "PowerUpOptions")
                option = enumOptions.PowerUpOptions;
            else if (nodeName == "PINConfig")
                option = enumOptions.PINConfigOptions;
            else if (nodeName == "statusIcons")
                option = enumOptions.StatusIconsOptions;
            else if (nodeName == "networkConfig")
                option = enumOptions.NetworkConfigOptions;
            else if (nodeName == "progSwitches")
                option = enumOptions.ProgrammableSwitchesOptions;
            else if (nodeName == "progBtns")
                option = enumOptions.EclipseProgrammableButtons;
            else if (nodeName == "menuConfig")
                option = enumOptions.MenuConfigOptions;
            else if (nodeName == "manDownConfig")
                option = enumOptions.MandownOptions;
            else if (nodeName == "eioOutputCfg")
                option = enumOptions.ExternalIOOptions;
            else if (nodeName == "DNP3Cfg")
                option = enumOptions.DNP3RoutingTable;
            else if (nodeName == "KeystoreConfig")
                option = enumOptions.OtarOptions;
            else if (nodeName == "ECiTCfg")
                option = enumOptions.EmergencyCheckInTimerOptions;
            else if (nodeName == "hazardConfig")
                option = enumOptions.HazardConfigOptions;
            else if (nodeName == "selfCheckConfig")
                option = enumOptions.SelfcheckConfigOptions;
            else if (nodeName == "VRMobileConfig")
                option = enumOptions.VRMobileOptions;
            else if (nodeName == "ICS")
                option = enumOptions.ICSConfigOptions;
            else if (nodeName == "logEventsConfig")
                option = enumOptions.EventLogOptions;
            else if (nodeName == "VideoSettingsConfig")
                option = enumOptions.VideoSettingOptions;
            else if (nodeName == "SystemConfig")
                option = enumOptions.OptionButtonConfig;
            else if (nodeName == "SerTnlCfg")
                option = enumOptions.SerialTunnelingTable;
            else if (nodeName == "overrides")
                option = enumOptions.Overrides;
            else
                option = enumOptions.OptionsNone;

            return option;
        }

        /// <summary>
        /// Serialises the document's child nodes through an XmlWriter into a StringWriter and
        /// returns the text. Flush is needed before reading the StringBuilder because the writer
        /// buffers its output. If _xmlDocument is null or writing fails, a message box is shown and
        /// an empty string is returned.
        /// </summary>
        private string XmlDocumentToString()
        {
            XmlWriter xw = null;
            StringWriter sw = new StringWriter();
            try
            {
                xw = System.Xml.XmlWriter.Create(sw);
                _xmlDocument.WriteContentTo(xw);
                xw.Flush();
                return sw.GetStringBuilder().ToString();
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "XmlDocumentToString, Exception Occurred ");
            }
            return string.Empty;
        }
        //
        //  Name:    BoolToString
        //  Inputs:  Bool value
        //  Outputs: String
        //  Description: returns string for bool value
        //
        private string BoolToString(bool bl)
        {
            // Gives True or False from Boolean.ToString, not the ON and OFF strings used by the
            // section attributes; the writers build ON and OFF themselves.
            return bl.ToString();
        }

        //
        //  Name:    SignedByteToString
        //  Inputs:  Sbyte
        //  Outputs: String
        //  Description: returns string for sbyte value
        //
        private string SignedByteToString(sbyte bt)
        {
            // Formats with the current culture; for example, -12 gives the text -12.
            return bt.ToString();
        }

        //
        //  Name:    ByteToString
        //  Inputs:  byte
        //  Outputs: String
        //  Description: returns string for byte value
        //
        private string ByteToString(byte bt)
        {
            return bt.ToString();
        }

        //
        //  Name:    DoubleToString
        //  Inputs:  double
        //  Outputs: String
        //  Description: returns string for double value
        //
        private string DoubleToString(double dbl)
        {
            // Formats with the current culture, so the decimal separator follows the machine's
            // regional settings. StringToDouble parses with the same culture, so values round-trip
            // on one machine. Example: 2.5 gives 2.5 where the separator is a period.
            return dbl.ToString();
        }

        //
        //  Name:    StringToByte
        //  Inputs:  String
        //  Outputs: Byte
        //  Description: returns Byte from string
        //
        private byte StringToByte(string str)
        {
            // Unlike the other parsers, text that is not an Int32 gives 0 instead of throwing: abc
            // and the empty string give 0, and 7 gives 7. An integer outside 0 to 255, such as 300
            // or -1, passes TryParse but then makes Convert.ToByte throw an OverflowException.
            // That exception ends the calling reader in its catch, leaving later bytes of the
            // section unwritten.
            int number;
            byte tempByte;

            bool result = Int32.TryParse(str, out number);

            if (result)
            {
                if (string.IsNullOrEmpty(str))
                {
                    str = "0";
                    tempByte = Convert.ToByte(str);
                    return tempByte;
                }
                else
                {
                    tempByte = Convert.ToByte(str);
                    return tempByte;
                }
            }
            else
            {
                return 0;
            }
        }

        //
        //  Name:    StringToSignedByte
        //  Inputs:  String
        //  Outputs: SignedByte
        //  Description: returns signed byte from string
        //
        private sbyte StringToSignedByte(string str)
        {
            // Null or empty gives 0. Otherwise Convert.ToSByte accepts -128 to 127 and throws a
            // FormatException for non-numeric text or an OverflowException outside that range; for
            // example, 200 throws.
            sbyte tempByte;

            if (string.IsNullOrEmpty(str))
            {
                str = "0";
                tempByte = Convert.ToSByte(str);
                return tempByte;
            }
            else
            {
                tempByte = Convert.ToSByte(str);
                return tempByte;
            }
        }

        //
        //  Name:    StringToDouble
        //  Inputs:  String
        //  Outputs: Double
        //  Description: returns Double from string
        //
        private double StringToDouble(string str)
        {
            // Null or empty gives 0.0. Other text is parsed with the current culture, and text
            // that is not a number throws a FormatException into the caller's catch.
            if (string.IsNullOrEmpty(str))
            {
                str = "0";
                return Convert.ToDouble(str);
            }
            else
                return Convert.ToDouble(str);
        }

        //
        //  Name:    StringToSignedInt16
        //  Inputs:  String
        //  Outputs: short
        //  Description: returns a signed Int16 from string
        //
        private Int16 StringToSignedInt16(string str)
        {
            // Same empty-to-zero rule as the other parsers. Accepts -32768 to 32767; values
            // outside that range throw an OverflowException, and non-numeric text throws a
            // FormatException.
            Int16 tempByte;
            if (string.IsNullOrEmpty(str))
            {
                str = "0";
                tempByte = Convert.ToInt16(str);
                return tempByte;
            }
            else
            {
                tempByte = Convert.ToInt16(str);
                return tempByte;
            }
        }

        //
        //  Name:    StringToSignedInt32
        //  Inputs:  String
        //  Outputs: int
        //  Description: returns a signed Int32 from string
        //
        private Int32 StringToSignedInt32(string str)
        {
            // Empty or null gives 0. Otherwise the text must fit Int32, or Convert.ToInt32 throws
            // into the caller's catch.
            Int32 tempByte;
            if (string.IsNullOrEmpty(str))
            {
                str = "0";
                tempByte = Convert.ToInt32(str);
                return tempByte;
            }
            else
            {
                tempByte = Convert.ToInt32(str);
                return tempByte;
            }
        }

        //
        //  Name:    StringToSignedInt64
        //  Inputs:  String
        //  Outputs: long
        //  Description: returns a signed long from string
        //
        private Int64 StringToSignedInt64(string str)
        {
            // Empty or null gives 0. Otherwise the text must fit Int64, or Convert.ToInt64 throws
            // into the caller's catch.
            Int64 tempByte;
            if (string.IsNullOrEmpty(str))
            {
                str = "0";
                tempByte = Convert.ToInt64(str);
                return tempByte;
            }
            else
            {
                tempByte = Convert.ToInt64(str);
                return tempByte;
            }
        }

        //
        //  Name:    StringToUnSignedInt16
        //  Inputs:  String
        //  Outputs: ushort
        //  Description: returns an unsigned UInt16 from string
        //
        private UInt16 StringToUnSignedInt16(string str)
        {
            // Empty or null gives 0. The range is 0 to 65535, so -1 or 70000 throws an
            // OverflowException.
            UInt16 tempByte;
            if (string.IsNullOrEmpty(str))
            {
                str = "0";
                tempByte = Convert.ToUInt16(str);
                return tempByte;
            }
            else
            {
                tempByte = Convert.ToUInt16(str);
                return tempByte;
            }
        }

        //
        //  Name:    StringToUnSignedInt32
        //  Inputs:  String
        //  Outputs: uint
        //  Description: returns an unsigned UInt32 from string
        //
        private UInt32 StringToUnSignedInt32(string str)
        {
            // Used by most readers for voice-file indexes and timer values. GetAttributeValue
            // returns the empty string for a missing attribute, and this turns it into 0, so a
            // missing attribute and the text 0 store the same value. Negative text such as -1
            // throws an OverflowException.
            UInt32 tempByte;
            if (string.IsNullOrEmpty(str))
            {
                str = "0";
                tempByte = Convert.ToUInt32(str);
                return tempByte;
            }
            else
            {
                tempByte = Convert.ToUInt32(str);
                return tempByte;
            }
        }

        //
        //  Name:    StringToUnSignedInt64
        //  Inputs:  String
        //  Outputs: ulong
        //  Description: returns an unsigned ulong from string
        //
        private UInt64 StringToUnSignedInt64(string str)
        {
            // Empty or null gives 0. Negative or non-numeric text throws into the caller's catch.
            UInt64 tempByte;
            if (string.IsNullOrEmpty(str))
            {
                str = "0";
                tempByte = Convert.ToUInt64(str);
                return tempByte;
            }
            else
            {
                tempByte = Convert.ToUInt64(str);
                return tempByte;
            }
        }

        //
        //  Name:    SignedInt16ToString
        //  Inputs:  UInt16
        //  Outputs: string
        //  Description: returns a string for UInt16
        //
        private string SignedInt16ToString(UInt16 i16Data)
        {
            // Takes a UInt16, so it formats exactly as UnSignedInt16ToString does; a value read as
            // Int16 must be converted before it can be passed.
            return Convert.ToString(i16Data);
        }

        //
        //  Name:    SignedInt32ToString
        //  Inputs:  UInt32
        //  Outputs: string
        //  Description: returns a string for UInt32
        //
        private string SignedInt32ToString(UInt32 i32Data)
        {
            // Takes a UInt32, so its output matches UnSignedInt32ToString for the same value.
            return Convert.ToString(i32Data);
        }

        //
        //  Name:    SignedInt64ToString
        //  Inputs:  UInt64
        //  Outputs: string
        //  Description: returns a string for ulong
        //
        private string SignedInt64ToString(UInt64 i64Data)
        {
            // Takes a UInt64, so its output matches UnSignedInt64ToString for the same value.
            return Convert.ToString(i64Data);
        }


        //
        //  Name:    UnSignedInt16ToString
        //  Inputs:  UInt16
        //  Outputs: string
        //  Description: returns a string for UInt16
        //
        private string UnSignedInt16ToString(UInt16 ui16Data)
        {
            // Plain decimal digits without group separators; for example, 65535 gives 65535.
            return Convert.ToString(ui16Data);
        }

        //
        //  Name:    UnSignedInt32ToString
        //  Inputs:  UInt32
        //  Outputs: string
        //  Description: returns a string for UInt32
        //
        private string UnSignedInt32ToString(UInt32 ui32Data)
        {
            // Used by the writers for voice-file indexes and timer values; for example, 4294967295
            // gives 4294967295. The result is never empty, so SetAttributeValue always applies it
            // when the attribute exists.
            return Convert.ToString(ui32Data);
        }

        //
        //  Name:    UnSignedInt64ToString
        //  Inputs:  UInt64
        //  Outputs: string
        //  Description: returns a string for ulong
        //
        private string UnSignedInt64ToString(UInt64 ui64Data)
        {
            // Plain decimal digits for the full UInt64 range.
            return Convert.ToString(ui64Data);
        }

        //
        //  Name:    IntToString
        //  Inputs:  int
        //  Outputs: string
        //  Description: returns a string for int
        //
        private string IntToString(int data)
        {
            // Decimal text for an int, with a leading minus sign for negative values.
            return Convert.ToString(data);
        }

        //
        //  Name:    Str2Hex
        //  Inputs:  hex string
        //  Outputs: uint
        //  Description: convert a hex string to an unsigned int
        //
        unsafe private uint Str2Hex(be* s)
        {
            // Builds the value one hex digit at a time as d = d * 16 + digit. A value from CStringGetAt
            // that isdigit accepts adds its code minus 0x30; any other adds its code minus 0x57,
            // which gives 10 to 15 for lowercase a to f. Example: "1f" gives 1 * 16 + 15 = 31.
            // When CStringGetLength is not positive the result is 0.
            int i;
            uint d;

            d = 0;

            if (0 < (long)CStringGetLength((cf*)s))
            {
                i = 0;
                do
                {
                    if (isdigit(CStringGetAt((cf*)s, i)) != 0)
                        d = d * 0x10 + CStringGetAt((cf*)s, i) - 0x30;
                    else
                        d = d * 0x10 + CStringGetAt((cf*)s, i) - 0x57;
                    i = i + 1;
                }
                while (i < CStringGetLength((cf*)s));
            }
            return d;
        }

        /// <summary>
        /// Linear search that returns the first OverrideLID whose SystemName equals name.
        /// String.Equals is ordinal and case-sensitive. The result is null for a null list, an
        /// empty list or no match. Each SystemName examined must be non-null, because Equals is
        /// called on it.
        /// </summary>
        private OverrideLID GetLidOverrideForName(string name, ObservableCollection<OverrideLID> listToSearch)
        {
            OverrideLID found = null;
            if (listToSearch != null)
            {
                foreach (OverrideLID lid in listToSearch)
                {
                    if (lid.SystemName.Equals(name))
                    {
                        found = lid;
                        break;
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Substring tests in a fixed order, with CONVENTIONAL as the fallback. EDACS_IP is tested
        /// before EDACS because any text containing EDACS_IP also contains EDACS; swapping the two
        /// would turn EDACS_IP into TRUNKED. Examples: EDACS_IP_SYS gives EASYS, EDACS gives
        /// TRUNKED, and the empty string gives CONVENTIONAL. typeStr must not be null.
        /// </summary>
        private ModelSystemType GetSysEnumTypeFromString(string typeStr)
        {
            // Includes all systems (P25, EDACS, MCPTT)
            ModelSystemType modelSysType = ModelSystemType.CONVENTIONAL;
            if (typeStr.Contains("P25T"))
                modelSysType = ModelSystemType.P25TRKSYS;
            else if (typeStr.Contains("P25C"))
                modelSysType = ModelSystemType.P25CONVSYS;
            else if (typeStr.Contains("BeOn"))
                modelSysType = ModelSystemType.BEONSYS;
            else if (typeStr.Contains("EDACS_IP"))
                modelSysType = ModelSystemType.EASYS;
            else if (typeStr.Contains("EDACS"))
                modelSysType = ModelSystemType.TRUNKED;
            else if (typeStr.Contains("MCPTT"))
                modelSysType = ModelSystemType.MCPTTSYS;

            return modelSysType;
        }


        //****************** ACCESSORY DEVICE CONFIGURATION *******************//        
        //cAccessoryDevice
        unsafe private void GetModelForAccessoryDevicesFromMandownXML(XmlNode mandownNode)
        {
            // Writes three man-down attributes into bytes 7, 9 and 8 of the accessory device, all
            // inside its 28-byte block. The cached device is shared with the accessoryConfig
            // reader, so if both sections set these bytes, the one later in the document decides
            // them.
            try
            {
                if (mandownNode != null)
                {
                    // The accessory device is asked from the personality through PersonalityGetOption only once and
                    // then cached. When PersonalityGetOption returns null, a 28-byte block from NewObject is passed to
                    // ConstructAccessoryDevice and the result is cached instead. Later sections reuse the cached
                    // pointer, and PopulateModelFromXML hands it back to the personality at the
                    // end.
                    if (_cAccessoryDevice == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, AccessoryDeviceRuntimeClass());
                        _cAccessoryDevice = (CAccessoryDevice*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CAccessoryDevice* accPtr = (CAccessoryDevice*)NewObject(28);
                            try
                            {
                                if (accPtr != null)
                                {
                                    void_ptr = ConstructAccessoryDevice(accPtr);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                // If ConstructAccessoryDevice throws, the block from NewObject is handed to
                                // ___CxxCallUnwindDelDtor before the exception is rethrown to this
                                // method's catch.
                                ___CxxCallUnwindDelDtor(&DeleteObject, accPtr);
                                throw;
                            }
                            _cAccessoryDevice = (CAccessoryDevice*)void_ptr;
                        }
                    }

                    //cAccessoryDevice: 3031
                    byte tempSensitivity = StringToByte(GetAttributeValue(mandownNode, "sensitivity"));
                    *((byte*)_cAccessoryDevice + 7) = tempSensitivity;

                    // Each value goes through StringToByte. A missing attribute stores 0, and a
                    // number above 255 throws, leaving the bytes after it in this method
                    // unwritten.
                    byte tempWarningTime = StringToByte(GetAttributeValue(mandownNode, "warningTime"));
                    *((byte*)_cAccessoryDevice + 9) = tempWarningTime;
                    
                    byte tempInactivityTime = StringToByte(GetAttributeValue(mandownNode, "inactivityTime"));
                    *((byte*)_cAccessoryDevice + 8) = tempInactivityTime;
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, " GetModelForAccessoryDevicesFromMandownXML, Exception Occurred ");
            }
        }

        //****************** MANDOWN CONFIGURATION *******************//                
        //cMandown
        unsafe private void GetModelForMandownFromXML(XmlNode mandownNode)
        {
            // Same fetch-or-create step as the accessory-device reader, but with an 8-byte block.
            // The writes below go to bytes 5, 6 and 7, the last bytes of that block, so any new
            // field must fit below 8 or the block size must grow.
            try
            {
                if (mandownNode != null)
                {
                    //cMandown
                    if (_cMandown == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, MandownRuntimeClass());
                        _cMandown = (CMandown*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CMandown* mandownPtr = (CMandown*)NewObject(8);
                            try
                            {
                                if (mandownPtr != null)
                                {
                                    void_ptr = ConstructMandown(mandownPtr);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, mandownPtr);
                                throw;
                            }
                            _cMandown = (CMandown*)void_ptr;
                        }
                    }

                    // use_case is stored as a raw byte. accessory_mode and beacon_tone become 1
                    // only for the exact text ON, so a missing attribute, OFF, or lower-case on
                    // all store 0. UpdateValuesOfMandownFromModelToXMLDocumentObject reverses this
                    // by writing ON only for a stored 1.
                    byte tempUseCase = StringToByte(GetAttributeValue(mandownNode, "use_case"));
                    *((byte*)_cMandown + 5) = tempUseCase;

                    // Pull in accessory detect setting default to false.
                    int ad = GetAttributeValue(mandownNode, "accessory_mode") == "ON" ? 1 : 0;
                    *(sbyte*)((byte*)_cMandown + 6) = (sbyte)ad;

                    //beacon_tone
                    int b = GetAttributeValue(mandownNode, "beacon_tone") == "ON" ? 1 : 0;
                    *(sbyte*)((byte*)_cMandown + 7) = (sbyte)b;
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, " GetModelForMandownFromXML, Exception Occurred ");
            }
        }

        //******************CUSTOM PROGRAMABLE MENU CONFIGURATION MENU*******************//                
        //cCustomMenu 
        unsafe private void GetModelForCustomProgramableMenuFromXML(XmlNode custommenuNode)
        {
            // Gets or creates the 28-byte custom menu object and passes it, together with the
            // menuConfig node, to ReadCustomMenu. The same cached object also receives byte 25
            // from the miscConfig reader.
            try
            {
                if (custommenuNode != null)
                {
                    //cCustomMenu
                    if (_cCustomMenu == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, CustomMenuoptionsRuntimeClass());
                        _cCustomMenu = (CCustomMenuoptions*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CCustomMenuoptions* mandownPtr = (CCustomMenuoptions*)NewObject(28);
                            try
                            {
                                if (mandownPtr != null)
                                {
                                    void_ptr = ConstructCustomMenuoptions(mandownPtr);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, mandownPtr);
                                throw;
                            }
                            _cCustomMenu = (CCustomMenuoptions*)void_ptr;
                        }
                    }

                    ReadCustomMenu(_cCustomMenu, custommenuNode);
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, " GetModelForCustomMenuConfigFromXML, Exception Occurred ");
            }
        }

        //****************** CUSTOM PROGRAMABLE MENU OPTIONS FROM MISC CONFIGURATION *******************//
        unsafe private void GetModelForCustomProgramableMenuFromMiscXML(XmlNode miscNode)
        {
            // Shares the cached custom menu object with the menuConfig reader and creates it with
            // the same 28-byte size if neither reader has run yet. Only byte 25 is set here: 1 for
            // ON and 0 for anything else.
            // UpdateValuesOfCustomProgramableMenuFromModelToXMLDocumentObject reads that byte
            // back.
            try
            {
                if (miscNode != null)
                {
                    if (_cCustomMenu == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, CustomMenuoptionsRuntimeClass());
                        _cCustomMenu = (CCustomMenuoptions*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CCustomMenuoptions* CCustomMenuoptionsPTR = (CCustomMenuoptions*)NewObject(28);
                            try
                            {
                                if (CCustomMenuoptionsPTR != null)
                                {
                                    void_ptr = ConstructCustomMenuoptions(CCustomMenuoptionsPTR);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, CCustomMenuoptionsPTR);
                                throw;
                            }
                            _cCustomMenu = (CCustomMenuoptions*)void_ptr;
                        }
                    }

                    //cCustomMenu
                    int gen = GetAttributeValue(miscNode, "mobileTopLevelMenu") == "ON" ? 1 : 0;
                    *(sbyte*)((byte*)_cCustomMenu + 25) = (sbyte)gen;
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, " GetModelForCustomMenuConfigFromXML, Exception Occurred ");
            }
        }

        //
        //  Name:    GetModelForGeneralSettingsFromAudioSettingsXML
        //  Inputs:  audioConfig node
        //  Outputs: None
        //  Description: retrieves the noise cancellation type from the audio settings, populates the CPersonality object
        //
        unsafe private void GetModelForGeneralSettingsFromAudioSettingsXML(XmlNode audioSettingsNode)
        {
            // Uses the 140-byte general-options block shared with
            // GetModelForGeneralOptionsFromMiscXML. This reader writes the int at 108 and the
            // miscConfig reader writes the int at 124, so the two sections do not overlap.
            try
            {
                if (audioSettingsNode != null)
                {
                    if (_cGenOpts == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, GenRadioOptsRuntimeClass());
                        _cGenOpts = (CGenRadioOpts*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CGenRadioOpts* cGenRadioOptPtr = (CGenRadioOpts*)NewObject(140);
                            try
                            {
                                if (cGenRadioOptPtr != null)
                                {
                                    void_ptr = ConstructGenRadioOpts(cGenRadioOptPtr);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, cGenRadioOptPtr);
                                throw;
                            }
                            _cGenOpts = (CGenRadioOpts*)void_ptr;
                        }
                    }

                    // Only the Daytona family stores a noise-cancellation choice. ALG_A gives 0;
                    // any other text, including a missing attribute, gives 1. For other radios the
                    // int at 108 is left unchanged.
                    if (IsDaytona())
                    {
                        int nc = GetAttributeValue(audioSettingsNode, "noiseCancellationType") == "ALG_A" ? 0 : 1;
                        *(int*)((byte*)_cGenOpts + 108) = nc;
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, " GetModelForGeneralSettingsFromAudioSettingsXML, Exception Occurred ");
            }
        }

        //
        //  Name:    GetModelForExternalSpeakerandPublicAddressFromAudioSettingsXML
        //  Inputs:  audioConfig node
        //  Outputs: None
        //  Description: retrieves the external speaker and public address outputs, populates the CPersonality object
        //
        unsafe private void GetModelForExternalSpeakerandPublicAddressFromAudioSettingsXML(XmlNode audioSettingsNode)
        {
            // Fills two sub-objects from audioEioOutput elements: a 16-byte external-speaker block
            // and a 12-byte public-address block. Both are fetched or created before any element
            // is read, so both are handed back by PopulateModelFromXML even when the XML holds no
            // output element.
            try
            {
                if (audioSettingsNode != null)
                {
                    if (_cExtSpkrOpts == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, ExtSpkrOptsRuntimeClass());
                        _cExtSpkrOpts = (CExtSpkrOpts*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CExtSpkrOpts* extSpkrPtr = (CExtSpkrOpts*)NewObject(16);
                            try
                            {
                                if (extSpkrPtr != null)
                                {
                                    void_ptr = ConstructExtSpkrOpts(extSpkrPtr);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, extSpkrPtr);
                                throw;
                            }
                            _cExtSpkrOpts = (CExtSpkrOpts*)void_ptr;
                        }
                    }

                    if (_cPubAddOpts == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, PubAddOptsRuntimeClass());
                        _cPubAddOpts = (CPubAddOpts*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CPubAddOpts* pubAddPtr = (CPubAddOpts*)NewObject(12);
                            try
                            {
                                if (pubAddPtr != null)
                                {
                                    void_ptr = ConstructPubAddOpts(pubAddPtr);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, pubAddPtr);
                                throw;
                            }
                            _cPubAddOpts = (CPubAddOpts*)void_ptr;
                        }
                    }

                    if (audioSettingsNode.ChildNodes != null)
                    {
                        // The scan goes two levels down: audioConfig, then a group element, then
                        // audioEioOutput. Elements with another name, and non-element nodes such
                        // as comments, are skipped by the name test.
                        foreach (XmlNode groupNode in audioSettingsNode.ChildNodes)
                        {
                            if (groupNode == null || groupNode.ChildNodes == null)
                                continue;

                            foreach (XmlNode outputNode in groupNode.ChildNodes)
                            {
                                if (outputNode.Name != "audioEioOutput")
                                    continue;

                                // An output whose func is exactly the external-speaker value fills
                                // the speaker object. Any other audioEioOutput, including one with
                                // no func attribute, fills the public-address object. If there are
                                // several outputs of one kind, the last one in document order
                                // decides the stored values.
                                if (GetAttributeValue(outputNode, "func") == "AUDIO_EIO_OUT_FUNC_EXTERNAL_SPEAKER")
                                {
                                    // enable becomes 0 only for the exact text OFF, so a missing
                                    // attribute gives 1. This default is the opposite of the ON
                                    // tests used by most other readers.
                                    int en = GetAttributeValue(outputNode, "enable") == "OFF" ? 0 : 1;
                                    *(sbyte*)((byte*)_cExtSpkrOpts + 4) = (sbyte)en;

                                    // output_name and sense are read through the indexer, so an
                                    // output element missing either one throws, and the catch ends
                                    // the whole scan. Names other than ExtIoOut1 to ExtIoOut3
                                    // leave the short at offset 6 unchanged; for example,
                                    // ExtIoOut2 stores 2.
                                    string outputName = outputNode.Attributes["output_name"].Value;
                                    if (outputName == "ExtIoOut1")
                                        *(short*)((byte*)_cExtSpkrOpts + 6) = 1;
                                    else if (outputName == "ExtIoOut2")
                                        *(short*)((byte*)_cExtSpkrOpts + 6) = 2;
                                    else if (outputName == "ExtIoOut3")
                                        *(short*)((byte*)_cExtSpkrOpts + 6) = 3;

                                    // ACTIVE_LO stores 0 and ACTIVE_HI stores 1 in the byte at
                                    // offset 5; any other sense leaves that byte unchanged. The
                                    // speaker writer maps 0 and 1 back the same way.
                                    string sense = outputNode.Attributes["sense"].Value;
                                    if (sense == "EIO_OUT_SENSE_ACTIVE_LO")
                                        *(sbyte*)((byte*)_cExtSpkrOpts + 5) = 0;
                                    if (sense == "EIO_OUT_SENSE_ACTIVE_HI")
                                        *(sbyte*)((byte*)_cExtSpkrOpts + 5) = 1;
                                }
                                else
                                {
                                    // The public-address block uses different offsets and widths:
                                    // the enable byte at 4, sense as a short at 8, and the output
                                    // number as a short at 10. All of these lie within the 12-byte
                                    // block, and the public-address writer reads them back with
                                    // the same widths.
                                    int en = GetAttributeValue(outputNode, "enable") == "OFF" ? 0 : 1;
                                    *(sbyte*)((byte*)_cPubAddOpts + 4) = (sbyte)en;

                                    string outputName = outputNode.Attributes["output_name"].Value;
                                    if (outputName == "ExtIoOut1")
                                        *(short*)((byte*)_cPubAddOpts + 10) = 1;
                                    else if (outputName == "ExtIoOut2")
                                        *(short*)((byte*)_cPubAddOpts + 10) = 2;
                                    else if (outputName == "ExtIoOut3")
                                        *(short*)((byte*)_cPubAddOpts + 10) = 3;

                                    string sense = outputNode.Attributes["sense"].Value;
                                    if (sense == "EIO_OUT_SENSE_ACTIVE_LO")
                                        *(short*)((byte*)_cPubAddOpts + 8) = 0;
                                    if (sense == "EIO_OUT_SENSE_ACTIVE_HI")
                                        *(short*)((byte*)_cPubAddOpts + 8) = 1;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, " GetModelForExternalSpeakerandPublicAddressFromAudioSettingsXML, Exception Occurred ");
            }
        }

        //
        //  Name:    GetModelForTimerOptionsFromAudioSettingsXML
        //  Inputs:  audioConfig node
        //  Outputs: None
        //  Description: retrieves the call timer from the audio settings, populates the CPersonality object
        //
        unsafe private void GetModelForTimerOptionsFromAudioSettingsXML(XmlNode audioSettingsNode)
        {
            // Uses the 104-byte timer block; only the double at offset 64 is written here.
            try
            {
                if (audioSettingsNode != null)
                {
                    if (_cTimerOpts == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, TimerOptsRuntimeClass());
                        _cTimerOpts = (CTimerOpts*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CTimerOpts* timerPtr = (CTimerOpts*)NewObject(104);
                            try
                            {
                                if (timerPtr != null)
                                {
                                    void_ptr = ConstructTimerOpts(timerPtr);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, timerPtr);
                                throw;
                            }
                            _cTimerOpts = (CTimerOpts*)void_ptr;
                        }
                    }

                    // The attribute is halved on the way in and doubled by
                    // UpdateValuesofTimerOptionsFromModelToXMLDocumentObject on the way out.
                    // Example: cctTimer 10 stores 5.0 and writes back as 10. An odd value such as
                    // 7 stores 3.5 and still writes back as 7.
                    double cct = StringToDouble(GetAttributeValue(audioSettingsNode, "cctTimer")) * 0.5;
                    *(double*)((byte*)_cTimerOpts + 64) = cct;
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, " GetModelForTimerOptionsFromAudioSettingsXML, Exception Occurred ");
            }
        }

        //
        //  Name:    GetModelForGeneralOptionsFromMiscXML
        //  Inputs:  None
        //  Outputs: None
        //  Description: retrieves GeneralSettings info from XML file, populates the CPersonality object
        //
        unsafe private void GetModelForGeneralOptionsFromMiscXML(XmlNode miscNode)
        {
            try
            {
                // Stores enableSystemDCELookup as an int at offset 124 of the shared 140-byte
                // block: ON gives 1 and anything else gives 0. The general-options writer turns
                // exactly 1 back into ON and any other value into OFF.
                if (miscNode != null)
                {
                    if (_cGenOpts == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, GenRadioOptsRuntimeClass());
                        _cGenOpts = (CGenRadioOpts*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CGenRadioOpts* cGenRaioOptPtr = (CGenRadioOpts*)NewObject(140);
                            try
                            {
                                if (cGenRaioOptPtr != null)
                                {
                                    void_ptr = ConstructGenRadioOpts(cGenRaioOptPtr);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, cGenRaioOptPtr);
                                throw;
                            }
                            _cGenOpts = (CGenRadioOpts*)void_ptr;
                        }
                    }

                    //cGenOpts : R04.08.10
                    int m = GetAttributeValue(miscNode, "enableSystemDCELookup") == "ON" ? 1 : 0;
                    *(int*)((byte*)_cGenOpts + 124) = m;
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, " GetModelForGeneralOptionsFromXML, Exception Occurred ");
            }
        }

        //
        //  Name:    GetModelForSupervisorySettingsFromMiscXML
        //  Inputs:  None
        //  Outputs: None
        //  Description: retrieves Supervisory settings info from XML file, populates the CPersonality object
        //
        unsafe private void GetModelForSupervisorySettingsFromMiscXML(XmlNode miscNode)
        {
            try
            {
                // The delays are divided by 10 on the way in and multiplied by 10 by the
                // supervisory writer. Example: emerClearDelay 25 stores 2.5 and writes back as 25.
                // The two delays, the minimum volume and the two-action flag are read only for the
                // Daytona family; other radios keep the values already in the block.
                if (miscNode != null)
                {
                    if (_cSupervisoryOpts == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, SupervisoryOptsRuntimeClass());
                        _cSupervisoryOpts = (CSupervisoryOpts*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CSupervisoryOpts* cSupervisyOPtr = (CSupervisoryOpts*)NewObject(88);
                            try
                            {
                                if (cSupervisyOPtr != null)
                                {
                                    void_ptr = ConstructSupervisoryOpts(cSupervisyOPtr);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, cSupervisyOPtr);
                                throw;
                            }
                            _cSupervisoryOpts = (CSupervisoryOpts*)void_ptr;
                        }
                    }

                    //cSupervisory Option
                    if (IsDaytona())
                    {
                        
                        //cSupervisory Option
                        double sd = StringToDouble(GetAttributeValue(miscNode, "emerClearDelay")) / 10.0;
                        *(double*)((byte*)_cSupervisoryOpts + 0x48) = sd;

                        //cSupervisory Option
                        double eCD = StringToDouble(GetAttributeValue(miscNode, "emerCancelationDelay")) / 10.0;
                        *(double*)((byte*)_cSupervisoryOpts + 0x38) = eCD;

                        //cSupervisory Option
                        uint m = StringToUnSignedInt32(GetAttributeValue(miscNode, "emergencyMinVolume"));
                        *(uint*)((byte*)_cSupervisoryOpts + 0x40) = m;

                        // twoActionPowerOff stores 1 only for ON. The writer emits OFF for 0 and
                        // ON for any other byte, so both directions agree on 0 and 1.
                        int tac = GetAttributeValue(miscNode, "twoActionPowerOff") == "ON" ? 1 : 0;
                        *(sbyte*)((byte*)_cSupervisoryOpts + (0x51)) = (sbyte)tac;
                     
                    }

                    // highPowerEmergency is read only for the three radios that IsXLPortable also
                    // lists, which is narrower than IsDaytona. Mobile radios of the family leave
                    // byte 0x53 unchanged here, while the writer emits it for every radio.
                    switch (_radioName)
                    {
                        case Radios.RDilithium:
                        case Radios.RDaytona:
                        case Radios.RDaytonaXL:
                            {                              

                                //cSupervisory Option
                                int hpe = GetAttributeValue(miscNode, "highPowerEmergency") == "ON" ? 1 : 0;
                                *(sbyte*)((byte*)_cSupervisoryOpts + 0x53) = (sbyte)hpe;

                                break;
                            }

                        default:
                            {

                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "GetModelForSupervisorySettingsFromMiscXML, Exception Occurred ");
            }
        }

        //
        //  Name:    GetModelForAlertSettingsFromMiscXML
        //  Inputs:  None
        //  Outputs: None
        //  Description: retrieves Alert settings info from XML file, populates the CPersonality object
        // 
        //<miscConfig>
        //  <RadioOTVA FileName value = "xxx"/>  //cAlertOpts
        //  <RadioLongExposureOTVA FileName value = "xxx"/>  //cAlertOpts
        //  <RSMLongExposureOTVA FileName value = "xxx"/>  //cAlertOpts
        //</miscConfig>    

        unsafe private void GetModelForAlertSettingsFromMiscXML(XmlNode miscNode)
        {
            // Uses the 88-byte alert block. For the Daytona family, three voice-file indexes are
            // stored as uints at 0x30, 0x34 and 0x38. A missing attribute stores 0. Negative or
            // non-numeric text throws and leaves the later indexes unwritten.
            try
            {
                if (miscNode != null)
                {
                    if (_cAlertOpts == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, AlertOptsRuntimeClass());
                        _cAlertOpts = (CAlertOpts*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CAlertOpts* cAlertOpts = (CAlertOpts*)NewObject(88);
                            try
                            {
                                if (cAlertOpts != null)
                                {
                                    void_ptr = ConstructAlertOpts(cAlertOpts);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, cAlertOpts);
                                throw;
                            }
                            _cAlertOpts = (CAlertOpts*)void_ptr;
                        }
                    }

                    //cAlertOpts
                    if (IsDaytona())                               
                    {
                        uint a = StringToUnSignedInt32(GetAttributeValue(miscNode, "RadioOTVA"));
                        *(uint*)((byte*)_cAlertOpts + 0x30) = a;

                        //cAlertOpts
                        uint k = StringToUnSignedInt32(GetAttributeValue(miscNode, "RadioLongExposureOTVA"));
                        *(uint*)((byte*)_cAlertOpts + 0x34) = k;

                        //cAlertOpts
                        uint m = StringToUnSignedInt32(GetAttributeValue(miscNode, "RSMLongExposureOTVA"));
                        *(uint*)((byte*)_cAlertOpts + 0x38) = m;
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "GetModelForAlertSettingsFromMiscXML, Exception Occurred ");
            }
        }

        unsafe private void GetModelForAudioSettingsFromMiscXML(XmlNode miscNode)
        {
            // Uses the 96-byte audio settings block shared with GetModelForAudioSettingsFromXML.
            // This reader sets only the keypad-tone byte at 0xA: 1 for ON and 0 otherwise.
            try
            {
                if (miscNode != null)
                {
                    if (_cAudioSettings == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, AudioSettingsRuntimeClass());
                        _cAudioSettings = (CAudioSettings*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CAudioSettings* cAudioSettings = (CAudioSettings*)NewObject(0x60);
                            try
                            {
                                if (cAudioSettings != null)
                                {
                                    void_ptr = ConstructAudioSettings(cAudioSettings);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, cAudioSettings);
                                throw;
                            }
                            _cAudioSettings = (CAudioSettings*)void_ptr;
                        }
                    }

                    int kt = GetAttributeValue(miscNode, "keypadTones") == "ON" ? 1 : 0;
                    *(sbyte*)((byte*)_cAudioSettings + 0xA) = (sbyte)kt;

                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, " GetModelForAudioSettingsFromMiscXML, Exception Occurred ");
            }
        }

        //****************** POWER UP OPTIONS CONFIGURATION MENU *******************//        
        //cPowerUpOpts
        unsafe private void GetModelForPowerUpOptionsFromXML(XmlNode powerUpOptionsNode)
        {
            // Uses the 80-byte power-up block, which receives data from both the PowerUpOptions
            // and PINConfig sections. Each attribute here becomes 1 only for exact ON. The offsets
            // do not follow attribute order: eioAlarm_1 goes to 0xA, eioAlarm_2 to 0x1C,
            // eioAlarm_3 to 0x4D and eioAlarm_Restart to 0x20. A new field must avoid these
            // offsets and stay below 0x50.
            try
            {
                if (powerUpOptionsNode != null)
                {
                    if (_cPowerUpOpts == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, PowerUpOptsRuntimeClass());
                        _cPowerUpOpts = (CPowerUpOpts*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CPowerUpOpts* powerUpOptsPTR = (CPowerUpOpts*)NewObject(0x50);
                            try
                            {
                                if (powerUpOptsPTR != null)
                                {
                                    void_ptr = ConstructPowerUpOpts(powerUpOptsPTR);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, powerUpOptsPTR);
                                throw;
                            }
                            _cPowerUpOpts = (CPowerUpOpts*)void_ptr;
                        }
                    }
                    //cPowerUpOpts 
                    int bp = GetAttributeValue(powerUpOptionsNode, "powerOnBeep") == "ON" ? 1 : 0;
                    *(sbyte*)((byte*)_cPowerUpOpts + 0xB) = (sbyte)bp;

                    //cPowerUpOpts
                    int kl = GetAttributeValue(powerUpOptionsNode, "keypadLock") == "ON" ? 1 : 0;
                    *(sbyte*)((byte*)_cPowerUpOpts + 0x7) = (sbyte)kl;

                    //cPowerUpOpts
                    int ks = GetAttributeValue(powerUpOptionsNode, "keypadState") == "ON" ? 1 : 0;
                    *(sbyte*)((byte*)_cPowerUpOpts + 0x8) = (sbyte)ks;

                    //cPowerUpOpts
                    int an = GetAttributeValue(powerUpOptionsNode, "eioAlarm_1") == "ON" ? 1 : 0;
                    *(sbyte*)((byte*)_cPowerUpOpts + 0xA) = (sbyte)an;

                    //cPowerUpOpts
                    int anc = GetAttributeValue(powerUpOptionsNode, "eioAlarm_2") == "ON" ? 1 : 0;
                    *(sbyte*)((byte*)_cPowerUpOpts + 0x1C) = (sbyte)anc;

                    //cPowerUpOpts
                    int ancc = GetAttributeValue(powerUpOptionsNode, "eioAlarm_3") == "ON" ? 1 : 0;
                    *(sbyte*)((byte*)_cPowerUpOpts + 0x4D) = (sbyte)ancc;

                    //cPowerUpOpts
                    int ebtr = GetAttributeValue(powerUpOptionsNode, "eioAlarm_Restart") == "ON" ? 1 : 0;
                    *(sbyte*)((byte*)_cPowerUpOpts + 0x20) = (sbyte)ebtr;
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "GetModelForPowerUpOptionsFromXML, Exception Occurred ");
            }
        }

        unsafe private void GetModelForHazardModeFromXML(XmlNode hazardModeNode)
        {
            // Uses a 24-byte block. The two flags at offsets 4 and 5 are written as C# bool, which
            // stores 1 for true and 0 for false. Four uint voice-file indexes fill bytes 8 to 23,
            // which is the end of the block, so nothing more fits without a larger NewObject size.
            try
            {
                if (hazardModeNode != null)
                {
                    if (_cHazardOpts == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, HazardModeOptsRuntimeClass());
                        _cHazardOpts = (CHazardModeOpts*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CHazardModeOpts* cHazardModePTR = (CHazardModeOpts*)NewObject(24);
                            try
                            {
                                if (cHazardModePTR != null)
                                {
                                    void_ptr = ConstructHazardModeOpts(cHazardModePTR);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, cHazardModePTR);
                                throw;
                            }
                            _cHazardOpts = (CHazardModeOpts*)void_ptr;
                        }
                    }

                    bool b = GetAttributeValue(hazardModeNode, "hazardModeEnable") == "ON" ? true : false;
                    *(bool*)((byte*)_cHazardOpts + 4) = b;

                    bool c = GetAttributeValue(hazardModeNode, "frontDisplayEnable") == "ON" ? true : false;
                    *(bool*)((byte*)_cHazardOpts + 5) = c;

                    uint a = StringToUnSignedInt32(GetAttributeValue(hazardModeNode, "entryVoiceAnnunciation"));
                    *(uint*)((byte*)_cHazardOpts + 8) = a;

                    uint d = StringToUnSignedInt32(GetAttributeValue(hazardModeNode, "exitVoiceAnnunciation"));
                    *(uint*)((byte*)_cHazardOpts + 12) = d;

                    uint e = StringToUnSignedInt32(GetAttributeValue(hazardModeNode, "powerOffVoiceAnnunciation"));
                    *(uint*)((byte*)_cHazardOpts + 16) = e;

                    uint f = StringToUnSignedInt32(GetAttributeValue(hazardModeNode, "nonCompliantVoiceAnnunciation"));
                    *(uint*)((byte*)_cHazardOpts + 20) = f;

                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "GetModelForHazardModeFromXML, Exception Occurred ");
            }
        }

        unsafe private void GetModelForSelfcheckModeFromXML(XmlNode SelfcheckModeNode)
        {
            // Uses a 20-byte block. Five flags occupy bytes 4 to 8, then uints sit at offsets 12
            // and 16; the second uint reaches the last byte. Each flag is true only for exact ON,
            // and the self-check writer prints ON only for a stored 1.
            try
            {
                if (SelfcheckModeNode != null)
                {
                    if (_cSelfcheckOpts == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, SelfcheckModeOptsRuntimeClass());
                        _cSelfcheckOpts = (CSelfcheckModeOpts*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CSelfcheckModeOpts* cSelfcheckModePTR = (CSelfcheckModeOpts*)NewObject(20);
                            try
                            {
                                if (cSelfcheckModePTR != null)
                                {
                                    void_ptr = ConstructSelfcheckModeOpts(cSelfcheckModePTR);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, cSelfcheckModePTR);
                                throw;
                            }
                            _cSelfcheckOpts = (CSelfcheckModeOpts*)void_ptr;
                        }
                    }

                    bool a = GetAttributeValue(SelfcheckModeNode, "selfCheckEnable") == "ON" ? true : false;
                    *(bool*)((byte*)_cSelfcheckOpts + 4) = a;

                    bool b = GetAttributeValue(SelfcheckModeNode, "FRSMConnection") == "ON" ? true : false;
                    *(bool*)((byte*)_cSelfcheckOpts + 5) = b;

                    bool c = GetAttributeValue(SelfcheckModeNode, "antennaConnection") == "ON" ? true : false;
                    *(bool*)((byte*)_cSelfcheckOpts + 6) = c;

                    bool d = GetAttributeValue(SelfcheckModeNode, "radioTemperature") == "ON" ? true : false;
                    *(bool*)((byte*)_cSelfcheckOpts + 7) = d;

                    bool e = GetAttributeValue(SelfcheckModeNode, "batteryCapacity") == "ON" ? true : false;
                    *(bool*)((byte*)_cSelfcheckOpts + 8) = e;

                    uint m = StringToUnSignedInt32(GetAttributeValue(SelfcheckModeNode, "PeriodicTimer"));
                    *(uint*)((byte*)_cSelfcheckOpts + 12) = m;
                                                                                                       
                    uint mv = StringToUnSignedInt32(GetAttributeValue(SelfcheckModeNode, "selfCheckVAFileIndex"));
                    *(uint*)((byte*)_cSelfcheckOpts + 16) = mv;
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "GetModelForSelfcheckModeFromXML, Exception Occurred ");
            }
        }

        unsafe private void GetModelForVROptionModeFromXML(XmlNode VRMobileNode)
        {
            // Uses an 8-byte block. The flag order in memory differs from the attribute order
            // below: EVRSCapableModeEnable is at 4, AVRSCapableModeEnable at 5 and NoneModeEnable
            // at 6. The VR mobile writer uses the same mapping.
            try
            {
                if (VRMobileNode != null)
                {
                    if (_cVRMobileModeOpts == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, VRMobileModeOptsRuntimeClass());
                        _cVRMobileModeOpts = (CVRMobileModeOpts*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CVRMobileModeOpts* cVRMobileModePTR = (CVRMobileModeOpts*)NewObject(8);
                            try
                            {
                                if (cVRMobileModePTR != null)
                                {
                                    void_ptr = ConstructVRMobileModeOpts(cVRMobileModePTR);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, cVRMobileModePTR);
                                throw;
                            }
                            _cVRMobileModeOpts = (CVRMobileModeOpts*)void_ptr;
                        }
                    }

                    bool b = GetAttributeValue(VRMobileNode, "NoneModeEnable") == "ON" ? true : false;
                    *(bool*)((byte*)_cVRMobileModeOpts + 6) = b;

                    bool c = GetAttributeValue(VRMobileNode, "EVRSCapableModeEnable") == "ON" ? true : false;
                    *(bool*)((byte*)_cVRMobileModeOpts + 4) = c;

                    bool a = GetAttributeValue(VRMobileNode, "AVRSCapableModeEnable") == "ON" ? true : false;
                    *(bool*)((byte*)_cVRMobileModeOpts + 5) = a;
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "GetModelForVROptionModeFromXML, Exception Occurred ");
            }
        }

        unsafe private void GetModelForEventLoggingFromXML(XmlNode eventLogNode)
        {
            // Uses a 16-byte block. Nine flags sit in consecutive bytes 4 to 12, each true only
            // for exact ON, and the event-logging writer reads them back in the same order.
            try
            {
                if (eventLogNode != null)
                {
                    if (_cEventLogOpts == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, EventLoggingOptsRuntimeClass());
                        _cEventLogOpts = (CEventLoggingOpts*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CEventLoggingOpts* cEventLogPTR = (CEventLoggingOpts*)NewObject(16);
                            try
                            {
                                if (cEventLogPTR != null)
                                {
                                    void_ptr = ConstructEventLoggingOpts(cEventLogPTR);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, cEventLogPTR);
                                throw;
                            }
                            _cEventLogOpts = (CEventLoggingOpts*)void_ptr;
                        }
                    }

                    bool a = GetAttributeValue(eventLogNode, "logEvent") == "ON" ? true : false;
                    *(bool*)((byte*)_cEventLogOpts + 4) = a;

                    bool b = GetAttributeValue(eventLogNode, "devicePowerOnOffLog") == "ON" ? true : false;
                    *(bool*)((byte*)_cEventLogOpts + 5) = b;

                    bool c = GetAttributeValue(eventLogNode, "emergencyDeclareLog") == "ON" ? true : false;
                    *(bool*)((byte*)_cEventLogOpts + 6) = c;

                    bool d = GetAttributeValue(eventLogNode, "userInputLog") == "ON" ? true : false;
                    *(bool*)((byte*)_cEventLogOpts + 7) = d;

                    bool e = GetAttributeValue(eventLogNode, "batteryCapacityLog") == "ON" ? true : false;
                    *(bool*)((byte*)_cEventLogOpts + 8) = e;

                    bool f = GetAttributeValue(eventLogNode, "channelTalkGroupSelectionLog") == "ON" ? true : false;
                    *(bool*)((byte*)_cEventLogOpts + 9) = f;

                    bool g = GetAttributeValue(eventLogNode, "zoneSystemSelectionLog") == "ON" ? true : false;
                    *(bool*)((byte*)_cEventLogOpts + 10) = g;
                    
                    bool h = GetAttributeValue(eventLogNode, "missionPlanSelectionLog") == "ON" ? true : false;
                    *(bool*)((byte*)_cEventLogOpts + 11) = h;

                    bool i = GetAttributeValue(eventLogNode, "overTempEventLog") == "ON" ? true : false;
                    *(bool*)((byte*)_cEventLogOpts + 12) = i;
                    
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "GetModelForEventLoggingFromXML, Exception Occurred ");
            }
        }

        unsafe private void GetModelForStatusMessageOptionsFromICSConfig(XmlNode icsNode)
        {
            // Fetches or creates the 52-byte status object, then builds a new 20-byte object array
            // on every call. Each ICSStatusTable child gets its own 16-byte feature-status object.
            // ICSStatus goes to offset 4 as an int and ICSStatusValDec to offset 8 as a double.
            // The object is added to the array, and then qzw is called with the status object and
            // the array. That call repeats after each added entry, each time with the array
            // holding every entry added so far.
            try
            {
                if (icsNode != null)
                {
                    XmlNode childNode;
                    if (_cStatusMsgOpts == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, StatusRuntimeClass());
                        _cStatusMsgOpts = (CStatus*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CStatus* cStatusOptsPTR = (CStatus*)NewObject(52);
                            try
                            {
                                if (cStatusOptsPTR != null)
                                {
                                    void_ptr = ConstructStatus(cStatusOptsPTR);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, cStatusOptsPTR);
                                throw;
                            }
                            _cStatusMsgOpts = (CStatus*)void_ptr;
                        }
                    }

                    //cObArray
                    void* obArray = null;
                    void* void_ptr1 = null;

                    // The array is created before the children are examined, even when no
                    // ICSStatusTable child follows; in that case qzw is never called.
                    CObArray* obArrayPTR = (CObArray*)NewObject(20);
                    try
                    {
                        if (obArrayPTR != null)
                        {
                            void_ptr1 = ConstructObArray(obArrayPTR);
                        }
                        else
                        {
                            void_ptr1 = null;
                        }
                    }
                    catch
                    {
                        ___CxxCallUnwindDelDtor(&DeleteObject, obArrayPTR);
                        throw;
                    }
                    obArray = (CObArray*)void_ptr1;

                    CObArray* emptyOBArray = (CObArray*)obArray;

                    if (icsNode.ChildNodes != null)
                    {
                        XmlNodeList childNode1 = icsNode.ChildNodes;

                        foreach (XmlNode xmlNodetemp in childNode1)
                        {
                            childNode = xmlNodetemp;
                            if (childNode != null)
                            {
                                // Only children named exactly ICSStatusTable become entries.
                                // ICSStatus is parsed as unsigned and stored through an int cast,
                                // so 4294967295 lands as -1.
                                if (childNode.Name == "ICSStatusTable")
                                {

                                    CFeatureStatus* typeFeatureStatusPtr;

                                    // A fresh block is allocated for each table row, so every
                                    // array entry is a separate object.
                                    void* void_ptr11 = NewObject(16);
                                    try
                                    {
                                        if (void_ptr11 != null)
                                        {
                                            typeFeatureStatusPtr = ConstructFeatureStatus((CFeatureStatus*)void_ptr11);
                                        }
                                        else
                                        {
                                            typeFeatureStatusPtr = null;
                                        }
                                    }
                                    catch
                                    {
                                        ___CxxCallUnwindDelDtor(&DeleteObject, void_ptr11);
                                        throw;
                                    }

                                    //cReadFeatureStatus
                                    uint icsStatus = StringToUnSignedInt32(GetAttributeValue(childNode, "ICSStatus"));
                                    *(int*)((byte*)typeFeatureStatusPtr + 4) = (int)icsStatus;

                                    //cReadFeatureStatus
                                    double icsStatusVal = StringToDouble(GetAttributeValue(childNode, "ICSStatusValDec"));
                                    *(double*)((byte*)typeFeatureStatusPtr + 8) = icsStatusVal;

                                    //cObArray
                                    ObArrayAdd(emptyOBArray, (CObject*)typeFeatureStatusPtr);

                                    //cStatus
                                    qzw(_cStatusMsgOpts, emptyOBArray);
                                }
                            }
                        }//end foreach
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, " GetModelForStatusMessageOptionsFromXML, Exception Occurred ");
            }
        }

        //****************** Video Trigger configuration Menu populate Model *******************//
        unsafe private void GetModelForVideoSettingsFromXML(XmlNode videoSettingNode)
        {
            // Uses a 28-byte block: the trigger flag at 4, four uint voice-file indexes at 8 to
            // 23, and the body-cam and dash-cam flags at 24 and 25. Child elements are matched by
            // exact name. A missing child leaves its offsets as they were, and a repeated child
            // overwrites the values of an earlier one.
            try
            {
                if (videoSettingNode != null)
                {
                    XmlNode childNode;

                    if (_cVideoSettingOpts == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality, VideoSettingOptsRuntimeClass());
                        _cVideoSettingOpts = (CVideoSettingOpts*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CVideoSettingOpts* cvideoSetObjPTR = (CVideoSettingOpts*)NewObject(28);
                            try
                            {
                                if (cvideoSetObjPTR != null)
                                {
                                    void_ptr = ConstructVideoSettingOpts(cvideoSetObjPTR);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, cvideoSetObjPTR);
                                throw;
                            }
                            _cVideoSettingOpts = (CVideoSettingOpts*)void_ptr;
                        }
                    }

                    bool v = GetAttributeValue(videoSettingNode, "VideoTriggerEnable") == "ON" ? true : false;
                    *(bool*)((byte*)_cVideoSettingOpts + 0x4) = v;

                    if (videoSettingNode.ChildNodes != null)
                    {
                        XmlNodeList childNode1 = videoSettingNode.ChildNodes;

                        foreach (XmlNode xmlNodetemp in childNode1)
                        {
                            childNode = xmlNodetemp;
                            if (childNode != null)
                            {
                                if (childNode.Name == "VoiceAnnunciation")
                                {
                                    // CameraOnAudioFile begins with a capital letter while the
                                    // other three names do not. The names must match the XML
                                    // exactly, and the video writer uses the same spellings.
                                    uint Val1 = StringToUnSignedInt32(GetAttributeValue(childNode, "CameraOnAudioFile"));
                                    *(uint*)((byte*)_cVideoSettingOpts + (0x8)) = Val1;

                                    uint Val2 = StringToUnSignedInt32(GetAttributeValue(childNode, "cameraOffAudioFile"));
                                    *(uint*)((byte*)_cVideoSettingOpts + (0xC)) = Val2;

                                    uint Val3 = StringToUnSignedInt32(GetAttributeValue(childNode, "cameraConnectedAudioFile"));
                                    *(uint*)((byte*)_cVideoSettingOpts + (0x10)) = Val3;

                                    uint Val4 = StringToUnSignedInt32(GetAttributeValue(childNode, "cameraDisConnectedAudioFile"));
                                    *(uint*)((byte*)_cVideoSettingOpts + (0x14)) = Val4;
                                }
                                else if (childNode.Name == "BodyCamTrigger")
                                {
                                    bool val = GetAttributeValue(childNode, "BodyCamEmergencyEnable") == "ON" ? true : false;
                                    *(bool*)((byte*)_cVideoSettingOpts + 0x18) = val;
                                }
                                else if (childNode.Name == "DashCamTrigger")
                                {
                                    bool val1 = GetAttributeValue(childNode, "DashCamEmergencyEnable") == "ON" ? true : false;
                                    *(bool*)((byte*)_cVideoSettingOpts + 0x19) = val1;
                                }
                            }
                        }//end foreach
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "GetModelForVideoSettingsFromXML, Exception Occurred ");
            }
        }

        unsafe private void GetModelForSupervisoryOptionsFromMandownXML(XmlNode mandownNode)
        {
            // Shares the cached supervisory block with GetModelForSupervisorySettingsFromMiscXML.
            // Only byte 0x52 is set here, and only for the three radios in the switch, the same
            // set IsXLPortable tests.
            try
            {
                if (mandownNode != null)
                {
                    if (_cSupervisoryOpts == null)
                    {
                        void* tempPtr = PersonalityGetOption(_cPersonality,SupervisoryOptsRuntimeClass());
                        _cSupervisoryOpts = (CSupervisoryOpts*)tempPtr;
                        if (tempPtr == null)  //  allocate it by calling new if it is null
                        {
                            void* void_ptr = null;

                            CSupervisoryOpts* cSupervisyOPtr = (CSupervisoryOpts*)NewObject(88);
                            try
                            {
                                if (cSupervisyOPtr != null)
                                {
                                    void_ptr = ConstructSupervisoryOpts(cSupervisyOPtr);
                                }
                                else
                                {
                                    void_ptr = null;
                                }
                            }
                            catch
                            {
                                ___CxxCallUnwindDelDtor(&DeleteObject, cSupervisyOPtr);
                                throw;
                            }
                            _cSupervisoryOpts = (CSupervisoryOpts*)void_ptr;
                        }
                    }

                    switch (_radioName)
                    {
                        case Radios.RDilithium:
                        case Radios.RDaytona:
                        case Radios.RDaytonaXL:
                        {                            

                            //cSupervisory Option
                            int ob = GetAttributeValue(mandownNode, "obs_spkr_warn") == "ON" ? 1 : 0;
                            *(sbyte*)((byte*)_cSupervisoryOpts + 0x52) = (sbyte)ob;

                            break;
                        }

                        default:
                        {

                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "GetModelForSupervisoryOptionsFromMandownXML, Exception Occurred ");
            }
        }

        //Convert cMandown to XML&XmlDocumentObject
        unsafe private void UpdateValuesOfMandownFromModelToXMLDocumentObject(CMandown* cMandown)
        {
            // Looks up manDownConfig under the platform node. If either node is missing, xmlNode
            // stays null and each SetAttributeValue below does nothing. Bytes 5 to 7 are the ones
            // the man-down reader fills.
            try
            {
                if (cMandown != null)
                {
                    XmlNode xmlNode = null;
                    if (_platformConfigNode != null)
                        if (_platformConfigNode.SelectSingleNode("manDownConfig") != null)
                            xmlNode = _platformConfigNode.SelectSingleNode("manDownConfig");

                    //cMandown
                    byte usecaseVal = *((byte*)cMandown + 0x5);
                    SetAttributeValue(xmlNode, "use_case", ByteToString(usecaseVal));

                    byte accessoryVal = *((byte*)cMandown + 0x6);
                    string accessoryStr;
                    // Only a stored 1 becomes ON; 0 and any other value become OFF. This matches
                    // the reader, which stores only 0 or 1.
                    if (accessoryVal == 1)
                        accessoryStr = "ON";
                    else
                        accessoryStr = "OFF";
                    SetAttributeValue(xmlNode, "accessory_mode", accessoryStr);

                    byte beaconVal = *((byte*)cMandown + 0x7);
                    string beaconStr;
                    if (beaconVal == 1)
                        beaconStr = "ON";
                    else
                        beaconStr = "OFF";
                    SetAttributeValue(xmlNode, "beacon_tone", beaconStr);
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "UpdateValuesOfMandownFromModelToXMLDocumentObject, Exception Occurred ");
            }
        }

        //cGenOpts
        unsafe private void UpdateValuesofGeneralOptionsFromModelToXMLDocumentObject(CGenRadioOpts* CGenRadioOpts)
        {
            // Writes enableSystemDCELookup into miscConfig and, for the Daytona family,
            // noiseCancellationType into audioConfig. A missing section simply skips its
            // attribute.
            try
            {
                if (CGenRadioOpts != null)
                {
                    XmlNode audioNode = null;   
                    XmlNode miscNode = null;
                    if (_platformConfigNode != null)
                        if (_platformConfigNode.SelectSingleNode("miscConfig") != null)
                            miscNode = _platformConfigNode.SelectSingleNode("miscConfig");
                    if (miscNode != null)
                    {
                        //cGenOpts : R04.08.10
                        int val27 = *(int*)((byte*)CGenRadioOpts + 124);
                        string val27Str = val27 == 1 ? "ON" : "OFF";
                        SetAttributeValue(miscNode, "enableSystemDCELookup", val27Str);
                    }

                    if (_platformConfigNode != null)
                        if (_platformConfigNode.SelectSingleNode("audioConfig") != null)
                            audioNode = _platformConfigNode.SelectSingleNode("audioConfig");
                    if (audioNode != null && IsDaytona())
                    {
                        string noiseCancellation;
                        // Mobile radios always get ALG_B, whatever is stored. Other Daytona-family
                        // radios get ALG_A only when the int at 108 is 0. Example: a portable with
                        // 0 stored writes ALG_A, while a mobile with 0 stored writes ALG_B.
                        if (!IsMobile() && *(int*)((byte*)CGenRadioOpts + 108) == 0)
                            noiseCancellation = "ALG_A";
                        else
                            noiseCancellation = "ALG_B";
                        SetAttributeValue(audioNode, "noiseCancellationType", noiseCancellation);
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "UpdateValuesofGeneralOptionsFromModelToXMLDocumentObject, Exception Occurred ");
            }
        }

        unsafe private void UpdateValuesOfCustomProgramableMenuFromModelToXMLDocumentObject(CCustomMenuoptions* cCustomMenu)
        {
            // WriteCustomMenu gets the menuConfig node first. _platformConfigNode is dereferenced
            // in that call without a null test, so a null platform node throws into the catch, and
            // mobileTopLevelMenu is not written either.
            try
            {
                WriteCustomMenu(cCustomMenu, _platformConfigNode.SelectSingleNode("menuConfig"));
                
                XmlNode miscNode = null;                              
                if (_platformConfigNode != null)   if (_platformConfigNode.SelectSingleNode("miscConfig") != null) miscNode = _platformConfigNode.SelectSingleNode("miscConfig");
                
                // Byte 25 is read from the cached _cCustomMenu field. When PopulateXMLFromModel
                // calls this method, that field and the argument hold the same pointer.
                byte val27 = *((byte*)_cCustomMenu + 25);
                string val27Str = val27 == 1 ? "ON" : "OFF";
                SetAttributeValue(miscNode, "mobileTopLevelMenu", val27Str);
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "UpdateValuesOfCustomMenuConfigModelToXMLDocumentObject, Exception Occurred ");
            }
        }
        unsafe private void UpdateValuesofHazardModeOptionsFromModelToXMLDocumentObject(CHazardModeOpts* _cHazardOpts)
        {
            try
            {
                // Mirrors the hazard reader offset for offset. Flags print ON only for a stored 1,
                // and the four voice-file indexes print as plain unsigned decimals.
                if (_cHazardOpts != null)
                {
                    XmlNode ohazardNode = null;
                    if (_platformConfigNode != null)
                        if (_platformConfigNode.SelectSingleNode("hazardConfig") != null)
                            ohazardNode = _platformConfigNode.SelectSingleNode("hazardConfig");

                    byte a = *((byte*)_cHazardOpts + 4);
                    string aStr = a == 1 ? "ON" : "OFF";
                    SetAttributeValue(ohazardNode, "hazardModeEnable", aStr);

                    byte b = *((byte*)_cHazardOpts + 5);
                    string bStr = b == 1 ? "ON" : "OFF";
                    SetAttributeValue(ohazardNode, "frontDisplayEnable", bStr);

                    uint c = *(uint*)((byte*)_cHazardOpts + 8);
                    SetAttributeValue(ohazardNode, "entryVoiceAnnunciation", UnSignedInt32ToString(c));

                    uint d = *(uint*)((byte*)_cHazardOpts + 12);
                    SetAttributeValue(ohazardNode, "exitVoiceAnnunciation", UnSignedInt32ToString(d));

                    uint e = *(uint*)((byte*)_cHazardOpts + 16);
                    SetAttributeValue(ohazardNode, "powerOffVoiceAnnunciation", UnSignedInt32ToString(e));

                    uint f = *(uint*)((byte*)_cHazardOpts + 20);
                    SetAttributeValue(ohazardNode, "nonCompliantVoiceAnnunciation", UnSignedInt32ToString(f));

                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "UpdateValuesofHazardModeOptionsFromModelToXMLDocumentObject, Exception Occurred ");
            }
        }

        unsafe private void UpdateValuesofSelfcheckModeOptionsFromModelToXMLDocumentObject(CSelfcheckModeOpts* _cSelfcheckOpts)
        {
            try
            {
                // Mirrors the self-check reader offset for offset. Flags print ON only for a
                // stored 1; a missing selfCheckConfig section makes every update here a no-op.
                if (_cSelfcheckOpts != null)
                {
                    XmlNode oselfchk = null;
                    if (_platformConfigNode != null)
                        if (_platformConfigNode.SelectSingleNode("selfCheckConfig") != null)
                            oselfchk = _platformConfigNode.SelectSingleNode("selfCheckConfig");

                    byte a = *((byte*)_cSelfcheckOpts + 4);
                    string aStr = a == 1 ? "ON" : "OFF";
                    SetAttributeValue(oselfchk, "selfCheckEnable", aStr);

                    byte b = *((byte*)_cSelfcheckOpts + 5);
                    string bStr = b == 1 ? "ON" : "OFF";
                    SetAttributeValue(oselfchk, "FRSMConnection", bStr);

                    byte c = *((byte*)_cSelfcheckOpts + 6);
                    string cStr = c == 1 ? "ON" : "OFF";
                    SetAttributeValue(oselfchk, "antennaConnection", cStr);

                    byte d = *((byte*)_cSelfcheckOpts + 7);
                    string dStr = d == 1 ? "ON" : "OFF";
                    SetAttributeValue(oselfchk, "radioTemperature", dStr);

                    byte e = *((byte*)_cSelfcheckOpts + 8);
                    string eStr = e == 1 ? "ON" : "OFF";
                    SetAttributeValue(oselfchk, "batteryCapacity", eStr);

                    uint m = *(uint*)((byte*)_cSelfcheckOpts + 12);
                    SetAttributeValue(oselfchk, "PeriodicTimer", UnSignedInt32ToString(m));

                    uint mv = *(uint*)((byte*)_cSelfcheckOpts + 16);
                    SetAttributeValue(oselfchk, "selfCheckVAFileIndex", UnSignedInt32ToString(mv));
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "UpdateValuesofSelfcheckModeOptionsFromModelToXMLDocumentObject, Exception Occurred ");
            }
        }

        unsafe private void UpdateValuesofSupervisoryOptionsFromModelToXMLDocumentObject(CSupervisoryOpts* _cSupervioryOpts)
        {
            try
            {
                // Writes five values into miscConfig and one into manDownConfig for every radio
                // type, even though the readers take some of these only for certain radios.
                // SetAttributeValue skips any attribute the section does not already carry.
                if (_cSupervioryOpts != null)
                {
                    XmlNode oSupervisoryNode = null;                            // supervisory  
                    XmlNode mandownNode = null;

                    if (_platformConfigNode != null)   if (_platformConfigNode.SelectSingleNode("miscConfig") != null) oSupervisoryNode = _platformConfigNode.SelectSingleNode("miscConfig");
                    if (_platformConfigNode != null)   if (_platformConfigNode.SelectSingleNode("manDownConfig") != null)   mandownNode = _platformConfigNode.SelectSingleNode("manDownConfig");

                    // The delays are multiplied by 10 to undo the reader's division; for example,
                    // a stored 2.5 gives 25. The results are formatted by DoubleToString with the
                    // current culture.
                    double ag = *(double*)((byte*)_cSupervioryOpts + (0x48));
                    SetAttributeValue(oSupervisoryNode, "emerClearDelay", DoubleToString(ag * 10.0));

                    double bg = *(double*)((byte*)_cSupervioryOpts + (0x38));
                    SetAttributeValue(oSupervisoryNode, "emerCancelationDelay", DoubleToString(bg * 10.0));

                    uint cg = *(uint*)((byte*)_cSupervioryOpts + (0x40));
                    SetAttributeValue(oSupervisoryNode, "emergencyMinVolume", UnSignedInt32ToString(cg));

                    // These flags use a different test from most writers: 0 gives OFF and any
                    // other byte gives ON.
                    byte d = *((byte*)_cSupervioryOpts + (0x51));
                    string dStr;
                    if (d == 0)
                        dStr = "OFF";
                    else
                        dStr = "ON";
                    SetAttributeValue(oSupervisoryNode, "twoActionPowerOff", dStr);

                    byte hpe = *((byte*)_cSupervioryOpts + 0x53);
                    string hpeStr;
                    if (hpe == 0)
                        hpeStr = "OFF";
                    else
                        hpeStr = "ON";
                    SetAttributeValue(oSupervisoryNode, "highPowerEmergency", hpeStr);

                    byte obss = *((byte*)_cSupervioryOpts + 0x52);
                    string obssStr;
                    if (obss == 0)
                        obssStr = "OFF";
                    else
                        obssStr = "ON";
                    SetAttributeValue(mandownNode, "obs_spkr_warn", obssStr);
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "UpdateValuesofSupervisoryOptionsFromModelToXMLDocumentObject, Exception Occurred ");
            }
        }

        unsafe private void UpdateValuesofExternalSpeakerOptionsFromModelToXMLDocumentObject(CExtSpkrOpts* cExtSpkOptions)
        {
            // Runs only for the Daytona family. It updates every audioEioOutput whose func is the
            // external-speaker value, so several such outputs all receive the same stored
            // settings.
            try
            {
                if (cExtSpkOptions != null)
                {
                    XmlNode audioNode = null;
                    if (_platformConfigNode != null)
                        if (_platformConfigNode.SelectSingleNode("audioConfig") != null)
                            audioNode = _platformConfigNode.SelectSingleNode("audioConfig");

                    XmlNodeList audioChildren = null;
                    if (audioNode != null && audioNode.ChildNodes != null)
                        audioChildren = audioNode.ChildNodes;

                    if (audioChildren != null && IsDaytona())
                    {
                        foreach (XmlNode groupNode in audioChildren)
                        {
                            if (groupNode == null || groupNode.ChildNodes == null)
                                continue;

                            foreach (XmlNode outputNode in groupNode.ChildNodes)
                            {
                                if (outputNode.Name == "audioEioOutput"
                                    && GetAttributeValue(outputNode, "func") == "AUDIO_EIO_OUT_FUNC_EXTERNAL_SPEAKER")
                                {
                                    byte enable = *((byte*)cExtSpkOptions + 4);
                                    // Attributes are set through the indexer, so an output without
                                    // enable, output_name or sense throws into the catch, and
                                    // outputs after it are not updated. Output numbers other than
                                    // 1 to 3, and senses other than 0 and 1, leave those
                                    // attributes as they were.
                                    outputNode.Attributes["enable"].Value = enable == 1 ? "ON" : "OFF";

                                    ushort output = *(ushort*)((byte*)cExtSpkOptions + 6);
                                    if (output == 1)
                                        outputNode.Attributes["output_name"].Value = "ExtIoOut1";
                                    else if (output == 2)
                                        outputNode.Attributes["output_name"].Value = "ExtIoOut2";
                                    else if (output == 3)
                                        outputNode.Attributes["output_name"].Value = "ExtIoOut3";

                                    byte sense = *((byte*)cExtSpkOptions + 5);
                                    if (sense == 0)
                                        outputNode.Attributes["sense"].Value = "EIO_OUT_SENSE_ACTIVE_LO";
                                    else if (sense == 1)
                                        outputNode.Attributes["sense"].Value = "EIO_OUT_SENSE_ACTIVE_HI";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "UpdateValuesofExternalSpeakerOptionsFromModelToXMLDocumentObject, Exception Occurred ");
            }
        }

        unsafe private void UpdateValuesofPublicAddressOptionsFromModelToXMLDocumentObject(CPubAddOpts* cPubAddrOpts)
        {
            // Counterpart of the speaker writer for every other audioEioOutput, including ones
            // without a func attribute. Sense is read as a ushort from offset 8 and the output
            // number from offset 10, the widths the reader stores.
            try
            {
                if (cPubAddrOpts != null)
                {
                    XmlNode audioNode = null;
                    if (_platformConfigNode != null)
                        if (_platformConfigNode.SelectSingleNode("audioConfig") != null)
                            audioNode = _platformConfigNode.SelectSingleNode("audioConfig");

                    XmlNodeList audioChildren = null;
                    if (audioNode != null && audioNode.ChildNodes != null)
                        audioChildren = audioNode.ChildNodes;

                    if (audioChildren != null && IsDaytona())
                    {
                        foreach (XmlNode groupNode in audioChildren)
                        {
                            if (groupNode == null || groupNode.ChildNodes == null)
                                continue;

                            foreach (XmlNode outputNode in groupNode.ChildNodes)
                            {
                                if (outputNode.Name == "audioEioOutput"
                                    && GetAttributeValue(outputNode, "func") != "AUDIO_EIO_OUT_FUNC_EXTERNAL_SPEAKER")
                                {
                                    byte enable = *((byte*)cPubAddrOpts + 4);
                                    outputNode.Attributes["enable"].Value = enable == 1 ? "ON" : "OFF";

                                    ushort output = *(ushort*)((byte*)cPubAddrOpts + 10);
                                    if (output == 1)
                                        outputNode.Attributes["output_name"].Value = "ExtIoOut1";
                                    else if (output == 2)
                                        outputNode.Attributes["output_name"].Value = "ExtIoOut2";
                                    else if (output == 3)
                                        outputNode.Attributes["output_name"].Value = "ExtIoOut3";

                                    ushort sense = *(ushort*)((byte*)cPubAddrOpts + 8);
                                    if (sense == 0)
                                        outputNode.Attributes["sense"].Value = "EIO_OUT_SENSE_ACTIVE_LO";
                                    else if (sense == 1)
                                        outputNode.Attributes["sense"].Value = "EIO_OUT_SENSE_ACTIVE_HI";
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "UpdateValuesofPublicAddressOptionsFromModelToXMLDocumentObject, Exception Occurred ");
            }
        }

        unsafe private void UpdateValuesofVRMobileOptionsFromModelToXMLDocumentObject(CVRMobileModeOpts* cVRMobileModeOpts)
        {
            try
            {
                // Mirrors the VR mobile reader's mapping from offsets 6, 4 and 5 back to the three
                // attributes. Only a stored 1 prints ON.
                if (cVRMobileModeOpts != null)
                {
                    XmlNode vrNode = null;
                    if (_platformConfigNode != null)
                        if (_platformConfigNode.SelectSingleNode("VRMobileConfig") != null)
                            vrNode = _platformConfigNode.SelectSingleNode("VRMobileConfig");

                    if (vrNode != null)
                    {
                        byte a = *((byte*)cVRMobileModeOpts + 6);
                        string aStr = a == 1 ? "ON" : "OFF";
                        SetAttributeValue(vrNode, "NoneModeEnable", aStr);

                        byte b = *((byte*)cVRMobileModeOpts + 4);
                        string bStr = b == 1 ? "ON" : "OFF";
                        SetAttributeValue(vrNode, "EVRSCapableModeEnable", bStr);

                        byte c = *((byte*)cVRMobileModeOpts + 5);
                        string cStr = c == 1 ? "ON" : "OFF";
                        SetAttributeValue(vrNode, "AVRSCapableModeEnable", cStr);
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "UpdateValuesofVRMobileOptionsFromModelToXMLDocumentObject, Exception Occurred ");
            }
        }

        unsafe private void UpdateValuesofEventLoggingFromModelToXMLDocumentObject(CEventLoggingOpts* cEventLogOpts)
        {
            try
            {
                // Mirrors the event-logging reader: bytes 4 to 12, in order, become nine ON or OFF
                // attributes, with ON only for a stored 1.
                if (cEventLogOpts != null)
                {
                    XmlNode logNode = null;
                    if (_platformConfigNode != null)
                        if (_platformConfigNode.SelectSingleNode("logEventsConfig") != null)
                            logNode = _platformConfigNode.SelectSingleNode("logEventsConfig");

                    if (logNode != null)
                    {
                        byte a = *((byte*)cEventLogOpts + 4);
                        SetAttributeValue(logNode, "logEvent", a == 1 ? "ON" : "OFF");

                        byte b = *((byte*)cEventLogOpts + 5);
                        SetAttributeValue(logNode, "devicePowerOnOffLog", b == 1 ? "ON" : "OFF");

                        byte c = *((byte*)cEventLogOpts + 6);
                        SetAttributeValue(logNode, "emergencyDeclareLog", c == 1 ? "ON" : "OFF");

                        byte d = *((byte*)cEventLogOpts + 7);
                        SetAttributeValue(logNode, "userInputLog", d == 1 ? "ON" : "OFF");

                        byte e = *((byte*)cEventLogOpts + 8);
                        SetAttributeValue(logNode, "batteryCapacityLog", e == 1 ? "ON" : "OFF");

                        byte f = *((byte*)cEventLogOpts + 9);
                        SetAttributeValue(logNode, "channelTalkGroupSelectionLog", f == 1 ? "ON" : "OFF");

                        byte g = *((byte*)cEventLogOpts + 10);
                        SetAttributeValue(logNode, "zoneSystemSelectionLog", g == 1 ? "ON" : "OFF");

                        byte h = *((byte*)cEventLogOpts + 11);
                        SetAttributeValue(logNode, "missionPlanSelectionLog", h == 1 ? "ON" : "OFF");

                        byte i = *((byte*)cEventLogOpts + 12);
                        SetAttributeValue(logNode, "overTempEventLog", i == 1 ? "ON" : "OFF");
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "UpdateValuesofEventLoggingFromModelToXMLDocumentObject, Exception Occurred ");
            }
        }

        unsafe private void UpdateValuesofVideoSettingsFromModelToXMLDocumentObject(CVideoSettingOpts* cVideoSettingOpts)
        {
            try
            {
                // Each child element is found with SelectSingleNode, so only the first
                // VoiceAnnunciation, BodyCamTrigger and DashCamTrigger child is updated. A missing
                // child skips its values. Offsets 8 to 25 match the video reader.
                if (cVideoSettingOpts != null)
                {
                    XmlNode videoNode = null;
                    if (_platformConfigNode != null)
                        if (_platformConfigNode.SelectSingleNode("VideoSettingsConfig") != null)
                            videoNode = _platformConfigNode.SelectSingleNode("VideoSettingsConfig");

                    if (videoNode != null)
                    {
                        byte trigger = *((byte*)cVideoSettingOpts + 4);
                        SetAttributeValue(videoNode, "VideoTriggerEnable", trigger == 1 ? "ON" : "OFF");

                        XmlNode childNode = null;
                        if (videoNode.SelectSingleNode("VoiceAnnunciation") != null)
                            childNode = videoNode.SelectSingleNode("VoiceAnnunciation");
                        if (childNode != null)
                        {
                            uint val1 = *(uint*)((byte*)cVideoSettingOpts + 8);
                            SetAttributeValue(childNode, "CameraOnAudioFile", UnSignedInt32ToString(val1));

                            uint val2 = *(uint*)((byte*)cVideoSettingOpts + 12);
                            SetAttributeValue(childNode, "cameraOffAudioFile", UnSignedInt32ToString(val2));

                            uint val3 = *(uint*)((byte*)cVideoSettingOpts + 16);
                            SetAttributeValue(childNode, "cameraConnectedAudioFile", UnSignedInt32ToString(val3));

                            uint val4 = *(uint*)((byte*)cVideoSettingOpts + 20);
                            SetAttributeValue(childNode, "cameraDisConnectedAudioFile", UnSignedInt32ToString(val4));
                        }

                        childNode = null;
                        if (videoNode.SelectSingleNode("BodyCamTrigger") != null)
                            childNode = videoNode.SelectSingleNode("BodyCamTrigger");
                        if (childNode != null)
                        {
                            byte bodyCam = *((byte*)cVideoSettingOpts + 24);
                            SetAttributeValue(childNode, "BodyCamEmergencyEnable", bodyCam == 1 ? "ON" : "OFF");
                        }

                        childNode = null;
                        if (videoNode.SelectSingleNode("DashCamTrigger") != null)
                            childNode = videoNode.SelectSingleNode("DashCamTrigger");
                        if (childNode != null)
                        {
                            byte dashCam = *((byte*)cVideoSettingOpts + 25);
                            SetAttributeValue(childNode, "DashCamEmergencyEnable", dashCam == 1 ? "ON" : "OFF");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "UpdateValuesofVideoSettingsFromModelToXMLDocumentObject, Exception Occurred ");
            }
        }

        unsafe private void UpdateValuesofTimerOptionsFromModelToXMLDocumentObject(CTimerOpts* cTimerOpts)
        {
            try
            {
                if (cTimerOpts != null)
                {
                    XmlNode audionode = null;
                    if (_platformConfigNode != null)
                        if (_platformConfigNode.SelectSingleNode("audioConfig") != null)
                            audionode = _platformConfigNode.SelectSingleNode("audioConfig");

                    if (audionode != null)
                    {

                        //cTimerOpts : R04.08.10
                        double a = *(double*)((byte*)cTimerOpts + 64);
                        // Doubling undoes the reader's halving, so a stored 5.0 writes back as 10.
                        SetAttributeValue(audionode, "cctTimer", DoubleToString(a * 2));
                    }
                }
            }
            catch (Exception ex)
            {
                ThrowErrorMessage(ex, "UpdateValuesofTimerOptionsFromModelToXMLDocumentObject, Exception Occurred ");
            }
        }

        /// <summary>
        /// Covers the union of IsMobile's four radios and IsXLPortable's three. Readers and writers
        /// use it to gate Daytona-only fields, and PopulateXMLFromModel uses it to choose which
        /// option classes to fetch.
        /// </summary>
        private bool IsDaytona()
        {
            switch (_radioName)
            {
                case Radios.RDilithium:
                case Radios.RDaytona:
                case Radios.RDaytonaXL:
                case Radios.RBushmaster:
                case Radios.RCobra:
                case Radios.RBushmasterGCAI:
                case Radios.RCobraGCAI:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Used by the general-options writer to force ALG_B whatever value is stored.
        /// </summary>
        private bool IsMobile()
        {
            switch (_radioName)
            {
                case Radios.RBushmaster:
                case Radios.RCobra:
                case Radios.RBushmasterGCAI:
                case Radios.RCobraGCAI:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Lists the same three radios as the switch statements in the two supervisory readers.
        /// </summary>
        private bool IsXLPortable()
        {
            switch (_radioName)
            {
                case Radios.RDilithium:
                case Radios.RDaytona:
                case Radios.RDaytonaXL:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// For the seven Daytona-family radios, loads the document and looks for any of eight
        /// section names. If at least one is present, true is returned. If none is present, the
        /// user is asked: No returns false and leaves _data alone, while Yes empties _data and
        /// returns true. Other radios return true without loading anything. The loop needs
        /// LoadXMLDocumentObject to have set _platformConfigNode; otherwise reading ChildNodes
        /// throws.
        /// </summary>
        private bool IsDaytonaXmlString()
        {
            switch (_radioName)
            {
                case Radios.RDilithium:
                case Radios.RDaytona:
                case Radios.RDaytonaXL:
                case Radios.RCobra:
                case Radios.RBushmaster:
                case Radios.RCobraGCAI:
                case Radios.RBushmasterGCAI:
                    {
                        LoadXMLDocumentObject();
                        XmlNodeList xmlNodeList = _platformConfigNode.ChildNodes;
                        bool result = false;
                        foreach (XmlNode xmlNode in xmlNodeList)
                        {
                            if (xmlNode.Name == "progSwitches")
                                result = true;
                            if (xmlNode.Name == "statusIcons")
                                result = true;
                            if (xmlNode.Name == "networkConfig")
                                result = true;
                            if (xmlNode.Name == "PINConfig")
                                result = true;
                            if (xmlNode.Name == "PowerUpOptions")
                                result = true;
                            if (xmlNode.Name == "progBtns")
                                result = true;
                            if (xmlNode.Name == "AliasList")
                                result = true;
                            if (xmlNode.Name == "ICS")
                                result = true;
                        }

                        if (result == false)
                        {
                            MessageBoxResult boxResult = MessageBox.Show("Daytona radio has Unity XML,\n" +
                                "Select 'Yes' for converting to default Daytona XML.\n" +
                                "Note: Your existing data will be lost\n" +
                                "Select 'No' to proceed without any changes", "Daytona data mismatch", MessageBoxButton.YesNo, MessageBoxImage.Warning);

                            if ((MessageBoxResult.No).Equals(boxResult))
                                return false;

                            _data = string.Empty;
                        }
                        return true;
                    }
                default:
                    break;
            }
            return true;
        }

        #region Viewmodel to model Writeback

        /// <summary>
        /// Each cached sub-object that is not null is passed to PersonalitySetOption together with the personality,
        /// in this fixed order. Sub-objects no section touched stay null and are skipped.
        /// </summary>
        unsafe private void PopulateModelFromXML()
        {
            // Returns without handing anything back when no personality is set.
            void* void_ptr_void = _cPersonality;
            if (void_ptr_void != null)
            {
                void* accD = _cAccessoryDevice;
                if (accD != null)
                {
                    // Each pointer is copied to a local void pointer, null-tested, and cast to
                    // CObject* for PersonalitySetOption. A sub-object created with NewObject
                    // during this parse is passed to the personality here.
                    PersonalitySetOption(_cPersonality, (CObject*)accD);
                }
                void* mand = _cMandown;
                if (mand != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)mand);
                }
                void* gen = _cGenOpts;
                if (gen != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)gen);
                }
                void* btooth = _cBluetooth;
                if (btooth != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)btooth);
                }
                void* proBtns = _cProgButtons;
                if (proBtns != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)proBtns);
                }
                void* alert = _cAlertOpts;
                if (alert != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)alert);
                }
                void* auD = _cAudioSettings;
                if (auD != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)auD);
                }
                void* vA = _cVAOption;
                if (vA != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)vA);
                }
                void* gps = _cGPSSettings;
                if (gps != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)gps);
                }
                void* bat = _cBatterySettings;
                if (bat != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)bat);
                }
                void* clock = _cClockSettings;
                if (clock != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)clock);
                }
                void* display = _cDisplaySettings;
                if (display != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)display);
                }
                void* portable = _cPortableOption;
                if (portable != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)portable);
                }
                void* pwrUpOpts = _cPowerUpOpts;
                if (pwrUpOpts != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)pwrUpOpts);
                }
                void* eclProg = _cEclipseProgButton;
                if (eclProg != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)eclProg);
                }
                void* pro2 = _cProgrammableStatusIconOption;
                if (pro2 != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)pro2);
                }
                void* netC = _cNetworkOption;
                if (netC != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)netC);
                }
                void* prom = _cProgrammableSwitches;
                if (prom != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)prom);
                }
                void* csm = _cCustomMenu;
                if (csm != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)csm);
                }
                void* ali = _cAliasList;
                if (ali != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)ali);
                }
                void* eSp = _cExtSpkrOpts;
                if (eSp != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)eSp);
                }
                void* pubP = _cPubAddOpts;
                if (pubP != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)pubP);
                }
                void* aloP = _cExtIO;
                if (aloP != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)aloP);
                }
                void* ddp = _cDataOpts;
                if (ddp != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)ddp);
                }
                void* eMrP = _cEmrChkInTimer;
                if (eMrP != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)eMrP);
                }
                void* hrdP = _cHazardOpts;
                if (hrdP != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)hrdP);
                }
                void* selFP = _cSelfcheckOpts;
                if (selFP != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)selFP);
                }
                void* supP = _cSupervisoryOpts;
                if (supP != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)supP);
                }
                void* tP = _cTimerOpts;
                if (tP != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)tP);
                }
                void* vrp = _cVRMobileModeOpts;
                if (vrp != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)vrp);
                }
                void* icsP = _cIncidentCommandOpts;
                if (icsP != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)icsP);
                }
                void* ecp = _cEventLogOpts;
                if (ecp != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)ecp);
                }
                void* vStatus = _cStatusMsgOpts;
                if (vStatus != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)vStatus);
                }
                void* vVideo = _cVideoSettingOpts;
                if (vVideo != null)
                {
                    PersonalitySetOption(_cPersonality, (CObject*)vVideo);
                }
            }
        }

        /// <summary>
        /// Every cached pointer is first read again from the personality through PersonalityGetOption, so the XML
        /// reflects the personality as it is now, not what an earlier parse cached. A null result
        /// skips the matching update and leaves that XML section as it was.
        /// </summary>
        unsafe private void PopulateXMLFromModel(PersonalityModel persMod)
        {
            _cAccessoryDevice = (CAccessoryDevice*)PersonalityGetOption(_cPersonality, AccessoryDeviceRuntimeClass());
            _cMandown = (CMandown*)PersonalityGetOption(_cPersonality, MandownRuntimeClass());                              
            _cGenOpts = (CGenRadioOpts*)PersonalityGetOption(_cPersonality, GenRadioOptsRuntimeClass());
            _cBluetooth = (CBluetooth*)PersonalityGetOption(_cPersonality, BluetoothRuntimeClass());
            _cProgButtons = (CProgButtons*)PersonalityGetOption(_cPersonality, ProgButtonsRuntimeClass());
            _cAlertOpts = (CAlertOpts*)PersonalityGetOption(_cPersonality, AlertOptsRuntimeClass());            
            _cAudioSettings = (CAudioSettings*)PersonalityGetOption(_cPersonality, AudioSettingsRuntimeClass());
            _cGPSSettings = (CGPSSettings*)PersonalityGetOption(_cPersonality, GPSSettingsRuntimeClass());
            _cBatterySettings = (CBatterySettings*)PersonalityGetOption(_cPersonality, BatterySettingsRuntimeClass());
            _cClockSettings = (CClockSettings*)PersonalityGetOption(_cPersonality, ClockSettingsRuntimeClass());
            _cDisplaySettings = (CDisplaySettings*)PersonalityGetOption(_cPersonality, DisplaySettingsRuntimeClass());
            _cCustomMenu = (CCustomMenuoptions*)PersonalityGetOption(_cPersonality, CustomMenuoptionsRuntimeClass());
            // For the Daytona family, the portable-option class comes from qyw(), and the alias
            // list, external speaker and public address objects are fetched as well. Other radios
            // take the portable-option class from rdt().
            if (IsDaytona())
            {                
                _cPortableOption = (CPortableoptions*)PersonalityGetOption(_cPersonality, qyw());
                _cAliasList = (CAliasList*)PersonalityGetOption(_cPersonality, AliasListRuntimeClass());
                _cExtSpkrOpts = (CExtSpkrOpts*)PersonalityGetOption(_cPersonality, ExtSpkrOptsRuntimeClass());
                _cPubAddOpts = (CPubAddOpts*)PersonalityGetOption(_cPersonality, PubAddOptsRuntimeClass());
            }
            else
            {
               _cPortableOption = (CPortableoptions*)PersonalityGetOption(_cPersonality, rdt());
            }
            _cPowerUpOpts = (CPowerUpOpts*)PersonalityGetOption(_cPersonality, PowerUpOptsRuntimeClass());
            _cEclipseProgButton = (CEclipseProgButton*)PersonalityGetOption(_cPersonality, EclipseProgButtonRuntimeClass());
            _cProgrammableStatusIconOption = (CProgrammableStatusIconOption*)PersonalityGetOption(_cPersonality, ProgrammableStatusIconOptionRuntimeClass());
            _cNetworkOption = (CNetworkConfig*)PersonalityGetOption(_cPersonality, NetworkConfigRuntimeClass());
            _cProgrammableSwitches = (CProgrammableSwitches*)PersonalityGetOption(_cPersonality, ProgrammableSwitchesRuntimeClass());
            _cVAOption = (CVoiceAnnunciation*)PersonalityGetOption(_cPersonality, VoiceAnnunciationRuntimeClass());
            _cExtIO = (CAlarmOpts*)PersonalityGetOption(_cPersonality, AlarmOptsRuntimeClass());
            _cDataOpts = (CDataOpts*)PersonalityGetOption(_cPersonality, DataOptsRuntimeClass());
            _cOtarList = (COTARArray*)PersonalityGetOption(_cPersonality, OTARArrayRuntimeClass());
            _cEmrChkInTimer = (CEmerChkTOpts*)PersonalityGetOption(_cPersonality, EmerChkTOptsRuntimeClass());
            _cHazardOpts = (CHazardModeOpts*)PersonalityGetOption(_cPersonality, HazardModeOptsRuntimeClass());
            _cSelfcheckOpts = (CSelfcheckModeOpts*)PersonalityGetOption(_cPersonality, SelfcheckModeOptsRuntimeClass());
            _cSupervisoryOpts = (CSupervisoryOpts*)PersonalityGetOption(_cPersonality, SupervisoryOptsRuntimeClass());
            _cVRMobileModeOpts = (CVRMobileModeOpts*)PersonalityGetOption(_cPersonality, VRMobileModeOptsRuntimeClass());
            _cTimerOpts = (CTimerOpts*)PersonalityGetOption(_cPersonality, TimerOptsRuntimeClass());
            _cIncidentCommandOpts = (CIncidentCommandOpts*)PersonalityGetOption(_cPersonality, IncidentCommandOptsRuntimeClass());
            _cEventLogOpts = (CEventLoggingOpts*)PersonalityGetOption(_cPersonality, EventLoggingOptsRuntimeClass()); 
            _cStatusMsgOpts = (CStatus*)PersonalityGetOption(_cPersonality, StatusRuntimeClass()); 
            _cVideoSettingOpts = (CVideoSettingOpts*)PersonalityGetOption(_cPersonality, VideoSettingOptsRuntimeClass()); 

            // Language preferences are written first, before any section writer runs.
            UpdateValuesOfLanguagePreferencesToXMLDocumentObject();
            //Update the values in the documentobject 
            if (_cAccessoryDevice != null)
                UpdateValuesOfAccessoryDeviceFromModelToXMLDocumentObject(_cAccessoryDevice);

            if (_cMandown != null)
                UpdateValuesOfMandownFromModelToXMLDocumentObject(_cMandown);

            if (_cGenOpts != null)
                UpdateValuesofGeneralOptionsFromModelToXMLDocumentObject(_cGenOpts);

            if (_cBluetooth != null)
                UpdateValuesOfBluetoothSettingsFromModelToXMLDocumentObject(_cBluetooth);

            if (_cProgButtons != null)
                UpdateValuesOfProgrammableButtonsModelToXMLDocumentObject(_cProgButtons);

            if (_cAudioSettings != null)
                UpdateValuesOfAudioSettingsFromModelToXMLDocumentObject(_cAudioSettings);

            if (_cVAOption != null)
                UpdateValuesOfVoiceAnnunciationOptionsFromModelToXMLDocumentObject(_cVAOption);

            if (_cExtSpkrOpts != null)
                UpdateValuesofExternalSpeakerOptionsFromModelToXMLDocumentObject(_cExtSpkrOpts);

            if (_cPubAddOpts != null)
                UpdateValuesofPublicAddressOptionsFromModelToXMLDocumentObject(_cPubAddOpts);

            if (_cAlertOpts != null)
                UpdateValuesofAlertOptionsFromModelToXMLDocumentObject(_cAlertOpts);

            if (_cGPSSettings != null)
                UpdateValuesOfGPSSettingsFromModelToXMLDocumentObject(_cGPSSettings);
            
            if (_cBatterySettings != null)
                UpdateValuesOfBatterySettingsFromModelToXMLDocumentObject(_cBatterySettings);

            if (_cClockSettings != null)
                UpdateValuesOfClockSettingsFromModelToXMLDocumentObject(_cClockSettings);

            if (_cDisplaySettings != null)
                UpdateValuesOfDisplayDeviceFromModelToXMLDocumentObject(_cDisplaySettings);

            if (_cPortableOption != null)
                UpdateValuesOfPortableOptionFromModelToXMLDocumentObject(_cPortableOption);

            if (_cPowerUpOpts != null)
                UpdateValuesOfPowerUpAndPinConfigOptionsModelToXMLDocumentObject(_cPowerUpOpts);

            if (_cEclipseProgButton != null)
                UpdateValuesOfEclipseProgrammableButtonsModelToXMLDocumentObject(_cEclipseProgButton);

            if (_cProgrammableStatusIconOption != null)
                UpdateValuesOfStatusIconsModelToXMLDocumentObject(_cProgrammableStatusIconOption);

            if (_cCustomMenu != null)
                UpdateValuesOfCustomProgramableMenuFromModelToXMLDocumentObject(_cCustomMenu);

            if (_cNetworkOption != null)
                UpdateValuesOfNetworkConfigurationModelToXMLDocumentObject(_cNetworkOption);

            if (_cProgrammableSwitches != null)
                UpdateValuesOfProgrammableSwitchesModelToXMLDocumentObject(_cProgrammableSwitches);

            if (_cAliasList != null)
                UpdateValuesOfAliasListFromModelToXMLDocumentObject(_cAliasList);

            if (_cExtIO != null)
                UpdateValuesOfExtIOModelToXMLDocumentObject(_cExtIO);

            // One data-options object feeds both the DNP3 route table and the serial tunneling
            // table.
            if (_cDataOpts != null)
            {
                UpdateValuesOfDNP3RoutesFromModelToXMLDocumentObject(_cDataOpts);
                UpdateValuesOfSerialTunnelingFromModelToXMLDocumentObject(_cDataOpts);
            }

            if (_cOtarList != null)
                UpdateValuesOfOtarOptionsToXMLDocumentObject(_cOtarList);

            if (_cEmrChkInTimer != null)
                UpdateValuesofEmergencyCheckInTimerOptionsFromModelToXMLDocumentObject(_cEmrChkInTimer);

            if (_cHazardOpts != null)
                UpdateValuesofHazardModeOptionsFromModelToXMLDocumentObject(_cHazardOpts);

            if (_cSelfcheckOpts != null)
                UpdateValuesofSelfcheckModeOptionsFromModelToXMLDocumentObject(_cSelfcheckOpts);

            if (_cSupervisoryOpts != null)
                UpdateValuesofSupervisoryOptionsFromModelToXMLDocumentObject(_cSupervisoryOpts);

            if (_cVRMobileModeOpts != null)
                UpdateValuesofVRMobileOptionsFromModelToXMLDocumentObject(_cVRMobileModeOpts);

            if (_cTimerOpts != null)
                UpdateValuesofTimerOptionsFromModelToXMLDocumentObject(_cTimerOpts);
            
            if (_cIncidentCommandOpts != null)
                UpdateValuesofIncidentCommandOptionsFromModelToXMLDocumentObject(_cIncidentCommandOpts);

            if (_cEventLogOpts != null)
                UpdateValuesofEventLoggingFromModelToXMLDocumentObject(_cEventLogOpts);

            if (_cStatusMsgOpts != null)
                UpdateValuesOfStatusMessageOptionsFromModelToXMLDocumentObject(_cStatusMsgOpts);

            if (_cVideoSettingOpts != null)
                UpdateValuesofVideoSettingsFromModelToXMLDocumentObject(_cVideoSettingOpts);

            // System options and overrides are written last, and only when a model is given.
            // Without one, those parts of the XML stay unchanged.
            if (persMod != null)
            {
                UpdateValuesofSystemOptionsFromModelToXMLDocumentObject(persMod);
                SetXMLOverrides(persMod);
            }
        }

        /// <summary>
        /// Unlike SetAttributeValue, this can create and remove attributes. With removeNode true
        /// and a null or empty value, the attribute is removed if present. Otherwise an existing
        /// attribute gets the value, or a missing one is created through the node's owner document
        /// and appended. Example: removeNode false with an empty value still sets or creates the
        /// attribute as empty text. xmlNode must be an element, since other node types have no
        /// Attributes collection.
        /// </summary>
        private void UpdateAttribute(XmlNode xmlNode, string attributeName,
                                            string value, bool removeNode)
        {
            XmlAttribute attribute = (XmlAttribute)xmlNode.Attributes.GetNamedItem(attributeName);
            if (removeNode == true && (string.IsNullOrEmpty(value) == true))
            {
                if (attribute != null)
                    xmlNode.Attributes.RemoveNamedItem(attributeName);
            }//end removeItem
            else if (attribute != null)
                attribute.Value = value;
            else
            {
                attribute = xmlNode.OwnerDocument.CreateAttribute(attributeName);
                attribute.Value = value;
                xmlNode.Attributes.Append(attribute);
            }
        }
        #endregion //Viewmodel to model Writeback


        #region ErrorMessage

        //
        //  Name:    ThrowErrorMessage
        //  Inputs:  Exception
        //  Outputs: None
        //  Description: Common message for all the error messages
        //
        private void ThrowErrorMessage(Exception e, string message)
        {
            // Throws nothing. It builds a text from the method label, the exception message, the
            // inner exception and the stack trace, shows it in a modal box, and returns, so each
            // caller continues after its catch.
            string errorMessage = "Error in Method - " + message + "\n" + "Exception Message : " + "\n"
                + e.Message + "\n" + "Inner Exception : " + "\n" + e.InnerException + "\n" + "Stack Trace : "
                + "\n" + e.StackTrace;

            MessageBox.Show(errorMessage, "Exception in XML Parser", MessageBoxButton.OK);
        }
        #endregion

        #region XmlParser Helpers
        /// <summary>
        /// Updates only an attribute that already exists, and skips null or empty values; it never
        /// creates an attribute. So a writer cannot add a setting to XML that lacks it, and a value
        /// that formats to empty leaves the old text in place.
        /// </summary>
        private void SetAttributeValue(XmlNode xmlNode, string attributeName, string stringValue)
        {
            if (xmlNode != null && xmlNode.Attributes != null
                && xmlNode.Attributes[attributeName] != null
                && String.IsNullOrEmpty(stringValue) == false)
            {
                xmlNode.Attributes[attributeName].Value = stringValue;
            }
        }
        //Added for Hazard
        private void SetAttributeValueEx(XmlNode xmlNode, string attributeName, string stringValue)
        {
            // Same as SetAttributeValue, except that an empty string is written; only null is
            // skipped. Use it when clearing an existing attribute to empty text must take effect.
            if (xmlNode != null && xmlNode.Attributes != null
                && xmlNode.Attributes[attributeName] != null
                && stringValue != null)
            {
                xmlNode.Attributes[attributeName].Value = stringValue;
            }
        }

        //Helper function to get value of attribute
        private string GetAttributeValue(XmlNode xmlNode, string attributeName)
        {
            // Returns the empty string for a null node, a node without attributes, or a missing
            // attribute, so callers cannot tell a missing attribute from an empty one. The numeric
            // parsers then turn that into 0, and the ON tests treat it as off.
            if (xmlNode != null && xmlNode.Attributes != null
                && xmlNode.Attributes[attributeName] != null)
                return xmlNode.Attributes[attributeName].Value;
            else
                return string.Empty;
        }
        /// <summary>
        /// Helper function to create nodes for voice announcements defined in VA Config node
        /// eg: &lt;vaoption keyCode="key" VAFileIndex="xx"&gt;&lt;/vaoption&gt;
        /// </summary> 
        private void CreateChildNodeAndAttributesForVA(XmlNode node, string stringNodeName, string strKeyCode, string strIndex)
        {
            // Always sets both attributes, even to empty text, because UpdateAttribute is called
            // with removeNode false. The new element is appended after the node's existing
            // children. A failure shows a message labelled CreateSibling, and nothing is appended.
            try
            {
                //Create node                
                XmlNode VOptionNode = node.OwnerDocument.CreateElement(stringNodeName);
                UpdateAttribute(VOptionNode, "keyCode", strKeyCode, false);
                UpdateAttribute(VOptionNode, "VAFileIndex", strIndex, false);
                node.AppendChild(VOptionNode);
            }
            catch (Exception e)
            {
                ThrowErrorMessage(e, "CreateSibling, Exception Occurred ");
            }
        }
        /// <summary>
        /// Maps four output-mode strings to 1 to 4 by exact match. Any other text, including an
        /// empty attribute, gives 0. Example: EIO_OUT_MODE_1_1_SEC_PULSE gives 3.
        /// </summary>
        byte GetModeFromXML(string mode)
        {
            if (mode == "EIO_OUT_MODE_CUSTOM")
            {
                return 1;
            }
            else if (mode == "EIO_OUT_MODE_1_8_SEC_PULSE")
            {
                return 2;
            }
            else if (mode == "EIO_OUT_MODE_1_1_SEC_PULSE")
            {
                return 3;
            }
            else if (mode == "EIO_OUT_MODE_3_500_MSEC_PULSES")
            {
                return 4;
            }
            return 0;
        }

        #endregion XmlParser Helpers
        #region releaseMemory

        /// <summary>        
        /// releases the Memory used. 
        /// </summary>
        /// <param name="bCloseBinWriterFileStream"></param>
        protected virtual void Dispose(bool bCloseBinWriterFileStream)
        {
            // With true, IDispose3 is called; with false, nothing happens.
            if (bCloseBinWriterFileStream)
            {
                IDispose3();
            } // if (bCloseBinWriterFileStream)
        }   // protected virtual void Dispose(bool bCloseBinWriterFileStream)        

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime not to run a finalizer for this object once Dispose(true) has
            // finished.
            GC.SuppressFinalize(this);
        }   // public void Dispose()

        #endregion releaseMemory
    }
}
