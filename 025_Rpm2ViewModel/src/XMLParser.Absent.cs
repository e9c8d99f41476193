/*
 * Gives the XML parser its document loading and release, while each member that moves option
 * values between mission-plan XML and a native CPersonality throws NotSupportedException.
 * LoadXMLDocumentObject turns the text in _data into _xmlDocument and keeps its first
 * platformConfig element in _platformConfigNode. IDispose3 releases through InitializeXMLParser.
 * Every member that takes an XmlNode, a native pointer or the model, from the public
 * GetXMLFromPersonality and SetXMLToPersonality down to the per-section readers and writers,
 * raises the exception built by NativeAbsent.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;
using RPM2_Model;

namespace RPM2_ViewModel
{
    /// <summary>
    /// The parts of the XML translator that moved values between the radio's XML and the native
    /// personality (CPersonality) are not in the project; they needed the absent native personality
    /// library and report that. Loading the XML document and releasing the parser work.
    /// </summary>
    public partial class XMLParser
    {
        /// <summary>
        /// A new exception is built on each call, so every throwing member raises its own instance.
        /// The message text is the same everywhere, so callers can only tell which member failed
        /// from the stack trace.
        /// </summary>
        private static NotSupportedException NativeAbsent() => new NotSupportedException("The native personality library is not available.");

        /// <summary>
        /// Loads the XML held in _data and finds its platform configuration (the platformConfig
        /// element of the mission plan); _platformConfigNode stays null when there is none.
        /// </summary>
        private void LoadXMLDocumentObject()
        {
            // A fresh XmlDocument replaces the previous one on every load, so nodes from an
            // earlier load never mix with the new content.
            _xmlDocument = new XmlDocument();
            // LoadXml throws XmlException on malformed text. In that case _xmlDocument is already
            // the new empty document, but _platformConfigNode keeps whatever an earlier load set.
            _xmlDocument.LoadXml(_data);
            // GetElementsByTagName searches the whole tree at any depth, in document order. It
            // matches the qualified name case-sensitively, so a "PlatformConfig" element or a
            // prefixed "x:platformConfig" is not found.
            XmlNodeList nodes = _xmlDocument.GetElementsByTagName("platformConfig");
            // With several platformConfig elements only the first in document order is kept. With
            // none, the null lets later code test for a plan without a platform configuration
            // instead of indexing an empty list.
            _platformConfigNode = nodes.Count > 0 ? nodes[0] : null;
        }

        /// <summary>Releases the document and the cached native pointers (the personality owns what they point to).</summary>
        private void IDispose3()
        {
            // Release goes through the same call as initialisation, so after IDispose3 the parser
            // is in the state InitializeXMLParser sets up, and a later load starts from there.
            InitializeXMLParser();
        }

        /// <summary>Reads the XML-held options of a native personality into the model.</summary>
        public unsafe void GetXMLFromPersonality(CPersonality* personality, PersonalityModel personalityModel) => throw NativeAbsent();

        /// <summary>Writes the model's XML-held options into a native personality.</summary>
        public unsafe void SetXMLToPersonality(CPersonality* personality, PersonalityModel personalityModel) => throw NativeAbsent();

        /// <summary>
        /// Each reader from here on throws before using its XmlNode argument, so neither
        /// _xmlDocument nor the model changes when one is called. A caller that needs partial
        /// results has to catch NotSupportedException around the whole read.
        /// </summary>
        private unsafe void GetModelForAccessoryDevicesFromXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForAlertOptionsFromAudioSettingsXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForAudioSettingsFromXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForBatterySettingsFromMiscXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForBluetoothSettingsFromXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForClockSettingsFromXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForDisplaySettingsFromMiscXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForDNP3RoutingFomXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForEclipseProgrammableButtonsFromXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForEmergencyCheckInTimerFromXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForExtIOOptionsFromXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForGPSSettingsFromXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForIncidentCommandOptionsFromXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForNetworkConfigurationFromXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForOptionButtonsFromXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForOtarOptionsFromXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForPortableOptionsFromMiscXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForPowerUpOptionsFromPinXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForProgrammableButtonsFromShortMenuXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForProgrammableButtonsFromXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForProgrammableSwitchesFromXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForSerialTunnelingFromXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForStatusIconsFromXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForUserAliasListFromXML(XmlNode a0) => throw NativeAbsent();
        private unsafe void GetModelForVAOptionsFromAudioSettingsXML(XmlNode a0) => throw NativeAbsent();
        /// <summary>
        /// Reading and writing the custom menu share this behaviour: both throw before touching the
        /// native CCustomMenuoptions pointer or the node.
        /// </summary>
        private unsafe void ReadCustomMenu(CCustomMenuoptions* a0, XmlNode a1) => throw NativeAbsent();
        private unsafe void SetOverridesFromXML(XmlNode a0, PersonalityModel a1) => throw NativeAbsent();
        private unsafe void SetPropertiesForLanguagePreferences() => throw NativeAbsent();
        private unsafe void SetXMLOverrides(PersonalityModel a0) => throw NativeAbsent();
        /// <summary>
        /// The model-to-XML writers also throw before reading their native pointer. A null pointer
        /// argument therefore raises the same NotSupportedException rather than a
        /// NullReferenceException or an access violation.
        /// </summary>
        private unsafe void UpdateValuesOfAccessoryDeviceFromModelToXMLDocumentObject(CAccessoryDevice* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesofAlertOptionsFromModelToXMLDocumentObject(CAlertOpts* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfAliasListFromModelToXMLDocumentObject(CAliasList* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfAudioSettingsFromModelToXMLDocumentObject(CAudioSettings* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfBatterySettingsFromModelToXMLDocumentObject(CBatterySettings* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfBluetoothSettingsFromModelToXMLDocumentObject(CBluetooth* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfClockSettingsFromModelToXMLDocumentObject(CClockSettings* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfDisplayDeviceFromModelToXMLDocumentObject(CDisplaySettings* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfDNP3RoutesFromModelToXMLDocumentObject(CDataOpts* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfEclipseProgrammableButtonsModelToXMLDocumentObject(CEclipseProgButton* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesofEmergencyCheckInTimerOptionsFromModelToXMLDocumentObject(CEmerChkTOpts* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfExtIOModelToXMLDocumentObject(CAlarmOpts* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfGPSSettingsFromModelToXMLDocumentObject(CGPSSettings* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesofIncidentCommandOptionsFromModelToXMLDocumentObject(CIncidentCommandOpts* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfLanguagePreferencesToXMLDocumentObject() => throw NativeAbsent();
        private unsafe void UpdateValuesOfNetworkConfigurationModelToXMLDocumentObject(CNetworkConfig* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfOtarOptionsToXMLDocumentObject(COTARArray* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfPortableOptionFromModelToXMLDocumentObject(CPortableoptions* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfPowerUpAndPinConfigOptionsModelToXMLDocumentObject(CPowerUpOpts* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfProgrammableButtonsModelToXMLDocumentObject(CProgButtons* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfProgrammableSwitchesModelToXMLDocumentObject(CProgrammableSwitches* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfSerialTunnelingFromModelToXMLDocumentObject(CDataOpts* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfStatusIconsModelToXMLDocumentObject(CProgrammableStatusIconOption* a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfStatusMessageOptionsFromModelToXMLDocumentObject(CStatus* a0) => throw NativeAbsent();
        /// <summary>
        /// Writing the system options takes the managed PersonalityModel instead of a native
        /// pointer, but it throws in the same way before reading any of the model's properties.
        /// </summary>
        private unsafe void UpdateValuesofSystemOptionsFromModelToXMLDocumentObject(PersonalityModel a0) => throw NativeAbsent();
        private unsafe void UpdateValuesOfVoiceAnnunciationOptionsFromModelToXMLDocumentObject(CVoiceAnnunciation* a0) => throw NativeAbsent();
        private unsafe void WriteCustomMenu(CCustomMenuoptions* a0, XmlNode a1) => throw NativeAbsent();
    }
}
