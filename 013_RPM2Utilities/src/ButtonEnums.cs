namespace RPM2_Utilities
{
    using System.ComponentModel;

    /// <summary>
    /// Values run from 0 (BL_OFF) to 6 (BL_AUTO) in declaration order. The Description text is the
    /// label shown to the user. New modes go at the end so existing values keep their meaning.
    /// </summary>
    public enum BackLightMode
    {
        /// <summary>
        /// LED Settings
        /// </summary>
        [Description("OFF")] BL_OFF,

        /// <summary>
        /// Momentary mode; its value is 1.
        /// </summary>
        [Description("MOMENTARY")]
        BL_MOMENTARY,

        [Description("ON")] BL_ON,

        /// <summary>
        /// Lui value which disables LED Settings
        /// </summary>
        [Description("DISABLED")]
        BL_DISABLED,

        /// <summary>
        /// Values 4 and 5 are distinct from BL_OFF (0) and BL_MOMENTARY (1), even though their
        /// labels contain the same words.
        /// </summary>
        [Description("REALLY (OFF)")]
        BL_REALLY_OFF,

        [Description("MOMENTARY (OFF)")]
        BL_MOMENTARY_OFF,

        [Description("AUTO")]
        BL_AUTO,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("OFF")] OFF = BL_OFF,
    } ;

    /// <summary>
    /// Portable radio button functions. Many members share 0, so converting 0 to a name (ToString,
    /// GetName) can yield any of those aliases rather than FUNC_NOOP. Code should compare values,
    /// not names, for zero.
    /// </summary>
    public enum ButtonFuncType
    {
        /// <summary>
        /// No Function (newer name)
        /// </summary>
        [Description("No function")] FUNC_NOOP = 0x00,

        /// <summary>
        /// No Function (Older name)
        /// </summary>
        [Description("No function")]
        [System.Obsolete]
        UNASSIGNED = 0x00,

        /// <summary>
        /// This function is Not Applicable for XL-200P
        /// No function / N/A for XL-Mobile
        /// This function is not applicable somehow
        /// Can't use Day Night mode when using 3D Display
        /// </summary>

        [Description("No function")]
        [System.Obsolete]
        FUNC_DAY_NIGHT_TOGGLE = 0x00,

        /// <summary>
        /// These function aren't applicable to XL-200P
        /// </summary>
        [Description("No function")]
        [System.Obsolete]
        FUNC_SET_TX_POWER_LOW = 0x00,

        /// <summary>
        /// Alias of 0. Assigning it is the same as FUNC_NOOP. Obsolete only produces a warning, so
        /// existing uses still compile.
        /// </summary>
        [Description("No function")]
        [System.Obsolete]
        FUNC_SET_TX_POWER_HIGH = 0x00,

        /// <summary>
        /// Alias of 0, the same value as FUNC_NOOP.
        /// </summary>
        [Description("No function")]
        [System.Obsolete]
        FUNC_GO_ACTIVE_SCREEN = 0x00,

        /// <summary>
        /// Alias of 0, the same value as FUNC_NOOP.
        /// </summary>
        [Description("No function")]
        [System.Obsolete]
        FUNC_PIN_CHANGE = 0x00,

        /// <summary>
        /// Alias of 0. The next member restarts the numbering explicitly at 1. Every later value
        /// depends on member order, so new functions must not be inserted in the middle.
        /// </summary>
        [Description("No function")]
        [System.Obsolete]
        FUNC_EXIT_EMER = 0x00, 

        /* Non-Inherited Functions */

        /// <summary>
        /// Accent Backlight Mode
        /// </summary>
        [Description("Accent Backlight Mode")]
        FUNC_ACCENT_BACKLIGHT = 0x01,

        /// <summary>
        /// Active Emergency Display
        /// </summary>
        [Description("Active Emergency Display")]
        FUNC_ACT_EMER_DISP,

        /// <summary>
        /// Adjust squelch
        /// </summary>
        [Description("Adjustable squelch")]
        FUNC_ADJUST_SQUELCH,

        /// <summary>
        /// Advanced P25 User Login
        /// </summary>
        [Description("Advanced P25 User Login")]
        FUNC_USER_LOGIN,

        /// <summary>
        /// Contextual playback audio
        /// </summary>
        [Description("Audio Playback")]
        FUNC_VOICE_PLAYBACK,

        /// <summary>
        /// Bluetooth Enable/Disable
        /// </summary>
        [Description("Bluetooth Enable/Disable")]
        FUNC_BLUETOOTH_ENABLE,

        /// <summary>
        /// Button Information
        /// </summary>
        
        [Description("Button Info")]
        FUNC_BUTTON_INFO,
        
        /// <summary>
        /// Caller ID (the specific options
        /// see below underneath (FUNC_CALLERID_ENABLE)
        /// </summary>
        [Description("Caller Id")]
        FUNC_CALLER_ID,

        /// <summary>
        /// Channel guard
        /// </summary>
        [Description("Channel Guard Override")]
        FUNC_CHAN_GUARD,

        /// <summary>
        /// Command(s) Mute
        /// </summary>

        [Description("Cmd Mute")]
        FUNC_CMD_MUTE,

        /// <summary>
        /// Direct system/zone entry Button (Take note, is
        /// similar to APX's Direct System/Zone Entry Key)
        /// </summary>
        [Description("Direct System/Zone Entry")]
        FUNC_ZONEUTIL,

        /// <summary>
        /// Drop the call function
        /// </summary>
        [Description("Drop Call")]
        FUNC_DROP_CALL,

        /// <summary>
        /// Echo Reduction Button
        /// </summary>
        [Description("Echo Reduction")]
        FUNC_ECHO_REDUCT,

        /// <summary>
        /// Editable preset function
        /// </summary>
        [Description("Editable Preset")]
        FUNC_USER_DEFINED_PRESET,
                           
        /// <summary>
        /// Emergency module for XL200-P
        /// XTS =  P25 Emergency Button (1250 = olny enabled via HP function)
        /// </summary>
        [Description("Emergency")]
        FUNC_EMERGENCY_CALL,

        /// <summary>
        /// Emergency Check-in timer
        /// </summary>
        [Description("Emergency Check-In Timer")] 
        FUNC_ECI_TIMEOUT,

        /// <summary>
        /// Fixed Preset (option 2)
        /// </summary>
        [Description("Fixed Preset")]
        FUNC_USER_PRESET,

        /// <summary>
        /// Flashlight on/off, XTS is
        /// turn LED On/Off via pressing button shortly
        /// </summary>
        [Description("Flashlight Mode")]
        FUNC_FLASHLIGHT_MODE,

        /// <summary>
        /// No-Function / N/A for XL-Mobile
        /// Flip Top orientation
        /// </summary>
        [Description("Flip Top Display Orientation")]
        FUNC_TOP_ORIENT,

        /// <summary>
        /// Front Backlight Mode
        /// </summary>
        [Description("Front Backlight Mode")]
        FUNC_FRONT_BACKLIGHT,

        /// <summary>
        /// Group/Channel up
        /// </summary>
        [Description("Group/Channel Up")]
        FUNC_CHAN_UP,

        /// <summary>
        /// Group/Channel down
        /// </summary>
        [Description("Group/Channel Down")]
        FUNC_CHAN_DOWN,

        /// <summary>
        /// Home Channel
        /// </summary>
        [Description("Home Channel")]
        FUNC_GO_HOME,

        /// <summary>
        /// Initialize Individual call
        /// </summary>
        [Description("Initiate Individual Call")]
        FUNC_INDIV_CALL,

        /// <summary>
        /// Initialize telephone call. Anxalog trunked calls
        /// </summary>
        [Description("Initiate Phone Call")]
        FUNC_PHONE_CALL,

        /// <summary>
        /// Initialize rekey; Only in some XTS Models available
        /// </summary>
        [Description("Initiate OTAR Rekey")]
        FUNC_OTAR_REKEY,

        /// <summary>
        /// Lockout System button
        /// </summary>
        [Description("KVL Mode LLA")]
        FUNC_KVL_LLA,

        /// <summary>
        /// Lockout keypad
        /// </summary>
        [Description("Lock Keypad")]
        FUNC_LOCK_KEYPAD,

        /// <summary>
        /// Monitor channel different to unsquelch,
        /// can be toggled
        /// Actually same as always monitor
        /// </summary>
        [Description("Monitor Toggle")]
        FUNC_MONITOR_TOGGLE,
        
        /// <summary>
        /// Monitor only one time per button push, then mute again
        /// (like instant reception with monitor)
        /// </summary>
        [Description("Monitor/Clear")]
        FUNC_MONITOR_CLEAR,

        /// <summary>
        /// Disable Tx/Rx Noise-Cancellation
        /// </summary>
        [Description("Noise Cancellation Toggle")]
        FUNC_NC_BTN,
        
        /// <summary>
        /// Nuisance Delete: adds talkgroup to RX Nusance Delete List
        /// (Lists inside Personality -> Zone -> TG-Nusiance Delete 1/2,
        /// button is much like just skipping a talk group, but name besure…
        /// </summary>
        [Description("Nuisance Delete")]
        FUNC_NUISANCE_DELETE,

        /// <summary>
        /// To select the channel of the first Channel belonging to current zone directly.
        /// Note, that it is limited to a couple of channels, XTS does it by 1… Doesn’t have #
        /// </summary>
        [Description("Numeric Channel Entry")]
        FUNC_SELECT_CHAN,

        /// <summary>
        /// HP only: Option 1 (System Select) button
        /// </summary>
        [Description("Option 1")]
        FUNC_OPT1_SYS_BTN,

        /// <summary>
        /// HP only: Option 2 (Home Select) button
        /// </summary>
        [Description("Option 2")]
        FUNC_OPT2_SYS_BTN,

        /// <summary>
        /// To send a message to the main system that further
        /// action is needed
        /// </summary>
        [Description("PAR Response")]
        FUNC_USER_PAR,

        /// <summary>
        /// Priority Talk Group
        /// </summary>
        [Description("Priority Talk Group")]
        FUNC_PRIORITYTG,

        /// <summary>
        /// Program Menu
        /// </summary>
        [Description("Program Menu")]
        FUNC_PROGRAM,

        /// <summary>
        /// Scan: Enable/Disable (2-Way-Radio or Trunked Site)
        /// (Advanced Options in Channel Group:
        /// CH-Grp -> Transmit/Receive -> Advanced..
        /// </summary>
        [Description("Scan Enable/Disable")]
        FUNC_SCAN_ENABLE,

        /// <summary>
        /// Secure/Clear Toggle
        /// </summary>
        [Description("Secure/Clear Toggle")]
        FUNC_SECUR_ENABLE_TGL,
        
        /// <summary>
        /// Enter Channel, Site, Group Bank Menu
        /// </summary>
        [Description("Select Chan/Sys/Grp Bank")]
        FUNC_SUPERBANK_SELECT,

        /// <summary>
        /// To change profiles; Available in Newer Codegen
        /// </summary>
        [Description("Selected Profile Toggle")]
        FUNC_ACTIVATE_PROFILE,
        
        /// <summary>
        /// Send status button
        /// </summary>
        [Description("Send Status")]
        FUNC_SEND_STATUS,

        /// <summary>
        /// Send message button
        /// </summary>
        [Description("Send Message")]
        FUNC_SEND_MESSAGE,

        /// <summary>
        /// Site Alias
        /// </summary>
        [Description("Site Alias")]
        FUNC_SASL,

        /// <summary>
        /// Site Roaming Toggle
        /// </summary>
        [Description("Site Roaming Toggle")]
        FUNC_SITE_LOCK,
        
        /// <summary>
        /// Mute/unmute speaker
        /// </summary>
        [Description("Speaker Mute Toggle")]
        FUNC_SPEAKER,

        /// <summary>
        /// Stealth Mode
        /// </summary>
        [Description("Stealth Mode")]
        FUNC_TOGGLE_STEALTH,

        /// <summary>
        /// Trunked System Roaming up
        /// </summary>
        [Description("System Up")]
        FUNC_SYSTEM_UP,

        /// <summary>
        /// Trunked System Roaming down
        /// </summary>
        [Description("System Down")]
        FUNC_SYSTEM_DOWN,

        /// <summary>
        /// Trunked System Roaming up with wrap-up
        /// </summary>
        [Description("System Up Wrap")]
        FUNC_SYSTEM_UP_WRAP,

        /// <summary>
        /// Trunked System Roaming down with wrap-up
        /// </summary>
        [Description("System Down Wrap")]
        FUNC_SYSTEM_DOWN_WRAP,

        /// <summary>
        /// Talkaround/repeater toggle
        /// </summary>
        [Description("Talkaround/Repeater Toggle")]
        FUNC_TALKAROUND,

        /// <summary>
        /// Top Backlight Mode
        /// </summary>
        [Description("Top Backlight Mode")]
        FUNC_TOP_BACKLIGHT,

        /// <summary>
        /// Its value is its position after FUNC_ACCENT_BACKLIGHT = 1. Moving this member or any
        /// earlier one renumbers it.
        /// </summary>
        [Description("Two Action Power Off")]
        FUNC_TWO_ACTION_POWER_OFF,
        
        /// <summary>
        /// TX power toggle
        /// </summary>
        [Description("TX Power High/Low Toggle")]
        FUNC_SET_TX_POWER,

        /// <summary>
        /// View Status Assignment Display
        /// </summary>
        [Description("View SA Display")]
        FUNC_GPS_SAINFO,

        /// <summary>
        /// Turn voice announcement on and off
        /// </summary>
        [Description("Voice Announcement Toggle")]
        FUNC_VOICE_ANNOUNCE,

        /// <summary>
        /// Zone up
        /// </summary>
        [Description("Zone Up")]
        FUNC_ZONE_UP,

        /// <summary>
        /// Zone up wrap
        /// </summary>
        [Description("Zone Up Wrap")]
        FUNC_ZONE_UP_WRAP,

        /// <summary>
        /// Zone down
        /// </summary>
        [Description("Zone Down")]
        FUNC_ZONE_DOWN,

        /// <summary>
        /// Zone down wrap
        /// </summary>
        [Description("Zone Down Wrap")]
        FUNC_ZONE_DOWN_WRAP,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("Emergency")] EMERGENCY = FUNC_EMERGENCY_CALL,
        [Description("Home Channel")] Home_Channel = FUNC_GO_HOME,
        [Description("Zone Down")] ZoneDown = FUNC_ZONE_DOWN,
        [Description("Zone Up")] ZoneUp = FUNC_ZONE_UP,
        [Description("Auxiliary")] Auxiliary = 63,
        [Description("CALL ALERT")] CALL_ALERT = 64,
        [Description("Change Channel")] Change_Channel = 65,
        [Description("Channel Monitor")] Channel_Monitor = 66,
        [Description("Dashboard")] Dashboard = 67,
        [Description("Data Appl")] Data_Appl = 68,
        [Description("Disable Alarm Tones")] Disable_Alarm_Tones = 69,
        [Description("Disable Button")] Disable_Button = 70,
        [Description("Disable Supervisory Tones")] Disable_Supervisory_Tones = 71,
        [Description("DYNAMIC REGROUP")] DYNAMIC_REGROUP = 72,
        [Description("Emergency On")] Emergency_On = 73,
        [Description("MESSAGE CATEGORY")] MESSAGE_CATEGORY = 74,
        [Description("NULL")] NULL = 75,
        [Description("OEM Special")] OEM_Special = 76,
        [Description("P1 LOCK")] P1_LOCK = 77,
        [Description("P1 UNLOCK")] P1_UNLOCK = 78,
        [Description("Post Data")] Post_Data = 79,
        [Description("Preset Channel Knob LP Mode")] Preset_Channel_Knob_LP_Mode = 80,
        [Description("Preset System Channel")] Preset_System_Channel = 81,
        [Description("PRIORITY ONE")] PRIORITY_ONE = 82,
        [Description("PRIORITY TWO")] PRIORITY_TWO = 83,
        [Description("Private Call")] Private_Call = 84,
        [Description("Profile Select")] Profile_Select = 85,
        [Description("Repeater Delay")] Repeater_Delay = 86,
        [Description("Report Programmable Message")] Report_Programmable_Message = 87,
        [Description("Report Programmable Status")] Report_Programmable_Status = 88,
        [Description("Role No")] Role_No = 89,
        [Description("STATUS CATEGORY")] STATUS_CATEGORY = 90,
        [Description("Status Hsdb")] StatusHsdb = 91,
        [Description("Status Message")] StatusMessage = 92,
        [Description("Tone Effect")] ToneEffect = 93,
        [Description("VOLUME DN")] VOLUME_DN = 94,
        [Description("VOLUME UP")] VOLUME_UP = 95,
        [Description("Volume Up")] VolumeUp = 96,
    };

    /// <summary>
    /// Mobile radio button functions. The sequence from 1 differs from ButtonFuncType because of
    /// extra members such as the EIO alarms and auxiliaries. The two types do not share numeric
    /// values beyond 0, so never cast one to the other. Zero has the same set of aliases as in
    /// ButtonFuncType.
    /// </summary>
    public enum ButtonMobFuncType
{

