using System.ComponentModel;

namespace RPM2_Utilities
{
    /// <summary>
    /// Values follow declaration order from 0, so inserting an entry renumbers every entry after
    /// it. Add new ones only at the end.
    /// </summary>
    public enum CustomMenuItemName
    {
        [Description("Call")]
        Call,
        [Description("Exit Emergency")]
        ExitEmer,
        [Description("Talkaround")]
        Talkaround,
        [Description("Individual Call")]
        IndivCall,
        [Description("Change Talk Group")]
        ChangeTG,
        [Description("Phone Call")]
        PhoneCall,
        [Description("System List")]
        SystemList,
        [Description("User List")]
        UserList,
        [Description("Direct Dial")]
        DirectDial,
        [Description("Call Alert")]
        CallAlert,
        [Description("Channel Guard")]
        ChanGuard,
        [Description("RxGuard")]
        RxGuard,
        [Description("TxGuard")]
        TxGuard,
        [Description("Audio Playback")]
        Playback,
        [Description("Tone Encode")]
        ToneEncode,
        [Description("T99 Toggle")]
        T99Toggle,
        [Description("Emergency Check-In Timer")]
        EciTimer,
        [Description("Active Emergency Display")]
        ActiveEmergDisplay,
        [Description("Scan")]
        Scan,
        [Description("Start Scan")]
        ScanEnable,
        [Description("Scan Lists")]
        ScanLists,
        [Description("Zone Lists")]
        ZoneLists,
        /// <summary>
        /// The label Edit appears on both EditZoneLists and EditCustomLists. Looking a member up by
        /// its label is therefore ambiguous; go by the member instead.
        /// </summary>
        [Description("Edit")]
        EditZoneLists,
        [Description("Custom Lists")]
        CustomLists,
        /// <summary>
        /// View labels the custom channel entry, so several labels are too short to name a single
        /// entry without its surrounding item.
        /// </summary>
        [Description("View")]
        ViewCustomChannels,
        [Description("Edit")]
        EditCustomLists,
        [Description("Custom Scan")]
        CustomScan,
        [Description("Site Roaming")]
        SiteRoam,
        [Description("Site Alias")]
        SaSl,
        /// <summary>
        /// The displayed text is exactly as spelled here, so changing it changes what the user
        /// sees.
        /// </summary>
        [Description("Secutiy")]
        Security,
        [Description("Zeroize Keys")]
        Zeroize,
        [Description("Zeroize All")]
        ZeroizeAll,
        [Description("Encryption")]
        EncrEnable,
        [Description("Global Encryption")]
        GCKR,
        [Description("Global KeySelect")]
        GCKRKeySel,
        [Description("Active Keyset")]
        ActiveKeyset,
        [Description("Key List")]
        KeyList,
        [Description("OTAR Enable")]
        OTAREnable,
        [Description("OTAR Rekey")]
        OTARRekey,
        [Description("KVL Mode")]
        KVLMode,
        [Description("Message")]
        Message,
        [Description("Radio Status")]
        RadioStatus,
        [Description("Textlink Messages")]
        TextlinkMsgs,
        [Description("Textlink Forms")]
        TextlinkForms,
        [Description("Faults/Alerts")]
        Faults,
        [Description("Utility")]
        Utility,
        [Description("Audio Settings")]
        AudioSettings,
        [Description("Master")]
        Master,
        [Description("Speaker")]
        Speaker,
        [Description("Noise Cancellation")]
        NoiseCanc,
        [Description("PTT")]
        PTT,
        [Description("Tones")]
        Tones,
        [Description("Keypad Tones")]
        KeypadTones,
        [Description("Voice Annunciation")]
        VoiceAnnunciation,
        [Description("Display Settings")]
        DisplaySettings,
        [Description("GPS")]
        GPS,
        [Description("GPS Enabled")]
        GPSEnabled,
        /// <summary>
        /// The label holds two spaces between words, and that spacing is shown as written.
        /// </summary>
        [Description("Position  Information")]
        PosInfo,
        [Description("Angular Units")]
        AngularUnits,
        [Description("Linear Units")]
        LinearUnits,
        [Description("Position Format")]
        PosFormat,
        [Description("SatInfo")]
        SatInfo,
        [Description("Situation Awareness Information")]
        SAInfo,
        [Description("Situation Awareness Networking")]
        SANetworking,
        [Description("Bluetooth")]
        Bluetooth,
        [Description("Bluetooth Enable")]
        BTEnable,
        [Description("Bluetooth Discoverable")]
        BTDiscoverable,
        [Description("Volume Control")]
        BTVolCtrl,
        [Description("Bluetooth Speaker")]
        BTSpeaker,
        [Description("External Speaker")]
        BTExtSpeaker,
        [Description("Bluetooth Pairing")]
        BTPairing,
        [Description("Bluetooth Pairing Add")]
        BTAddDevice,
        [Description("Bluetooth Pairing Delete")]
        BTDeletePairing,
        [Description("Clock Settings")]
        ClockSettings,
        [Description("Display Format")]
        DisplayFormat,
        [Description("Timezone")]
        TimeZone,
        [Description("Program")]
        Program,
        [Description("Activate Plan")]
        ActivatePlan,
        [Description("Activate Profile")]
        ActivateProfile,
        [Description("Wifi Access Point")]
        WifiAP,
        [Description("Change Language")]
        ChangeLang,
        [Description("Change PIN")]
        ChangePIN,
        [Description("Icon Glossary")]
        IconGlossary,
        [Description("Install GPP Software")]
        InstalGPP,
        [Description("Maintenance")]
        Maintenance,
        [Description("Battery")]
        Battery,
        [Description("Battery Info")]
        BattInfo,
        [Description("Radio Info")]
        RadioInfo,
        [Description("Tcxo Tuning")]
        TcxoTuning,
        [Description("Tests")]
        Tests,
        [Description("Display RSSI")]
        RSSIDisp,
        [Description("PH2 LC Display")]
        Ph2Disp,
        [Description("Feature Info")]
        FeatureInfo,
        [Description("Zone")]
        Zone,
        [Description("List")]
        Lists,
        [Description("CTZEdit")]
        CTZEdit,
        [Description("Radio Message")]
        RadioMessage,
        [Description("Textlink Mailbox")]
        TextlinkMailbox,
        [Description("Front Backlight")]
        FrontBacklight,
        [Description("Front Brightness")]
        FrontBrightness,
        [Description("Front Timeout")]
        FrontTimeout,
        [Description("Front Display Off")]
        FrontDispOff,
        [Description("Day/Night Toggle")]
        FrontInvert,
        [Description("Top Backlight")]
        TopBacklight,
        [Description("Top Brightness")]
        TopBrightness,
        [Description("Top Timeout")]
        TopTimeout,
        [Description("Top Orientation")]
        TopOrient,
        [Description("LEDs")]
        LEDs,
        [Description("Pattern Test")]
        PattTest,
        [Description("IBER Test")]
        IBERTest,
        [Description("Phase II IBER")]
        Phase2IBER,
        [Description("Wi-Fi AP State")]
        WifiAPState,
        [Description("Wi-Fi AP Clients")]
        WifiAPClients,
        [Description("LTE")]
        LTE,
        [Description("Wi-Fi")]
        WifiClient,
        [Description("Wi-Fi State")]
        WifiState,
        [Description("Wi-Fi Networks")]
        WifiNets,
        [Description("Add Network")]
        WifiNetAdd,
        [Description("Remove Network")]
        WifiNetRemove,
        [Description("View/Edit Network")]
        WifiNetView,
        [Description("Advanced P25 User Login")]
        UserLogin,
        [Description("User Login System ID")]
        UserLoginSysId,
        [Description("User Login User ID")]
        UserLoginUserId,
        [Description("User Login Password")]
        UserLoginPwd,
        [Description("User Login Complete")]
        UserLoginComplete,
        [Description("Device Management")]
        DeviceMngmt,
        [Description("Accent Backlight")]
        AccentBacklight,
        [Description("Accent Brightness")]
        AccentBrightness,
        [Description("Accent Timeout")]
        AccentTimeout,
        /// <summary>
        /// The trailing comma and semicolon after the closing brace are allowed by C# and have no
        /// effect.
        /// </summary>
        [Description("KVL Mode LLA")]
        KVLModeLLA,
    };
}
