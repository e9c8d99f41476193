namespace RPM2_Utilities
{
    /// <summary>
    /// Enumeration of menu op codes.
    /// </summary>
    public enum CustomMenuItemOpCode
    {
        /// <summary>
        /// Enumerated value for function call.
        /// </summary>
        FUNC_CALL,
        /// <summary>
        /// Enumerated value for exit emergency function.
        /// </summary>
        FUNC_EXIT_EMER,
        /// <summary>
        /// Enumerated value for talkaround function.
        /// </summary>
        FUNC_TALKAROUND,
        /// <summary>
        /// Enumerated value for individual call function.
        /// </summary>
        FUNC_INDIV_CALL,
        /// <summary>
        /// Enumerated value for change tg function.
        /// </summary>
        FUNC_CHANGE_TG,
        /// <summary>
        /// Enumerated value for phone call function.
        /// </summary>
        FUNC_PHONE_CALL,
        /// <summary>
        /// Enumerated value for system phone list function.
        /// </summary>
        FUNC_SYS_PHN_LIST,
        /// <summary>
        /// Enumerated value for user phone list function.
        /// </summary>
        FUNC_USR_PHN_LIST,
        /// <summary>
        /// Enumerated value for direct dial function.
        /// </summary>
        FUNC_DIRECT_DIAL,
        /// <summary>
        /// Enumerated value for call alert function.
        /// </summary>
        FUNC_CALL_ALERT,
        /// <summary>
        /// Enumerated value for channel guard function.
        /// </summary>
        FUNC_CHAN_GUARD,
        /// <summary>
        /// Enumerated value for receive channel guard function.
        /// </summary>
        FUNC_RX_CG,
        /// <summary>
        /// Enumerated value for transmit channel guard function.
        /// </summary>
        FUNC_TX_CG,
        /// <summary>
        /// Enumerated value for voice playback function.
        /// </summary>
        FUNC_VOICE_PLAYBACK,
        /// <summary>
        /// Enumerated value for tone encode function.
        /// </summary>
        FUNC_TONE_ENCODE,
        /// <summary>
        /// Enumerated value for T99 toggle function.
        /// </summary>
        FUNC_T99_TOGGLE,
        /// <summary>
        /// Enumerated value for ECI timeout function.
        /// </summary>
        FUNC_ECI_TIMEOUT,
        /// <summary>
        /// Enumerated value for activate emergency dispatch function.
        /// </summary>
        FUNC_ACT_EMER_DISP,
        /// <summary>
        /// Enumerated value for scan function.
        /// </summary>
        FUNC_SCAN,
        /// <summary>
        /// Enumerated value for scan enable function.
        /// </summary>
        FUNC_SCAN_ENABLE,
        /// <summary>
        /// Enumerated value for scan list function.
        /// </summary>
        FUNC_SCAN_LISTS,
        /// <summary>
        /// Enumerated value for zone list function.
        /// </summary>
        FUNC_ZONE_LISTS,
        /// <summary>
        /// Enumerated value for edit zone list function.
        /// </summary>
        FUNC_EDIT_ZONE_LIST,
        /// <summary>
        /// Enumerated value for custom list function.
        /// </summary>
        FUNC_CUSTOM_LISTS,
        /// <summary>
        /// Enumerated value for view custom list function.
        /// </summary>
        FUNC_VIEW_CUST_LISTS,
        /// <summary>
        /// Enumerated value for edit custom list function.
        /// </summary>
        FUNC_EDIT_CUST_LISTS,
        /// <summary>
        /// Enumerated value for encryption function.
        /// </summary>
        FUNC_ENCRYPTION,
        /// <summary>
        /// Enumerated value for custom scan functionality.
        /// </summary>
        FUNC_CUSTOM_SCAN,
        /// <summary>
        /// Enumerated value for site roaming function.
        /// </summary>
        FUNC_SITE_ROAM,
        /// <summary>
        /// Enumerated value for security function.
        /// </summary>
        FUNC_SECURITY,
        /// <summary>
        /// Enumerated value for security enable function.
        /// </summary>
        FUNC_SECUR_ENABLE_TGL,
        /// <summary>
        /// Enumerated value for zeroize keys function.
        /// </summary>
        FUNC_ZEROIZE_KEYS,
        /// <summary>
        /// Enumerated value for zeroize all function.
        /// </summary>
        FUNC_ZEROIZE_ALL,
        /// <summary>
        /// Enumerated value for global crypto function.
        /// </summary>
        FUNC_GLOBAL_CRYPT,
        /// <summary>
        /// Enumerated value for global key function.
        /// </summary>
        FUNC_GLOBAL_KEY,
        /// <summary>
        /// Enumerated value for active keyset function.
        /// </summary>
        FUNC_ACTIVE_KEYSET,
        /// <summary>
        /// Enumerated value for keylist function.
        /// </summary>
        FUNC_KEYLIST,
        /// <summary>
        /// Enumerated value for OTAR enable function.
        /// </summary>
        FUNC_OTAR_ENABLE,
        /// <summary>
        /// Enumerated value for OTAR re-key function.
        /// </summary>
        FUNC_OTAR_REKEY,
        /// <summary>
        /// Enumerated value for KVL mode function.
        /// </summary>
        FUNC_KVL_MODE,
        /// <summary>
        /// Enumerated value for message function.
        /// </summary>
        FUNC_MESSAGE,
        /// <summary>
        /// Enumerated value for radio status function.
        /// </summary>
        FUNC_RADIO_STATUS,
        /// <summary>
        /// Enumerated value for radio message function.
        /// </summary>
        FUNC_RADIO_MESSAGE,
        /// <summary>
        /// Enumerated value for textlink messages function.
        /// </summary>
        FUNC_TEXTLINK_MESSAGES,
        /// <summary>
        /// Enumerated value for textlink forms function.
        /// </summary>
        FUNC_TEXTLINK_FORMS,
        /// <summary>
        /// Enumerated value for textlink mailbox function.
        /// </summary>
        FUNC_TEXTLINK_MAILBOX,
        /// <summary>
        /// Enumerated value for alerts function.
        /// </summary>
        FUNC_ALERTS,
        /// <summary>
        /// Enumerated value for utility function.
        /// </summary>
        FUNC_UTILITY,
        /// <summary>
        /// Enumerated value for zone utility functionality.
        /// </summary>
        FUNC_ZONEUTIL,
        /// <summary>
        /// Enumerated value for zone cloning functionality.
        /// </summary>
        FUNC_CTZ_EDIT,
        /// <summary>
        /// Enumerated value for device function.
        /// </summary>
        FUNC_DEVICE,
        /// <summary>
        /// Enumerated value for audio settings function.
        /// </summary>
        FUNC_AUDIO_SETTINGS,
        /// <summary>
        /// Enumerated value for master volume function.
        /// </summary>
        FUNC_MASTER_SETTINGS,
        /// <summary>
        /// Enumerated value for speaker function.
        /// </summary>
        FUNC_SPEAKER,
        /// <summary>
        /// Enumerated value for noise cancel function.
        /// </summary>
        FUNC_NOISE_CANC,
        /// <summary>
        /// Enumerated value for ptt enable function.
        /// </summary>
        FUNC_PTT_ENABLE,
        /// <summary>
        /// Enumerated value for tones enable function.
        /// </summary>
        FUNC_TONES_ENABLE,
        /// <summary>
        /// Enumerated value for keypad tones function.
        /// </summary>
        FUNC_KEYPAD_TONES,
        /// <summary>
        /// Enumerated value for voice annunciation function.
        /// </summary>
        FUNC_VOICE_ANN,
        /// <summary>
        /// Enumerated value for display settings function.
        /// </summary>
        FUNC_DISPLAY_SETTINGS,
        /// <summary>
        /// Enumerated value for front back light function.
        /// </summary>
        FUNC_FRONT_BACKLIGHT,
        /// <summary>
        /// Enumerated value for front brightness function.
        /// </summary>
        FUNC_FRONT_BRIGHTNESS,
        /// <summary>
        /// Enumerated value for front timeout function.
        /// </summary>
        FUNC_FRONT_TIMEOUT,
        /// <summary>
        /// Enumerated value for front invert function.
        /// </summary>
        FUNC_FRONT_INVERT,
        /// <summary>
        /// Enumerated value for top backlight function.
        /// </summary>
        FUNC_TOP_BACKLIGHT,
        /// <summary>
        /// Enumerated value for top brightness function.
        /// </summary>
        FUNC_TOP_BRIGHTNESS,
        /// <summary>
        /// Enumerated value for top timeout function.
        /// </summary>
        FUNC_TOP_TIMEOUT,
        /// <summary>
        /// Enumerated value for top orient function.
        /// </summary>
        FUNC_TOP_ORIENT,
        /// <summary>
        /// Enumerated value for LEDs function.
        /// </summary>
        FUNC_LEDS,
        /// <summary>
        /// Enumerated value for bluetooth function.
        /// </summary>
        FUNC_BLUETOOTH,
        /// <summary>
        /// Enumerated value for bluetooth enable function.
        /// </summary>
        FUNC_BLUETOOTH_ENABLE,
        /// <summary>
        /// Enumerated value for bluetooth discovery function.
        /// </summary>
        FUNC_BLUETOOTH_DISCOVERY,
        /// <summary>
        /// Enumerated value for bluetooth volume control function.
        /// </summary>
        FUNC_BLUETOOTH_VOL_CTRL,
        /// <summary>
        /// Enumerated value for bluetooth speaker function.
        /// </summary>
        FUNC_BLUETOOTH_SPEAKER,
        /// <summary>
        /// Enumerated value for bluetooth accept speaker function.
        /// </summary>
        FUNC_BLUETOOTH_ACC_SPKR,
        /// <summary>
        /// Enumerated value for bluetooth friendly function.
        /// </summary>
        FUNC_BLUETOOTH_FRIENDLY,
        /// <summary>
        /// Enumerated value for bluetooth pairing function.
        /// </summary>
        FUNC_BLUETOOTH_PAIRING,
        /// <summary>
        /// Enumerated value for bluetooth add device function.
        /// </summary>
        FUNC_BT_ADD_DEVICE,
        /// <summary>
        /// Enumerated value for bluetooth delete pairing function.
        /// </summary>
        FUNC_BT_DELETE_PAIRING,
        /// <summary>
        /// Enumerated value for clock settings function.
        /// </summary>
        FUNC_CLOCK_SETTINGS,
        /// <summary>
        /// Enumerated value for hour format function.
        /// </summary>
        FUNC_HOUR_FORMAT,
        /// <summary>
        /// Enumerated value for time zone function.
        /// </summary>
        FUNC_TIME_ZONE,
        /// <summary>
        /// Enumerated value for maintenance function.
        /// </summary>
        FUNC_MAINTENANCE,
        /// <summary>
        /// Enumerated value for self test function.
        /// </summary>
        FUNC_SELF_TEST,
        /// <summary>
        /// Enumerated value for radio info function.
        /// </summary>
        FUNC_RADIO_INFO,
        /// <summary>
        /// Enumerated value for battery function.
        /// </summary>
        FUNC_BATTERY,
        /// <summary>
        /// Enumerated value for battery info function.
        /// </summary>
        FUNC_BATTERY_INFO,
        /// <summary>
        /// Enumerated value for battery type function.
        /// </summary>
        FUNC_BATTERY_TYPE,
        /// <summary>
        /// Enumerated value for TCXO tune function.
        /// </summary>
        FUNC_TCXO_TUNE,
        /// <summary>
        /// Enumerated value for tests functionality.
        /// </summary>
        FUNC_TESTS,
        /// <summary>
        /// Enumerated value for PH2 display function.
        /// </summary>
        FUNC_PH2_DISP,
        /// <summary>
        /// Enumerated value for feature info function.
        /// </summary>
        FUNC_FEATURE_INFO,
        /// <summary>
        /// Enumerated value for program function.
        /// </summary>
        FUNC_PROGRAM,
        /// <summary>
        /// Enumerated value for activate plan function.
        /// </summary>
        FUNC_ACTIVATE_PLAN,
        /// <summary>
        /// Enumerated value for activate profile function.
        /// </summary>
        FUNC_ACTIVATE_PROFILE,
        /// <summary>
        /// Enumerated value for global positioning system functionality.
        /// </summary>
        FUNC_GPS,
        /// <summary>
        /// Enumerated value for gps enabled function.
        /// </summary>
        FUNC_GPS_ENABLED,
        /// <summary>
        /// Enumerated value for gps angular units function.
        /// </summary>
        FUNC_GPS_ANGULAR_UNITS,
        /// <summary>
        /// Enumerated value for gps linear units function.
        /// </summary>
        FUNC_GPS_LINEAR_UNITS,
        /// <summary>
        /// Enumerated value for gps position format function.
        /// </summary>
        FUNC_GPS_POS_FORMAT,
        /// <summary>
        /// Enumerated value for gps position information function.
        /// </summary>
        FUNC_GPS_POS_INFO,
        /// <summary>
        /// Enumerated value for gps satellite information function.
        /// </summary>
        FUNC_GPS_SAT_INFO,
        /// <summary>
        /// Enumerated value for send alert information function.
        /// </summary>
        FUNC_GPS_SAINFO,
        /// <summary>
        /// Enumerated value for send alert networking function.
        /// </summary>
        FUNC_GPS_SANETWORKING,
        /// <summary>
        /// Enumerated value for custom help function.
        /// </summary>
        FUNC_HELP,
        /// <summary>
        /// Enumerated value for icon glossary function.
        /// </summary>
        FUNC_ICON_GLOSSARY,
        /// <summary>
        /// Enumerated value for view custom channels function.
        /// </summary>
        FUNC_VIEW_CUST_CHANNELS,
        /// <summary>
        /// Enumerated value for wifi access point settings function.
        /// </summary>
        FUNC_WIFI_AP,
        /// <summary>
        /// Enumerated value for change language function.
        /// </summary>
        FUNC_CHANGE_LANG,
        /// <summary>
        /// Enumerated value for PIN change function.
        /// </summary>
        FUNC_PIN_CHANGE,
        /// <summary>
        /// Enumerated value for RSSI graph display functionality.
        /// </summary>
        FUNC_RSSI_DISP, 
        /// <summary>
        /// Enumerated value for install GPP function
        /// </summary>
        FUNC_INSTALL_GPP,
        /// <summary>
        /// Enumerated value for SASL Setting
        /// </summary>
        FUNC_SASL,
        /// <summary>
        /// Enumerated value for front display off.
        /// </summary>
        FUNC_FRONT_DISP_OFF,
        /// <summary>
        /// Enumerated value for day night toggle functionality
        /// </summary>
        FUNC_DAY_NIGHT_TOGGLE,
        /// <summary>
        /// Enumerated value for patterns test functionality
        /// </summary>
        FUNC_PATT_TEST,
        /// <summary>
        /// Enumerated value for Iber test functionality
        /// </summary>
        FUNC_IBER_TEST,
        /// <summary>
        /// Enumerated value for PH2 Iber test functionality
        /// </summary>
        FUNC_PH2_IBER_TEST,

        /// <summary>
        /// These members take no explicit values, so each one's numeric value is its position in
        /// the list; inserting or reordering entries anywhere above shifts every later value, which
        /// matters wherever an op code is stored as a number.
        /// </summary>
        FUNC_WIFI_AP_STATE,
        /// <summary>
        /// Like its neighbours, this value is implicit and depends on every member declared before
        /// it, so new op codes belong at the end of the enumeration.
        /// </summary>
        FUNC_WIFI_AP_CLIENTS,

        /// <summary>
        /// Members from here on continue the implicit numbering; removing any one renumbers all
        /// that follow it.
        /// </summary>
        FUNC_LTE,
        FUNC_WIFI_CLIENT,
        FUNC_WIFI_CLIENT_STATE,
        FUNC_WIFI_NETWORKS,
        FUNC_WIFI_NET_ADD,
        FUNC_WIFI_NET_RMV,
        FUNC_WIFI_NET_VIEW,

        /// <summary>
        /// Custom login screen
        /// </summary>
        FUNC_USER_LOGIN,
        /// <summary>
        /// Custom login screen - System ID
        /// </summary>
        FUNC_SYSTEM_ID_ENTRY,
        /// <summary>
        /// Custom login screen - User ID
        /// </summary>
        FUNC_USER_ID_ENTRY,
        /// <summary>
        /// Custom login screen - Auth password
        /// </summary>
        FUNC_LOGIN_PWD_ENTRY,
        /// <summary>
        /// Custom login screen - Login complete
        /// </summary>
        FUNC_USER_LOGIN_COMPLETE,

        /// <summary>
        /// Device management
        /// </summary>
        FUNC_DEVICE_MNGMT,

        /// <summary>
        /// Accent Backlight
        /// </summary>
        FUNC_ACCENT_BACKLIGHT,
        /// <summary>
        /// Accent Brightness
        /// </summary>
        FUNC_ACCENT_BRIGHTNESS,
        /// <summary>
        /// Accent Timeout
        /// </summary>
        FUNC_ACCENT_TIMEOUT,

        /// <summary>
        /// The final member and the trailing comma keep the list open for appending, which is the
        /// only way to add an op code without changing existing values.
        /// </summary>
        FUNC_KVL_LLA,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        About = 137,
        Alerts = 138,
        AlternateConv = 139,
        AutoAnswer = 140,
        Backlight = 141,
        BatteryStatus = 142,
        BaudRate = 143,
        BluetoothLteNetwork = 144,
        Call = 145,
        CallAlert = 146,
        CallSetup = 147,
        ChannelDown = 148,
        ChannelMenu = 149,
        ChannelUp = 150,
        Clear = 151,
        Clock = 152,
        Contrast = 153,
        Crypto = 154,
        Dimmer = 155,
        DimmerOverride = 156,
        DirectMode = 157,
        DisplayInfo = 158,
        DisplaySettings = 159,
        Emergency = 160,
        EnableTransparentPort = 161,
        FirstMessage = 162,
        Functions = 163,
        Gps = 164,
        GpsPosition = 165,
        GpsSatellites = 166,
        HandsFreeMute = 167,
        HandsFreeMuteIndication = 168,
        HandsFreePaging = 169,
        HandsFreePagingIndication = 170,
        Help = 171,
        HookSwitch = 172,
        IJ = 173,
        IJMessageAbo = 174,
        IJMessagePlayBack = 175,
        IJMessageSnd = 176,
        IJMessageStopPlayback = 177,
        KeyDefaults = 178,
        KeyLock = 179,
        Language = 180,
        LBJOption = 181,
        Location = 182,
        MessageDelete = 183,
        MessageDrafts = 184,
        MessageInbox = 185,
        MessageOutbox = 186,
        MessageSend = 187,
        Messaging = 188,
        MicGain = 189,
        MicGainAdj = 190,
        Monitor = 191,
        NightDayMode = 192,
        NightMode = 193,
        Nuisance = 194,
        OmuAffiliate = 195,
        OmuDeaffiliate = 196,
        OmuGroupJoin = 197,
        OmuGroupLeave = 198,
        OmuGroupList = 199,
        OmuGroups = 200,
        OmuLogin = 201,
        OmuLogout = 202,
        OmuRegister = 203,
        OmuRegistration = 204,
        OmuServiceUses = 205,
        OmuStatus = 206,
        OptionSwitchFunction = 207,
        OptionSwitchOrigin = 208,
        Other = 209,
        Parity = 210,
        PortSettings = 211,
        Power = 212,
        PrimaryConv = 213,
        Priority = 214,
        PttId = 215,
        QuickMenu = 216,
        RadioInfo = 217,
        Registration = 218,
        Reset = 219,
        Roaming = 220,
        RxTone = 221,
        Scan = 222,
        ScreenSaver = 223,
        ScreenSaverEnable = 224,
        ScreenSaverTime = 225,
        SelectPrimaryPort = 226,
        SelectQuaternaryPort = 227,
        SelectSecondaryPort = 228,
        SelectTertiaryPort = 229,
        ServiceShortcutsAVGain = 230,
        SetCurrentSystem = 231,
        Setup = 232,
        ShowTone = 233,
        SingleServerSCT = 234,
        SingleServerSCTBad = 235,
        SingleServerSCTConTest = 236,
        SingleServerSCTGood = 237,
        SingleServerSCTStopTest = 238,
        SingleServerSCTVfUnk = 239,
        SiteLock = 240,
        SoftwareVersion = 241,
        Squelch = 242,
        StatusQuery = 243,
        StatusSend = 244,
        Talkaround = 245,
        TelephoneMute = 246,
        TelephoneMuteIndication = 247,
        Temperature = 248,
        Tones = 249,
        ToneSquelchOverride = 250,
        TranspData = 251,
        TxTone = 252,
        Units = 253,
        View = 254,
        Volume = 255,
        XmitToneEnDis = 256,
        XmitToneGenerate = 257,
        XmitToneSend = 258,
    }

    
}