    /// <summary>
    /// No Function (newer name)
    /// </summary>
    [Description("No function")] FUNC_NOOP = 0x00,

    /// <summary>
    /// No Function (Older name)
    /// </summary>
    [Description("No function")]
    [System.Obsolete]
    UNASSIGNED = 0x00,

    /// <summary>
    /// This function is Not Applicable for XL-200P
    /// No function / N/A for XL-Mobile
    /// This function is not applicable somehow
    /// Can't use Day Night mode when using 3D Display
    /// </summary>
    [Description("No function")]
    [System.Obsolete]
    FUNC_DAY_NIGHT_TOGGLE = 0x00,

    /// <summary>
    /// These function aren't applicable to XL-200P
    /// </summary>
    [Description("No function")]
    [System.Obsolete]
    FUNC_SET_TX_POWER_LOW = 0x00,

    /// <summary>
    /// Alias of 0, the same value as FUNC_NOOP.
    /// </summary>
    [Description("No function")]
    [System.Obsolete]
    FUNC_SET_TX_POWER_HIGH = 0x00,

    /// <summary>
    /// Alias of 0, the same value as FUNC_NOOP.
    /// </summary>
    [Description("No function")]
    [System.Obsolete]
    FUNC_GO_ACTIVE_SCREEN = 0x00,

