/*
 * Maps control-panel key names to numeric key codes, mostly written in hex, with a Description
 * label per member giving the short text for the key. Several names share one value on purpose.
 * EMPTY and six obsolete names all sit at 0, and the block at the end adds aliases that reuse
 * existing codes, followed by new members numbered 255 through 302. An enum value keeps no record
 * of which name produced it, so turning a shared value back into a name may give any of its names;
 * compare keys by value, not by name.
 */
using System;
using System.ComponentModel;

namespace RPM2_Utilities
{
    /// <summary>
    /// No underlying type is given, so members are int; that lets the appended members go past a
    /// byte, from Emergency at 256 up to Unused at 302.
    /// </summary>
    public enum CH721SystemKeys
    {
        /// <summary>
        /// Zero is the default of any field of this type, so an unset key reads as value 0, which
        /// EMPTY shares with the six obsolete names below.
        /// </summary>
        [Description("")]
        EMPTY = 0x0,     //blank or empty
        /// <summary>
        /// [Obsolete] flags any new use of these names at build time, but each still equals 0, so a
        /// stored 0 still converts to a defined member and its name may come back as any of the
        /// seven.
        /// </summary>
        [Obsolete]
        [Description("")]
        MURPS = 0x0,
        [Obsolete]
        [Description("")]
        MUTE1 = 0x0,
        [Obsolete]
        [Description("")]
        MUTE2 = 0x0,
        [Obsolete]
        [Description("")]
        NOISBLK = 0x0,
        [Obsolete]
        [Description("")]
        RADIO1 = 0x0,
        [Obsolete]
        [Description("")]
        RADIO2 = 0x0,

//Back (Radio) Control Panel layout keys
        [Description("ALARM")]
        ALARM = 0xAA,
        /// <summary>
        /// The listing below does not follow code order, so Enum.GetValues returns these sorted by
        /// value instead: FCCMENU (0x11) comes before ALARM (0xAA).
        /// </summary>
        [Description("ALT PTT")]
        ALTPTT = 0xE9,
        [Description("ALT HOOK")]
        ALTHOOK = 0xB0,
        [Description("AUX 1")]
        AUX1 = 0xBF,
        [Description("AUX 2")]
        AUX2 = 0xC0,
        [Description("BACKLGHT")]
        BACKLGHT = 0xA5,
        [Description("CG SEL")]
        CGSEL = 0xEB,
        [Description("MON CLR")]
        MONCLR = 0x90,  //misnomer, it's the monitor key. no keystring.
        [Description("CMD MUTE")]
        CMDMUTE = 0xE8,
        [Description("CONTRAST")]
        CONTRAST = 0xA6,
        [Description("DISPLAY")]
        DISPLAY = 0xA0,
        [Description("DISP KEY")]
        DISPKEY = 0xB3,
        [Description("ECP1 SCN")]
        ECP1SCN = 0x97,
        [Description("EMER")]
        EMER = 0x8C,
        [Description("ENC1")]
        ENC1 = 0x1A,
        [Description("ENC2")]
        ENC2 = 0x1C,
        [Description("EXT PTT")]
        EXTPTT = 0x8B,
        [Description("ALARM 2")]
        ALARM2 = 0x9D,
        [Description("EXT SPKR")]
        EXTSPKR = 0xAB,
        [Description("FCC MENU")]
        FCCMENU = 0x11,
        [Description("FEATURES")]
        FEATURES = 0x14,
        [Description("FREQEDIT")]
        FREQEDIT = 0xE6,
        [Description("GRP")]
        GRP = 0x99,
        /// <summary>
        /// CH721KnobKeys.GRPUP uses this same 0xD8, as its SYSUP and ZONEUP use 0xD6 and 0x42, so
        /// casting one of them through int between the two enums lands on the matching member here.
        /// </summary>
        [Description("GRP UP")]
        GRPUP = 0xD8,
        /// <summary>
        /// Each up/down pair sits on adjacent codes, with down one above up: GRPUP 0xD8 and GRPDWN
        /// 0xD9, SYSUP 0xD6 and SYSDWN 0xD7, ZONEUP 0x42 and ZONEDWN 0x43.
        /// </summary>
        [Description("GRP DWN")]
        GRPDWN = 0xD9,
        [Description("HOME")]
        HOME = 0x8F,
        [Description("HOOK SW")]
        HOOKSW = 0xAC,
        [Description("I HOOKSW")]
        IHOOKSW = 0xAD,
        [Description("INDV")]
        INDV = 0x95,
        [Description("LAST SG")]
        LASTSG = 0x1E,
        /// <summary>
        /// MAC1 through MAC10 are consecutive, so MACn is 0xDB + n; MAC10 is 0xE5 (229). MACRST
        /// sits apart at 0x1F.
        /// </summary>
        [Description("MAC 1")]
        MAC1 = 0xDC,
        [Description("MAC 2")]
        MAC2 = 0xDD,
        [Description("MAC 3")]
        MAC3 = 0xDE,
        [Description("MAC 4")]
        MAC4 = 0xDF,
        [Description("MAC 5")]
        MAC5 = 0xE0,
        [Description("MAC 6")]
        MAC6 = 0xE1,
        [Description("MAC 7")]
        MAC7 = 0xE2,
        [Description("MAC 8")]
        MAC8 = 0xE3,
        [Description("MAC 9")]
        MAC9 = 0xE4,
        [Description("MAC 10")]
        MAC10 = 0xE5,
        [Description("MAC RST")]
        MACRST = 0x1F,
        [Description("MENU")]
        MENU = 0x93,
        [Description("MSG")]
        MSG = 0xA2,
        [Description("MUTE")]
        MUTE = 0xD1,
        [Description("NO DATA")]
        NODATA = 0xBB,
        [Description("OPT1")]
        OPT1 = 0xB6,
        [Description("OPT2")]
        OPT2 = 0xB7,
        [Description("PUB ADDR")]
        PUBADDR = 0xAF,
        [Description("PAGE")]
        PAGE = 0xED,
        [Description("PHONE")]
        PHONE = 0x96,
        [Description("PROFILE")]
        PROFILE = 0x19,
        [Description("PROGRAM")]
        PROGRAM = 0x9F,
        [Description("PTT")]
        PTT = 0x8A,
        [Description("PRIVATE")]
        PRIVATE = 0xB2,
        [Description("RADIO")]
        RADIO = 0xCE,
        [Description("RPTR EN")]
        RPTREN = 0x15,
        [Description("REPTR")]
        REPTR = 0x17,
        [Description("REVISION")]
        REVISION = 0xA8,
        [Description("SCAN")]
        SCAN = 0x92,
        [Description("SCAN ADD")]
        SCANADD = 0x9B,
        [Description("SCAN A/D")]
        SCANAD = 0xB8,
        [Description("SCAN DEL")]
        SCANDEL = 0x9C,
        /// <summary>
        /// S/G keys follow S/G n = 0x60 + n: S/G 1 is 0x61, and S/G 6 to S/G 16 further down carry
        /// the run on to 0x70 with no gap between the two blocks.
        /// </summary>
        [Description("S/G 1")]
        SG1 = 0x61,
        [Description("S/G 2")]
        SG2 = 0x62,
        [Description("S/G 3")]
        SG3 = 0x63,
        [Description("S/G 4")]
        SG4 = 0x64,
        [Description("S/G 5")]
        SG5 = 0x65,
        /// <summary>
        /// SL1 to SL8 take 0xC4 to 0xCB; SLRESET (0xCC) and SLHORN (0xCD) use the next two codes,
        /// though they are declared in reverse order.
        /// </summary>
        [Description("SL 1")]
        SL1 = 0xC4,
        [Description("SL 2")]
        SL2 = 0xC5,
        [Description("SL 3")]
        SL3 = 0xC6,
        [Description("SL 4")]
        SL4 = 0xC7,
        [Description("SL 5")]
        SL5 = 0xC8,
        [Description("SL 6")]
        SL6 = 0xC9,
        [Description("SL 7")]
        SL7 = 0xCA,
        [Description("SL 8")]
        SL8 = 0xCB,
        [Description("SL HORN")]
        SLHORN = 0xCD,
        [Description("SL RESET")]
        SLRESET = 0xCC,
        [Description("SQUELCH")]
        SQUELCH = 0xC1,
        /// <summary>
        /// STATUSn equals 0x71 + n, so STATUS9 is 0x7A and CHENTRY at 0x7B is the next code; STATUS
        /// without a digit uses the separate 0xA1.
        /// </summary>
        [Description("STATUS 0")]
        STATUS0 = 0x71,
        [Description("STATUS 1")]
        STATUS1 = 0x72,
        [Description("STATUS 2")]
        STATUS2 = 0x73,
        [Description("STATUS 3")]
        STATUS3 = 0x74,
        [Description("STATUS 4")]
        STATUS4 = 0x75,
        [Description("STATUS 5")]
        STATUS5 = 0x76,
        [Description("STATUS 6")]
        STATUS6 = 0x77,
        [Description("STATUS 7")]
        STATUS7 = 0x78,
        [Description("STATUS 8")]
        STATUS8 = 0x79,
        [Description("STATUS 9")]
        STATUS9 = 0x7A,
        [Description("STATUS")]
        STATUS = 0xA1,
        [Description("SYS")]
        SYS = 0x98,
        [Description("SYS DWN")]
        SYSDWN = 0xD7,
        [Description("SYS UP")]
        SYSUP = 0xD6,
        [Description("SYS SCAN")]
        SYSSCAN = 0x16,
        [Description("T99 EN")]
        T99EN = 0x1D,
        [Description("TALKARND")]
        TALKARND = 0xBC,
        [Description("TX POWER")]
        TXPOWER = 0xA9,
        [Description("WAIL")]
        WAIL = 0xC2,
        [Description("YELP")]
        YELP = 0xC3,
        /// <summary>
        /// 0x40 is 64 decimal, the key number the STEALTH comment gives for the mode software
        /// button.
        /// </summary>
        [Description("MODE")]
        MODE = 0x40,
        [Description("S/G 6")]
        SG6 = 0x66,
        [Description("S/G 7")]
        SG7 = 0x67,
        [Description("S/G 8")]
        SG8 = 0x68,
        [Description("S/G 9")]
        SG9 = 0x69,
        [Description("S/G 10")]
        SG10 = 0x6A,
        [Description("S/G 11")]
        SG11 = 0x6B,
        [Description("S/G 12")]
        SG12 = 0x6C,
        [Description("S/G 13")]
        SG13 = 0x6D,
        [Description("S/G 14")]
        SG14 = 0x6E,
        [Description("S/G 15")]
        SG15 = 0x6F,
        [Description("S/G 16")]
        SG16 = 0x70,
        /// <summary>
        /// 0xFE (254) is the highest hex code in this enum, so the appended members from 255 on
        /// cannot collide with any of them.
        /// </summary>
        [Description("DEL MAIL")]
        DELMAIL = 0xFE,
        [Description("RD MAIL")]
        RDMAIL = 0xFB,
        [Description("SND MAIL")]
        SNDMAIL = 0xFA,
        [Description("TIME")]
        TIME = 0xFD,
        [Description("RWSS")]
        RWSS = 0x3A,
        [Description("P25 VR")]
        P25VR = 0x13,
        [Description("PRESET 1")]
        PRESET1 = 0x2B,
        [Description("PRESET 2")]
        PRESET2 = 0x2C,
        [Description("PRESET 3")]
        PRESET3 = 0x2D,
        [Description("PLAYBACK")]
        PLAYBACK = 0x29,
        [Description("STEALTH")]
        STEALTH = 0x3C, //key 64 is used for mode software button, submode hardware button
        [Description("ZONE")]
        ZONE = 0x41,
        [Description("ZONE UP")]
        ZONEUP = 0x42,
        [Description("ZONE DWN")]
        ZONEDWN = 0x43,
        [Description("ZONE DSP")]
        ZONEDSP = 0x44,
        [Description("ZONE 1")]
        ZONE1 = 0x45,
        [Description("ZONE 2")]
        ZONE2 = 0x46,
        [Description("ZONE 3")]
        ZONE3 = 0x47,
        [Description("CH ENTRY")]
        CHENTRY = 0x7B,
        [Description("CALL ID")]
        CALLID = 0xF1,
        [Description("CUSTSCAN")]
        CUSTSCAN = 0x49,
        [Description("SITE ALIAS")]
        SITEALS = 0x3F, //key 63 is used for zone# software button      
        /// <summary>
        /// ZGn equals 0x51 + n, so Z/G 1 is 0x52 and Z/G 10 is 0x5B.
        /// </summary>
        [Description("Z/G 1")]
        ZG1 = 0x52,
        [Description("Z/G 2")]
        ZG2 = 0x53,
        [Description("Z/G 3")]
        ZG3 = 0x54,
        [Description("Z/G 4")]
        ZG4 = 0x55,
        [Description("Z/G 5")]
        ZG5 = 0x56,
        [Description("Z/G 6")]
        ZG6 = 0x57,
        [Description("Z/G 7")]
        ZG7 = 0x58,
        [Description("Z/G 8")]
        ZG8 = 0x59,
        [Description("Z/G 9")]
        ZG9 = 0x5A,
        [Description("Z/G 10")]
        ZG10 = 0x5B,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("GRP UP")] GrpUp = GRPUP,
        /// <summary>
        /// Each alias is written as its target's name, so it stays equal to that target even if the
        /// target's code changes. It also repeats the target's label, so a Description lookup gives
        /// the same text whichever of the two names is returned for the value.
        /// </summary>
        [Description("MENU")] KEY_MENU = MENU,
        [Description("PTT")] KEY_PTT = PTT,
        [Description("SCAN")] KEY_SCAN = SCAN,
        [Description("SCAN ADD")] KEY_SCAN_ADD = SCANADD,
        [Description("MENU")] Menu = MENU,
        [Description("MON CLR")] MonClr = MONCLR,
        [Description("SCAN")] Scan = SCAN,
        [Description("SCAN ADD")] SCAN_ADD = SCANADD,
        [Description("SCAN DEL")] SCAN_DEL = SCANDEL,
        [Description("SCAN ADD")] ScanAdd = SCANADD,
        [Description("SCAN DEL")] ScanDel = SCANDEL,
        [Description("SYS DWN")] SysDwn = SYSDWN,
        [Description("SYS UP")] SysUp = SYSUP,
        /// <summary>
        /// From here each member gets its own decimal value, 255 to 302 in steps of one, so none
        /// shares a value with another member or with any code above.
        /// </summary>
        [Description("Blank")] Blank = 255,
        /// <summary>
        /// Emergency (256) is a separate key from EMER (0x8C, 140), KEY_EMERGENCY (275) and
        /// Key_Emergency (276), though their labels read alike.
        /// </summary>
        [Description("Emergency")] Emergency = 256,
        [Description("GROUPDOWN")] GROUPDOWN = 257,
        [Description("GROUPUP")] GROUPUP = 258,
        [Description("Grp Dn")] GrpDn = 259,
        [Description("HASH")] HASH = 260,
        /// <summary>
        /// KEY_0 (261) and Key_0 (262) differ only by letter case, as do the other KEY_/Key_ pairs
        /// and STAR/Star, so matching these names without regard to case cannot choose between
        /// them.
        /// </summary>
        [Description("KEY 0")] KEY_0 = 261,
        [Description("Key 0")] Key_0 = 262,
        [Description("KEY 1")] KEY_1 = 263,
        [Description("Key 1")] Key_1 = 264,
        [Description("KEY 2")] KEY_2 = 265,
        [Description("Key 2")] Key_2 = 266,
        [Description("Key 3")] Key_3 = 267,
        [Description("Key 4")] Key_4 = 268,
        [Description("Key 6")] Key_6 = 269,
        [Description("Key 7")] Key_7 = 270,
        [Description("Key 8")] Key_8 = 271,
        [Description("Key 9")] Key_9 = 272,
        [Description("KEY CLEAR")] KEY_CLEAR = 273,
        [Description("Key CLR")] Key_CLR = 274,
        [Description("KEY EMERGENCY")] KEY_EMERGENCY = 275,
        [Description("Key Emergency")] Key_Emergency = 276,
        [Description("KEY HASH")] KEY_HASH = 277,
        [Description("KEY OPTION")] KEY_OPTION = 278,
        [Description("KEY SCAN DELETE")] KEY_SCAN_DELETE = 279,
        [Description("KEY SQUELCH INDICATOR")] KEY_SQUELCH_INDICATOR = 280,
        [Description("KEY STAR")] KEY_STAR = 281,
        [Description("KEY SYSTEM DOWN")] KEY_SYSTEM_DOWN = 282,
        [Description("KEY SYSTEM UP")] KEY_SYSTEM_UP = 283,
        [Description("KEY VOLUME")] KEY_VOLUME = 284,
        [Description("MAX")] MAX = 285,
        [Description("MON")] MON = 286,
        [Description("No Key")] NoKey = 287,
        [Description("Opt")] Opt = 288,
        [Description("Pound")] Pound = 289,
        /// <summary>
        /// R_Dot (290) and RDot (294) share the label R Dot, as do the other R_ and R pairs, so a
        /// label cannot be turned back into one member here.
        /// </summary>
        [Description("R Dot")] R_Dot = 290,
        [Description("R Dot Dot")] R_DotDot = 291,
        [Description("R Minus")] R_Minus = 292,
        [Description("R Plus")] R_Plus = 293,
        [Description("R Dot")] RDot = 294,
        [Description("R Dot Dot")] RDotDot = 295,
        [Description("R Minus")] RMinus = 296,
        [Description("R Plus")] RPlus = 297,
        [Description("SQ")] SQ = 298,
        [Description("STAR")] STAR = 299,
        [Description("Star")] Star = 300,
        [Description("Sys Dn")] SysDn = 301,
        /// <summary>
        /// Unused at 302 is the largest value, so any range check over this enum has to reach 302,
        /// not 0xFE.
        /// </summary>
        [Description("Unused")] Unused = 302,
    }
}
