/*
 * Declares the pointer-based conversion steps of CPersonalityToViewModel. Each of them throws the
 * NotSupportedException built by NativeAbsent instead of returning, so any path that reaches one
 * stops with that exception before any converter state changes. ReleaseXmlParser is the one member
 * that does real work: it disposes the parser held in _xmlParser and clears the field. Pointer
 * parameters such as CSet* and CCustomMenuoptions* are only allowed in an unsafe context, so the
 * project must be built with unsafe code enabled.
 */
using System;
using System.Collections.ObjectModel;

namespace RPM2_ViewModel
{
    /// <summary>
    /// The conversion steps from a native personality (CPersonality) to the view models whose code
    /// is not in the project; they needed the absent native personality library. ConvertPersVMFromCpers
    /// reaches them only with a native personality, which nothing can produce here.
    /// </summary>
    public partial class CPersonalityToViewModel
    {
        /// <summary>
        /// Builds a new exception on every call rather than sharing one instance, so each throw
        /// site gets its own object and its own stack trace; the message text is the same
        /// everywhere.
        /// </summary>
        private static NotSupportedException NativeAbsent() => new NotSupportedException("The native personality library is not available.");

        /// <summary>Destructor body: releases the XML parser this converter created.</summary>
        private void ReleaseXmlParser()
        {
            // The null test, together with clearing the field after disposing, makes repeated
            // calls harmless: the second and later calls find null and do nothing, so the parser
            // is never disposed twice.
            if (_xmlParser != null)
            {
                _xmlParser.Dispose();
                // Dropping the reference means no later code can reach the disposed parser through
                // this field.
                _xmlParser = null;
            }
        }