    /// <summary>
    /// Alias of 0, the same value as FUNC_NOOP.
    /// </summary>
    [Description("No function")]
    [System.Obsolete]
    FUNC_PIN_CHANGE = 0x00,

    /// <summary>
    /// Alias of 0. Numbering restarts at 1 with the next member.
    /// </summary>
    [Description("No function")]
    [System.Obsolete]
    FUNC_EXIT_EMER = 0x00,

    /* Non-Inherited Functions */

    /// <summary>
    /// Accent Backlight Mode
    /// </summary>
    [Description("Accent Backlight Mode")]
    FUNC_ACCENT_BACKLIGHT = 0x01,

    /// <summary>
    /// Adjust squelch
    /// </summary>
    [Description("Adjustable squelch")]
    FUNC_ADJUST_SQUELCH,

    /// <summary>
    /// Advanced P25 User Login
    /// </summary>
    [Description("Advanced P25 User Login")]
    FUNC_USER_LOGIN,

    /// <summary>
    ///Alarm_1 button which toggles Alarm-1 of External I/O Module
    /// </summary> 
    [Description("Alarm 1")]
    FUNC_EIO_ALARM_1,
    /// <summary>
    /// This attribute applies to FUNC_EIO_ALARM_2 below; the doc comment between them does not
    /// separate them.
    /// </summary>
    [Description("Alarm 2")]

