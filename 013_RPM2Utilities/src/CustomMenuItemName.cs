/*
 * Lists the entries a custom menu can hold, pairing each identifier with a Description label for
 * display. The first 130 members take implicit values 0 through 129 in declaration order.
 * Inserting, removing or reordering any of them shifts every later value, so an integer already
 * recorded for a later member would then name a different entry. The added block continues
 * explicitly from 130 to 248 and also defines two aliases, Gps and View, that share the values of
 * GPS and ViewCustomChannels.
 */
using System.ComponentModel;

namespace RPM2_Utilities
{
    public enum CustomMenuItemName
    {
        /// <summary>
        /// Call takes 0, the default value of any field of this type, so an item that was never
        /// assigned reads as Call.
        /// </summary>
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
        /// <summary>
        /// Each member's value is its position counted from Call at 0: CallAlert, the tenth, is 9.
        /// </summary>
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
        /// <summary>
        /// Scan (18) and ScanEnable (19) are separate values; ScanEnable is the one labeled Start
        /// Scan, and CustomScan at 26 is a third.
        /// </summary>
        [Description("Start Scan")]
        ScanEnable,
        [Description("Scan Lists")]
        ScanLists,
        [Description("Zone Lists")]
        ZoneLists,
        /// <summary>
        /// EditZoneLists (22) and EditCustomLists (25) share the label Edit, so the label alone
        /// does not say which list is meant; only the value tells them apart.
        /// </summary>
        [Description("Edit")]
        EditZoneLists,
        [Description("Custom Lists")]
        CustomLists,
        /// <summary>
        /// ViewCustomChannels is 24, and the View alias at the end is defined as this member, so
        /// both names are one value and converting 24 to a name may give either.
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
        /// <summary>
        /// KVLMode is 39, while KVLModeLLA is declared last in the implicit run and gets 129, so
        /// related entries can sit far apart in value. Adding an entry beside KVLMode would shift
        /// KVLModeLLA and every entry from there on.
        /// </summary>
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
        /// <summary>
        /// GPS is 55. The alias Gps at the end differs only in letter case and equals this value,
        /// so either spelling resolves to 55.
        /// </summary>
        [Description("GPS")]
        GPS,
        [Description("GPS Enabled")]
        GPSEnabled,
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
        /// <summary>
        /// Bluetooth is 64 and its settings follow on 65 to 72, ending with BTDeletePairing.
        /// </summary>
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
        /// <summary>
        /// WifiAP is 79, separate from WifiAPState (111) and WifiAPClients (112), which are
        /// declared much later.
        /// </summary>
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
        /// <summary>
        /// Battery (85) and BattInfo (86) are separate values from BatteryStatus (135) in the
        /// explicit block.
        /// </summary>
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
        /// <summary>
        /// Zone is 93 and Lists is 94; neither shares a value with ZoneLists (21).
        /// </summary>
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
        /// <summary>
        /// FrontInvert (102) is shown as Day/Night Toggle, so its label and identifier do not match
        /// word for word; find it by value, not by label text.
        /// </summary>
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
        /// <summary>
        /// UserLogin (120) is followed by its four steps, UserLoginSysId through UserLoginComplete,
        /// on 121 to 124.
        /// </summary>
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
        /// KVLModeLLA is 129, the last implicit value. Adding one implicit member anywhere above
        /// would push it to 130, the value About holds below, and the two names would silently
        /// become one value.
        /// </summary>
        [Description("KVL Mode LLA")]
        KVLModeLLA,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("GPS")] Gps = GPS,
        /// <summary>
        /// Both aliases here are written as their target's name, not a number, so they stay equal
        /// to their targets if the implicit run is renumbered.
        /// </summary>
        [Description("View")] View = ViewCustomChannels,
        /// <summary>
        /// About opens the explicit block at 130, one past KVLModeLLA. Each member from here to
        /// XmitToneSend at 248 takes the next integer in turn, 119 members in all, with no value
        /// shared.
        /// </summary>
        [Description("About")] About = 130,
        [Description("Alerts")] Alerts = 131,
        [Description("Auto Answer")] AutoAnswer = 132,
        /// <summary>
        /// Backlight (133) is its own entry, apart from FrontBacklight (98), TopBacklight (103) and
        /// AccentBacklight (126).
        /// </summary>
        [Description("Backlight")] Backlight = 133,
        [Description("Bad Vf State")] BadVfState = 134,
        [Description("Battery Status")] BatteryStatus = 135,
        [Description("Bluetooth Lte Menu Item")] BluetoothLteMenuItem = 136,
        [Description("Call Setup")] CallSetup = 137,
        [Description("Call Setup Quick Menu")] CallSetupQuickMenu = 138,
        [Description("Channel Down")] ChannelDown = 139,
        [Description("Channel Menu")] ChannelMenu = 140,
        [Description("Channel Up")] ChannelUp = 141,
        [Description("Clear")] Clear = 142,
        /// <summary>
        /// Clock (143) is a separate value from ClockSettings (73), just as Language (170) is from
        /// ChangeLang (80).
        /// </summary>
        [Description("Clock")] Clock = 143,
        [Description("Contrast")] Contrast = 144,
        [Description("Crypto")] Crypto = 145,
        [Description("Dimmer")] Dimmer = 146,
        [Description("Dimmer Override")] DimmerOverride = 147,
        [Description("Direct Mode")] DirectMode = 148,
        [Description("Display Info")] DisplayInfo = 149,
        /// <summary>
        /// Emergency (150) is unrelated in value to ExitEmer (1) and ActiveEmergDisplay (17).
        /// </summary>
        [Description("Emergency")] Emergency = 150,
        [Description("First Message")] FirstMessage = 151,
        [Description("FUNCLIST")] FUNCLIST = 152,
        [Description("Functions")] Functions = 153,
        [Description("GE GEN")] GE_GEN = 154,
        [Description("GE GTT")] GE_GTT = 155,
        [Description("Good Vf State")] GoodVfState = 156,
        [Description("Gps Position")] GpsPosition = 157,
        [Description("Gps Satellites")] GpsSatellites = 158,
        [Description("Hands Free Mute")] HandsFreeMute = 159,
        [Description("Hands Free Mute Indication")] HandsFreeMuteIndication = 160,
        [Description("Help")] Help = 161,
        [Description("Hook Switch")] HookSwitch = 162,
        [Description("IJ Message Abo")] IJMessageAbo = 163,
        [Description("IJ Message Play Back")] IJMessagePlayBack = 164,
        [Description("IJ Message Snd")] IJMessageSnd = 165,
        [Description("IJ Message Stop Playback")] IJMessageStopPlayback = 166,
        [Description("IJ On Off")] IJOnOff = 167,
        [Description("Key Defaults")] KeyDefaults = 168,
        [Description("Key Lock")] KeyLock = 169,
        [Description("Language")] Language = 170,
        [Description("LBJ Option")] LBJOption = 171,
        [Description("LE LOGIN")] LE_LOGIN = 172,
        [Description("Location")] Location = 173,
        [Description("Message Delete")] MessageDelete = 174,
        [Description("Message Drafts")] MessageDrafts = 175,
        [Description("Message Inbox")] MessageInbox = 176,
        [Description("Message Outbox")] MessageOutbox = 177,
        [Description("Message Send")] MessageSend = 178,
        [Description("Messaging")] Messaging = 179,
        [Description("Mic Gain")] MicGain = 180,
        [Description("Mic Gain Adj")] MicGainAdj = 181,
        [Description("Monitor")] Monitor = 182,
        [Description("Night Day Mode")] NightDayMode = 183,
        [Description("Night Mode")] NightMode = 184,
        [Description("Nuisance")] Nuisance = 185,
        /// <summary>
        /// The Omu entries take 186 to 197 in one unbroken run.
        /// </summary>
        [Description("Omu Affiliate")] OmuAffiliate = 186,
        [Description("Omu Deaffiliate")] OmuDeaffiliate = 187,
        [Description("Omu Group Join")] OmuGroupJoin = 188,
        [Description("Omu Group Leave")] OmuGroupLeave = 189,
        [Description("Omu Group List")] OmuGroupList = 190,
        [Description("Omu Groups")] OmuGroups = 191,
        [Description("Omu Login")] OmuLogin = 192,
        [Description("Omu Logout")] OmuLogout = 193,
        [Description("Omu Register")] OmuRegister = 194,
        [Description("Omu Registration")] OmuRegistration = 195,
        [Description("Omu Service Uses")] OmuServiceUses = 196,
        [Description("Omu Status")] OmuStatus = 197,
        [Description("Optn Switch Func")] OptnSwitchFunc = 198,
        [Description("Optn Switch Origin")] OptnSwitchOrigin = 199,
        [Description("Other")] Other = 200,
        [Description("Paging Assigned Spk")] PagingAssignedSpk = 201,
        [Description("Paging Assigned Spk Indication")] PagingAssignedSpkIndication = 202,
        [Description("Power")] Power = 203,
        [Description("Priority")] Priority = 204,
        [Description("Ptt Id")] PttId = 205,
        [Description("Registration")] Registration = 206,
        [Description("Reset")] Reset = 207,
        [Description("Roaming")] Roaming = 208,
        [Description("Rx Tone")] RxTone = 209,
        [Description("Screen Saver")] ScreenSaver = 210,
        [Description("Screen Saver Enable")] ScreenSaverEnable = 211,
        [Description("Screen Saver Time")] ScreenSaverTime = 212,
        [Description("Sct Active")] SctActive = 213,
        [Description("Sct Stop")] SctStop = 214,
        [Description("Service Shortcuts AV Gain")] ServiceShortcutsAVGain = 215,
        [Description("Set Current System")] SetCurrentSystem = 216,
        [Description("Setup")] Setup = 217,
        [Description("Show Tone")] ShowTone = 218,
        [Description("Site Lock")] SiteLock = 219,
        [Description("Software Version")] SoftwareVersion = 220,
        [Description("Squelch")] Squelch = 221,
        [Description("Ss Sct")] SsSct = 222,
        [Description("Status Query")] StatusQuery = 223,
        [Description("Status Send")] StatusSend = 224,
        [Description("Sys acc Glbl Ovrd Man Alert")] Sys_accGlblOvrdManAlert = 225,
        [Description("System Conv Alt")] SystemConvAlt = 226,
        [Description("System Conv Pri")] SystemConvPri = 227,
        [Description("Telephone Mute")] TelephoneMute = 228,
        [Description("Telephone Mute Indication")] TelephoneMuteIndication = 229,
        [Description("Temperature")] Temperature = 230,
        [Description("Tone Squelch Override")] ToneSquelchOverride = 231,
        [Description("Transparent Data Sub Menu")] TransparentDataSubMenu = 232,
        /// <summary>
        /// The Txt entries span 233 to 241, but TxTone (234) sits between TxtBaudRate and
        /// TxtParity, so they are not one contiguous range.
        /// </summary>
        [Description("Txt Baud Rate")] TxtBaudRate = 233,
        [Description("Tx Tone")] TxTone = 234,
        [Description("Txt Parity")] TxtParity = 235,
        [Description("Txt Port Enable")] TxtPortEnable = 236,
        [Description("Txt Port Settings")] TxtPortSettings = 237,
        [Description("Txt Primary Port")] TxtPrimaryPort = 238,
        [Description("Txt Quaternary Port")] TxtQuaternaryPort = 239,
        [Description("Txt Secondary Port")] TxtSecondaryPort = 240,
        [Description("Txt Tertiary Port")] TxtTertiaryPort = 241,
        [Description("Units")] Units = 242,
        [Description("VAB ADMIN")] VAB_ADMIN = 243,
        [Description("Vf Unknown State")] VfUnknownState = 244,
        [Description("Volume")] Volume = 245,
        [Description("Xmit Tone")] XmitTone = 246,
        [Description("Xmit Tone En Dis")] XmitToneEnDis = 247,
        /// <summary>
        /// XmitToneSend at 248 is the largest value, so a table indexed by value needs 249 slots.
        /// </summary>
        [Description("Xmit Tone Send")] XmitToneSend = 248,
    };
}