        /// <summary>
        /// Every member from here down is a single throw expression, whatever its signature, so a
        /// caller never gets a partial result and no field of the converter is changed before the
        /// exception leaves.
        /// </summary>
        private unsafe void ConvertAccessoryDeviceOption() => throw NativeAbsent();
        private unsafe void ConvertAgencyData() => throw NativeAbsent();
        private unsafe void ConvertAgencyDataIP() => throw NativeAbsent();
        private unsafe void ConvertAlertOption() => throw NativeAbsent();
        private unsafe void ConvertAudioSettingsOption() => throw NativeAbsent();
        /// <summary>
        /// The CSet pointer is never dereferenced and the IdenSetViewModel is left as passed in,
        /// because the throw is the whole body.
        /// </summary>
        private unsafe void ConvertBaseSet(CSet* a0, IdenSetViewModel a1) => throw NativeAbsent();
        private unsafe void ConvertBluetoothSettingsOption() => throw NativeAbsent();
        private unsafe void ConvertClockSettingsOption() => throw NativeAbsent();
        private unsafe void ConvertControlUnitKeypadOptions() => throw NativeAbsent();
        private unsafe void ConvertConvEmerHomeChanOption() => throw NativeAbsent();
        private unsafe void ConvertConvFreqSets() => throw NativeAbsent();
        private unsafe void ConvertCustomScanListOption() => throw NativeAbsent();
        private unsafe void ConvertCustomScanListOptionBeforeSystem() => throw NativeAbsent();
        private unsafe void ConvertDataOption() => throw NativeAbsent();
        private unsafe void ConvertDesktopOption() => throw NativeAbsent();
        private unsafe void ConvertDigitalVoiceOption() => throw NativeAbsent();
        private unsafe void ConvertDisplaySettingsOption() => throw NativeAbsent();
        /// <summary>
        /// As with the other pointer-taking members, neither the DataOptionsViewModel nor the
        /// CDataOpts pointer is read or written before the throw.
        /// </summary>
        private unsafe void ConvertDNP3Routes(DataOptionsViewModel a0, CDataOpts* a1) => throw NativeAbsent();
        private unsafe void ConvertEclipseProgButtonsOption() => throw NativeAbsent();
        private unsafe void ConvertEDACSGroupSets() => throw NativeAbsent();
        private unsafe void ConvertEDACSIPGroupSets() => throw NativeAbsent();
        private unsafe void ConvertEDataConfigOptions() => throw NativeAbsent();
        private unsafe void ConvertEmChkTOptions() => throw NativeAbsent();
        private unsafe void ConvertExternalIOOptions() => throw NativeAbsent();
        private unsafe void ConvertGeneralOption() => throw NativeAbsent();
        private unsafe void ConvertGPSSettingsOption() => throw NativeAbsent();
        private unsafe void ConvertICALLSets() => throw NativeAbsent();
        /// <summary>
        /// Declared to return a string for a double value, but the throw is the entire body, so no
        /// string is ever produced and callers expecting a formatted value receive the exception
        /// instead.
        /// </summary>
        private unsafe string ConvertIDENFreqString(double a0) => throw NativeAbsent();
        private unsafe void ConvertIncidentCommandOptions() => throw NativeAbsent();
        private unsafe void ConvertKeyNameListOption() => throw NativeAbsent();
        private unsafe void ConvertMACROKeys() => throw NativeAbsent();
        private unsafe void ConvertMobileEclipseProgButtonsOption() => throw NativeAbsent();
        private unsafe void ConvertNetworkConfigurationOption() => throw NativeAbsent();
        private unsafe void ConvertP25ConvFreqSets() => throw NativeAbsent();
        private unsafe void ConvertP25GroupSets() => throw NativeAbsent();
        private unsafe void ConvertP25OTAROption() => throw NativeAbsent();
        private unsafe void ConvertP25VROption() => throw NativeAbsent();
        private unsafe void ConvertP25WANOption() => throw NativeAbsent();
        private unsafe void ConvertPCALLSets() => throw NativeAbsent();
        private unsafe void ConvertPortableRadioKeypadOptions() => throw NativeAbsent();
        private unsafe void ConvertPortableRadioKnobOption() => throw NativeAbsent();
        private unsafe void ConvertPowerUpOption() => throw NativeAbsent();
        private unsafe void ConvertPreferences() => throw NativeAbsent();
        private unsafe void ConvertProgPhoneCallOptions() => throw NativeAbsent();
        private unsafe void ConvertProgrammableIndividualCallOptions() => throw NativeAbsent();
        private unsafe void ConvertProgrammableMenusOption() => throw NativeAbsent();
        private unsafe void ConvertProgrammableStatusIconOption() => throw NativeAbsent();
        private unsafe void ConvertProgrammableSwitches() => throw NativeAbsent();
        private unsafe void ConvertRadioTextLinkOption() => throw NativeAbsent();
        private unsafe void ConvertSignalingOption() => throw NativeAbsent();
        private unsafe void ConvertSirenAndLightsOptions() => throw NativeAbsent();
        private unsafe void ConvertSiteList() => throw NativeAbsent();
        private unsafe void ConvertStatusMessageOption() => throw NativeAbsent();
        private unsafe void ConvertSystemOptionButtons() => throw NativeAbsent();
        private unsafe void ConvertSystems() => throw NativeAbsent();
        private unsafe void ConvertToneEncodeOption() => throw NativeAbsent();
        private unsafe void ConvertTrunkSets() => throw NativeAbsent();
        private unsafe void ConvertUnityXG100MobileOption() => throw NativeAbsent();
        private unsafe void ConvertUserAliasList() => throw NativeAbsent();
        private unsafe void ConvertVoiceAnnunciationOption() => throw NativeAbsent();
        private unsafe void ConvertXL200PortableOption() => throw NativeAbsent();
        private unsafe void ConvertZoneGroupKeyOPtions() => throw NativeAbsent();
        private unsafe void ConvertZones() => throw NativeAbsent();
        /// <summary>
        /// The bool argument is accepted but has no effect, since the method throws
        /// unconditionally.
        /// </summary>
        private unsafe void LoadPersonalitySynopsys(bool a0) => throw NativeAbsent();
        /// <summary>
        /// ReadCustomMenu and WriteCustomMenu share one signature; both throw before touching the
        /// menu pointer or the ObservableCollection, so a collection passed to either is left
        /// exactly as it was.
        /// </summary>
        private unsafe void ReadCustomMenu(CCustomMenuoptions* a0, ObservableCollection<CustomProgrammableMenuItem> a1) => throw NativeAbsent();
        private unsafe void WriteCustomMenu(CCustomMenuoptions* a0, ObservableCollection<CustomProgrammableMenuItem> a1) => throw NativeAbsent();
    }
}