    /// <summary>
    ///  Alarm_2 button which Toggles Alarm-2 of External I/O Module
    /// </summary>
    FUNC_EIO_ALARM_2,

    /// <summary>
    /// Alarm_3 button which toggles Alarm-3 of External I/O Module
    /// </summary>
    [Description("Alarm 3")]
    FUNC_EIO_ALARM_3,

    /// <summary>
    /// Plays Next Message (?)
    /// </summary>
    [Description("Audio Playback")]
    [System.Obsolete("No longer supported by XL-Mobile")]
    FUNC_VOICE_PLAYBACK,

    /// <summary>
    /// Auxiliary 1 Button which Toggles Aux-1 of External I/O Module
    /// </summary>       
    [Description("Auxiliary 1")]
    FUNC_EIO_AUX_1,

    /// <summary>
    /// Auxiliary 2 Button which Toggles Aux-2 of External I/O Module
    /// </summary>
    [Description("Auxiliary 2")]
    FUNC_EIO_AUX_2,

    /// <summary>
    /// Auxiliary 3 Button which Toggles Aux-3 of External I/O Module
    /// </summary>
    [Description("Auxiliary 3")]
    FUNC_EIO_AUX_3,
    /// <summary>
    /// Bluetooth Enable/Disable
    /// </summary>
    [Description("Bluetooth Enable/Disable")]
    FUNC_BLUETOOTH_ENABLE,

    /// <summary>
    /// Button Information
    /// </summary>
    [Description("Button Info")]
    FUNC_BUTTON_INFO,

    /// <summary>
    /// Caller ID (the specific options
    /// </summary>
    /// see below underneath (FUNC_CALLERID_ENABLE)
    [Description("Caller Id")]
    FUNC_CALLER_ID,

    /// <summary>
    /// Channel guard
    /// </summary>
    [Description("Channel Guard Override")]
    FUNC_CHAN_GUARD,

    /// <summary>
    /// Command(s) Mute
    /// </summary>
    [Description("Cmd Mute")]
    FUNC_CMD_MUTE,

    /// <summary>
    /// Direct system/zone entry Button (Take note, is
    /// </summary>
    /// similar to APX's Direct System/Zone Entry Key)
    [Description("Direct System/Zone Entry")]
    FUNC_ZONEUTIL,

    /// <summary>
    /// Drop the call function
    /// </summary>
    [Description("Drop Call")]
    FUNC_DROP_CALL,

    /// <summary>
    /// Editable preset function
    /// </summary>
    [Description("Editable Preset")]
    FUNC_USER_DEFINED_PRESET,

    /// <summary>
    /// Emergency module for XL200-P
    /// XTS =  P25 Emergency Button (1250 = olny enabled via HP function)
    /// </summary>
    [Description("Emergency")]
    FUNC_EMERGENCY_CALL,

    /// <summary>
    /// Emergency Check-in timer
    /// </summary>
    [Description("Emergency Check-In Timer")]
    FUNC_ECI_TIMEOUT,

    /// <summary>
    /// External Speaker (XTS)
    /// </summary>
    [Description("External Speaker")]
    FUNC_EXT_SPKR,

    /// <summary>
    /// Fixed Preset (option 2)
    /// </summary>
    [Description("Fixed Preset")]
    FUNC_USER_PRESET,

    /// <summary>
    /// Flashlight on/off, XTS is
    /// turn LED On/Off via pressing button shortly
    /// </summary>
    [Description("Flashlight Mode")]
    [System.Obsolete("No longer supported by XL-Mobile")]
    FUNC_FLASHLIGHT_MODE,

    /// <summary>
    /// No-Function / N/A for XL-Mobile
    /// Flip Top orientation
    /// </summary>
    [Description("Flip Top Display Orientation")]
    [System.Obsolete("No longer supported by XL-Mobile")]
    FUNC_TOP_ORIENT,

    /// <summary>
    /// Front Backlight Mode
    /// </summary>
    [Description("Front Backlight Mode")]
    FUNC_FRONT_BACKLIGHT,

    /// <summary>
    /// Group/Channel up
    /// </summary>
    [Description("Group/Channel Up")]
    FUNC_CHAN_UP,

    /// <summary>
    /// Group/Channel down
    /// </summary> 
    [Description("Group/Channel Down")]
    FUNC_CHAN_DOWN,

    /// <summary>
    /// Home Channel
    /// </summary>
    [Description("Home Channel")]
    FUNC_GO_HOME,

    /// <summary>
    /// Initialize Individual call
    /// </summary>
    [Description("Initiate Individual Call")]
    FUNC_INDIV_CALL,

    /// <summary>
    /// Initialize telephone call. Anxalog trunked calls
    /// </summary>
    [Description("Initiate Phone Call")]
    FUNC_PHONE_CALL,

    /// <summary>
    /// Initialize rekey; Only in some XTS Models available
    /// </summary>
    [Description("Initiate OTAR Rekey")]
    FUNC_OTAR_REKEY,

    /// <summary>
    /// KVL mode, only in some XTS Models which have embedded KVL chip available
    /// </summary>
    [Description("KVL Mode")]
    FUNC_KVL_MODE,

    /// <summary>
    /// Lockout System button
    /// </summary>
    [Description("KVL Mode LLA")]
    FUNC_KVL_LLA,

    /// <summary>
    /// Lockout keypad
    /// </summary>
    [Description("Lock Keypad")]
    FUNC_LOCK_KEYPAD,

    /// <summary>
    /// Monitor channel different to unsquelch,
    /// </summary>
    /// can be toggled
    /// Actually same as always monitor
    [Description("Monitor Toggle")]
    FUNC_MONITOR_TOGGLE,

    /// <summary>
    /// Monitor only one time per button push, then mute again
    /// </summary>
    /// (like instant reception with monitor)
    [Description("Monitor/Clear")]
    FUNC_MONITOR_CLEAR,

    /// <summary>
    /// Disable Tx/Rx Noise-Cancellation
    /// </summary>
    [Description("Noise Cancellation Toggle")]
    FUNC_NC_BTN,

    /// <summary>
    /// Nuisance Delete: adds talkgroup to RX Nusance Delete List
    /// </summary>
    /// (Lists inside Personality -> Zone -> TG-Nusiance Delete 1/2,
    /// button is much like just skipping a talk group, but name besure…
    [Description("Nuisance Delete")]
    FUNC_NUISANCE_DELETE,

    /// <summary>
    /// To select the channel of the first Channel belonging to current zone directly.
    /// </summary>
    /// Note, that it is limited to a couple of channels, XTS does it by 1… Doesn’t have #
    [Description("Numeric Channel Entry")]
    FUNC_SELECT_CHAN,

    /// <summary>
    /// HP only: Option 1 (System Select) button
    /// </summary>
    [Description("Option 1")]
    FUNC_OPT1_SYS_BTN,

    /// <summary>
    /// HP only: Option 2 (Home Select) button
    /// </summary>
    [Description("Option 2")]
    FUNC_OPT2_SYS_BTN,

    /// <summary>
    /// Priority Talk Group
    /// </summary>
    [Description("Priority Talk Group")]
    FUNC_PRIORITYTG,

    /// <summary>
    /// Program Menu
    /// </summary>
    [Description("Program Menu")]
    FUNC_PROGRAM,

    /// <summary>
    /// Scan: Enable/Disable (2-Way-Radio or Trunked Site)
    /// </summary>
    /// (Advanced Options in Channel Group:
    /// CH-Grp -> Transmit/Receive -> Advanced..
    [Description("Scan Enable/Disable")]
    FUNC_SCAN_ENABLE,

    /// <summary>
    /// Secure/Clear Toggle
    /// </summary>
    [Description("Secure/Clear Toggle")]
    FUNC_SECUR_ENABLE_TGL,

    /// <summary>
    /// Enter Channel, Site, Group Bank Menu
    /// </summary>
    [Description("Select Channel Group Bank")]
    [System.Obsolete("No longer supported by XL-Mobile")]
    FUNC_SUPERBANK_SELECT,

    /// <summary>
    /// To change profiles; Available in Newer Codegen
    /// </summary>
    [Description("Selected Profile Toggle")]
    FUNC_ACTIVATE_PROFILE,

    /// <summary>
    /// Send status button
    /// </summary>
    [Description("Send Status")]
    FUNC_SEND_STATUS,

    /// <summary>
    /// Send message button
    /// </summary>
    [Description("Send Message")]
    FUNC_SEND_MESSAGE,

    /// <summary>
    /// Site Alias
    /// </summary>
    [Description("Site Alias")]
    FUNC_SASL,

    /// <summary>
    /// Site Lock Toggle
    /// </summary>
    [Description("Site Roaming Toggle")]
    FUNC_SITE_LOCK,

    /// <summary>
    /// Mute/unmute speaker
    /// </summary>
    [Description("Speaker Mute Toggle")]
    FUNC_SPEAKER,

    /// <summary>
    /// Stealth Mode
    /// </summary>
    [Description("Stealth Mode")]
    FUNC_TOGGLE_STEALTH,

    /// <summary>
    /// Trunked System Lock up
    /// </summary>
    [Description("System Up")]
    FUNC_SYSTEM_UP,

    /// <summary>
    /// Trunked System Lock down
    /// </summary>
    [Description("System Down")]
    FUNC_SYSTEM_DOWN,

    /// <summary>
    /// Trunked System Lock up with wrap-up
    /// </summary>
    [Description("System Up Wrap")]
    FUNC_SYSTEM_UP_WRAP,

    /// <summary>
    /// Trunked System Lock down with wrap-up
    /// </summary>
    [Description("System Down Wrap")]
    FUNC_SYSTEM_DOWN_WRAP,

    /// <summary>
    /// Talkaround/repeater toggle
    /// </summary>
    [Description("Talkaround/Repeater Toggle")]
    FUNC_TALKAROUND,

    /// <summary>
    /// Top Backlight Mode
    /// </summary>
    [Description("Top Backlight Mode")]
    FUNC_TOP_BACKLIGHT,

    /// <summary>
    /// TX power toggle
    /// </summary>
    [Description("TX Power High/Low Toggle")]
    FUNC_SET_TX_POWER,

    /// <summary>
    /// View Status Assignment Display
    /// </summary>
    [Description("View SA Display")]
    FUNC_GPS_SAINFO,

    /// <summary>
    /// Turn voice announcement on and off
    /// </summary>
    [Description("Voice Announcement Toggle")]
    FUNC_VOICE_ANNOUNCE,

    /// <summary>
    /// Volume up
    /// </summary>
    [Description("Volume Up")]
    FUNC_VOLUME_UP,

    /// <summary>
    /// Volume down
    /// </summary>
    [Description("Volume Down")]
    FUNC_VOLUME_DOWN,

    /// <summary>
    ///VR Mode Toggle (Voice Recognition Toggle)
    ///</summary>
    [Description("VR Mode Toggle")]
    FUNC_VR_MODE_TOGGLE,

    /// <summary>
    /// Zone up
    /// </summary>
    [Description("Zone Up")]
    FUNC_ZONE_UP,

    /// <summary>
    /// Zone up wrap
    /// </summary>
    [Description("Zone Up Wrap")]
    FUNC_ZONE_UP_WRAP,     

    /// <summary>
    /// Zone down
    /// </summary>
    [Description("Zone Down")]
    FUNC_ZONE_DOWN,

    /// <summary>
    /// Zone down wrap
    /// </summary>
    [Description("Zone Down Wrap")]
    FUNC_ZONE_DOWN_WRAP,
    // Names the other parts use for this enum (aliases of the members above, or new members).
    Unassigned = UNASSIGNED,
    [Description("Volume Up")] VOLUME_UP = FUNC_VOLUME_UP,
    [Description("AHS1 In")] AHS1In = 70,
    [Description("AHS1 Out")] AHS1Out = 71,
    [Description("AHS2 In")] AHS2In = 72,
    [Description("AHS2 Out")] AHS2Out = 73,
    [Description("AHS3 In")] AHS3In = 74,
    [Description("AHS3 Out")] AHS3Out = 75,
    [Description("AHS In")] AHSIn = 76,
    [Description("AHS Out")] AHSOut = 77,
    [Description("Backlight")] Backlight = 78,
    [Description("CALL ALERT")] CALL_ALERT = 79,
    [Description("Change Mode")] ChangeMode = 80,
    [Description("Change Mode Simul Trans")] ChangeModeSimulTrans = 81,
    [Description("Change Profile")] ChangeProfile = 82,
    [Description("Emergency Alarm")] EmergencyAlarm = 83,
    [Description("Emergency Alarm Cancel")] EmergencyAlarmCancel = 84,
    [Description("Flashlight Mode")] FlashlightMode = 85,
    [Description("Flip Top Display Orientation")] FlipTopDisplayOrientation = 86,
    [Description("Menu Select Partial")] MenuSelectPartial = 87,
    [Description("Message")] Message = 88,
    [Description("MESSAGE CATEGORY")] MESSAGE_CATEGORY = 89,
    [Description("NA")] NA = 90,
    [Description("NULL")] NULL = 91,
    [Description("Otar Transmit")] OtarTransmit = 92,
    [Description("PRIORITY ONE")] PRIORITY_ONE = 93,
    [Description("PRIORITY TWO")] PRIORITY_TWO = 94,
    [Description("Priority Select Scan")] PrioritySelectScan = 95,
    [Description("Profile Transmit")] ProfileTransmit = 96,
    [Description("Profile Transmit Partial")] ProfileTransmitPartial = 97,
    [Description("Radio Inhibit")] RadioInhibit = 98,
    [Description("Radio Permit")] RadioPermit = 99,
    [Description("Recv Data")] RecvData = 100,
    [Description("Rotate")] Rotate = 101,
    [Description("Selector")] Selector = 102,
    [Description("Select Scan")] SelectScan = 103,
    [Description("Sen Data")] SenData = 104,
    [Description("Send Radio Status")] SendRadioStatus = 105,
    [Description("STATUS CATEGORY")] STATUS_CATEGORY = 106,
    [Description("Status Hsdb")] StatusHsdb = 107,
    [Description("Status Message")] StatusMessage = 108,
    [Description("Toggle Scan State")] ToggleScanState = 109,
    [Description("Tx Inhibit")] TxInhibit = 110,
    [Description("Tx Permit")] TxPermit = 111,
    [Description("VOLUME DN")] VOLUME_DN = 112,
};

/// <summary>
/// Mobile key names, numbered 0 upward in declaration order starting with EMERGENCY. The
/// Description text is the display label and can differ from the member name; for example
/// KeyAsteroid is shown as "Key Asterisk". Lookups by label must use the Description, not the name.
/// </summary>
public enum ButtonNameMobType
{
    /// <summary>
    /// Emergency Button
    /// </summary>
    [Description("Emergency")]
    EMERGENCY,

    /// <summary>
    /// Key 0 (Number Zero)
    /// </summary>
    [Description("Key 0")]
    Key0,

    /// <summary>
    /// Key 1 (Number One)
    /// </summary>
    [Description("Key 1")]
    Key1,

    /// <summary>
    /// Key 2 (Number Two)
    /// </summary>
    [Description("Key 2")]
    Key2,

    /// <summary>
    /// Key 3 (Number Three)
    /// </summary>
    [Description("Key 3")]
    Key3,

    /// <summary>
    /// Key 4 (Number Four)
    /// </summary>
    [Description("Key 4")]
    Key4,

    /// <summary>
    /// Key 5 (Number Five)
    /// </summary>
    [Description("Key 5")]
    Key5,

    /// <summary>
    /// Key 6 (Number Six)
    /// </summary>
    [Description("Key 6")]
    Key6,

    /// <summary>
    /// Key 7 (Number Seven)
    /// </summary>
    [Description("Key 7")]
    Key7,

    /// <summary>
    /// Key 8 (Number Eight)
    /// </summary>
    [Description("Key 8")]
    Key8,

    /// <summary>
    /// Key 9 (Number Nine)
    /// </summary>  
    [Description("Key 9")]
    Key9,

    /// <summary>
    /// Hash (#) Button
    /// </summary>
    [Description("Key Hash")]
    KeyHash,

    /// <summary>
    /// Star (*) Button
    /// </summary>
    [Description("Key Asterisk")]
    KeyAsteroid,

    /// <summary>
    /// Special Button 1 (a.k.a Blank Screen Button)
    /// </summary>
    [Description("Key PF1")]
    KeyPF1,

    /// <summary>
    /// Special Button 2 (a.k.a Onscreen Keyboard Button)
    /// </summary>
    [Description("Key PF2")]
    KeyPF2,

    /// <summary>
    /// Special Button 3 (a.k.a Mobile Menu Button)
    /// </summary>  
    [Description("Key PF3")]
    KeyPF3,

    /// <summary>
    /// Special Button 4
    /// Mobile works Horizontal and Vertical slider Menu also with a 4 button via Arrow Key Function,
    /// however this can't be set up manually via APX Mobile Radio Programming Software, just via Data File edit
    /// </summary>
    [Description("Key PF4")]
    KeyPF4,

    /// <summary>
    /// Special Button 5
    /// </summary>
    [Description("Key PF5")]
    KeyPF5,

    /// <summary>
    /// Special Button 6
    /// </summary>
    [Description("Key PF6")]
    KeyPF6,

    /// <summary>
    /// Special Button 7
    /// </summary>
    [Description("Key PF7")]
    KeyPF7,

    /// <summary>
    /// Special Button 8
    /// </summary>
    [Description("Key PF8")]
    KeyPF8,

    /// <summary>
    /// Up Button (for Keypad Nav with Select Knob)
    /// </summary>
    [Description("Key Up")]
    KeyNavUp,

    /// <summary>
    /// Down Button (for Keypad Nav with Select Knob)
    /// </summary>
    [Description("Key Down")]
    KeyNavDown,

    /// <summary>
    /// This is for volume down
    /// </summary> 
    [Description("RHHC Top Ramp Left")]
    TopRampLeft,

    /// <summary>
    /// This is for volume up
    /// </summary> 
    [Description("RHHC Top Ramp Right")]
    TopRampRight,

    /// <summary>
    /// This is for zone up (XL-Mobile newer/RHHC)
    /// </summary> 
    [Description("RHHC Front Ramp Up")]
    FrontRampUp,

    /// <summary>
    /// This is for zone down (XL-Mobile newer/RHHC)
    /// </summary> 
    [Description("RHHC Front Ramp Down")]
    FrontRampDown,

    /// <summary>
    /// Option Button on the RHHC Unit
    /// </summary> 
    [Description("RHHC Option")]
    Option,
    // Names the other parts use for this enum (aliases of the members above, or new members).
    [Description("Emergency Red Button")] EmergencyRedButton = 28,
    [Description("HOLD X13")] HOLD_X13 = 29,
    [Description("Mobile Programmable01")] MobileProgrammable01 = 30,
    [Description("NULL")] NULL = 31,
    [Description("Option1")] Option1 = 32,
    [Description("Option2")] Option2 = 33,
    [Description("P1 SET")] P1_SET = 34,
    [Description("Red")] Red = 35,
    [Description("SINGLE PROG")] SINGLE_PROG = 36,
    [Description("VOLUME DOWN")] VOLUME_DOWN = 37,
    [Description("VOLUME UP")] VOLUME_UP = 38,
}
}
