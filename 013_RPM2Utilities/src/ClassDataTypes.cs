/*
 * Holds only enumerations and no logic. Key-related enums pair a numeric code with short label
 * text in a System.ComponentModel.DescriptionAttribute; the rest are plain codes for load kinds,
 * dialog answers, breadcrumb updates, screen overrides, personality states, SSID priority, LTE PEM
 * requests and results, and MCPTT providers. Many enums end with a block of names that either
 * alias an existing member or take new numbers counting up from one past the highest value above
 * them, so a single value can carry two names. Members of different enums often share a name but
 * not a value, so convert between enums by name, never by casting through int.
 */
namespace RPM2_Utilities
{
    /// <summary>
    /// Maps each numeric code to its label text. Members are listed alphabetically by label, not by
    /// value. Enum.GetValues returns values sorted by magnitude, so any list built from it starts
    /// with DRPKC_NULL_STR (0), then DRPKC_PVRENABLE_STR (0x15), and ends with PF1 (261), not with
    /// "#". No two members here share a value, so ToString on a KeyStroke always returns the one
    /// declared name.
    /// </summary>
    public enum KeyStroke
    {
        /// <summary>
        /// Zero is default(KeyStroke), so a field that is never assigned, or any other zeroed
        /// storage, reads as this member.
        /// </summary>
        [System.ComponentModel.Description("")]
        DRPKC_NULL_STR = 0,
        [System.ComponentModel.Description("#")]
        DRPKC_POUND_STR = 0x23,
        [System.ComponentModel.Description("*")]
        DRPKC_ASTERIK_STR = 0x2A,
        [System.ComponentModel.Description("0")]
        DRPKC_0_STR = 0x30,
        [System.ComponentModel.Description("1")]
        DRPKC_1_STR = 0x31,
        [System.ComponentModel.Description("2")]
        DRPKC_2_STR = 0x32,
        /// <summary>
        /// This member sits between the digit keys only because the list follows label text. Its
        /// value, 0x9A, is far from the digit range 0x30–0x39.
        /// </summary>
        [System.ComponentModel.Description("2ND BANK")]
        DRPKC_SYSGRP_STR = 0x9A,
        [System.ComponentModel.Description("3")]
        DRPKC_3_STR = 0x33,
        [System.ComponentModel.Description("4")]
        DRPKC_4_STR = 0x34,
        [System.ComponentModel.Description("5")]
        DRPKC_5_STR = 0x35,
        [System.ComponentModel.Description("6")]
        DRPKC_6_STR = 0x36,
        [System.ComponentModel.Description("7")]
        DRPKC_7_STR = 0x37,
        [System.ComponentModel.Description("8")]
        DRPKC_8_STR = 0x38,
        [System.ComponentModel.Description("9")]
        DRPKC_9_STR = 0x39,
        [System.ComponentModel.Description("ALARM")]
        DRPKC_EXTALARM_STR = 0xAA,
        [System.ComponentModel.Description("ALARM 2")]
        DRPKC_EXTALARM2_STR = 0x9D,
        [System.ComponentModel.Description("ALT PTT")]
        DRPKC_ALTPTT_STR = 0xE9,
        [System.ComponentModel.Description("AUX 1")]
        DRPKC_AUX1_STR = 0xBF,
        [System.ComponentModel.Description("AUX 2")]
        DRPKC_AUX2_STR = 0xC0,
        [System.ComponentModel.Description("BACKLGHT")]
        DRPKC_BCKLGHT_STR = 0xA5,
        [System.ComponentModel.Description("CLEAR")]
        DRPKC_CLEAR_STR = 0x94,
        [System.ComponentModel.Description("DISP KEY")]
        DRPKC_DISPKEYS_STR = 0xB3,
        [System.ComponentModel.Description("DISPLAY")]
        DRPKC_DISPLAY_STR = 0xA0,
        [System.ComponentModel.Description("ECP1 SCN")]
        DRPKC_ECP1SCAN_STR = 0x97,
        [System.ComponentModel.Description("EMER")]
        DRPKC_EMER_STR = 0x8C,
        [System.ComponentModel.Description("ENC1")]
        DRPKC_ENCODE1_STR = 0x1A,
        [System.ComponentModel.Description("ENC2")]
        DRPKC_ENCODE2_STR = 0x1C,
        [System.ComponentModel.Description("EXT SPKR")]
        DRPKC_EXTSPKR_STR = 0xAB,
        [System.ComponentModel.Description("GRP")]
        DRPKC_GRPN_STR = 0x99,
        [System.ComponentModel.Description("GRP DWN")]
        DRPKC_GRPDWN_STR = 0xD9,
        [System.ComponentModel.Description("GRP UP")]
        DRPKC_GRPUP_STR = 0xD8,
        [System.ComponentModel.Description("HOOK SW")]
        DRPKC_HOOKSW_STR = 0xAC,
        [System.ComponentModel.Description("I HOOKSW")]
        DRPKC_IHOOKSW_STR = 0xAD,
        [System.ComponentModel.Description("INDV")]
        DRPKC_INDV_STR = 0x95,
        /// <summary>
        /// The macro labels here contain two spaces, while PortableSystemKeys labels the same
        /// values 0xDC–0xE5 with one space ("MAC 1"). Matching these keys across the two enums by
        /// label text therefore fails; match them by numeric value. Macro n has the value 0xDB + n,
        /// so MAC 10 is 0xE5.
        /// </summary>
        [System.ComponentModel.Description("MAC  1")]
        DRPKC_MACRO1_STR = 0xDC,
        [System.ComponentModel.Description("MAC  2")]
        DRPKC_MACRO2_STR = 0xDD,
        [System.ComponentModel.Description("MAC  3")]
        DRPKC_MACRO3_STR = 0xDE,
        [System.ComponentModel.Description("MAC  4")]
        DRPKC_MACRO4_STR = 0xDF,
        [System.ComponentModel.Description("MAC  5")]
        DRPKC_MACRO5_STR = 0xE0,
        [System.ComponentModel.Description("MAC  6")]
        DRPKC_MACRO6_STR = 0xE1,
        [System.ComponentModel.Description("MAC  7")]
        DRPKC_MACRO7_STR = 0xE2,
        [System.ComponentModel.Description("MAC  8")]
        DRPKC_MACRO8_STR = 0xE3,
        [System.ComponentModel.Description("MAC  9")]
        DRPKC_MACRO9_STR = 0xE4,
        [System.ComponentModel.Description("MAC  10")]
        DRPKC_MACRO10_STR = 0xE5,
        /// <summary>
        /// Holds 0xFF, the highest code that carries a label, with the label text exactly as
        /// written. GetValues places it after every other described member but before the
        /// undecorated members numbered 256 and up.
        /// </summary>
        [System.ComponentModel.Description("MAC DY")]
        DRPKC_ERROR_STR = 0xFF,
        [System.ComponentModel.Description("MAC RST")]
        DRPKC_MACRO_RESET_STR = 0x1F,
        [System.ComponentModel.Description("MENU")]
        DRPKC_MENU_STR = 0x93,
        [System.ComponentModel.Description("MODE")]
        DRPKC_MODE_MENU_STR = 0x40,
        [System.ComponentModel.Description("MON CLR")]
        DRPKC_MONCLR_STR = 0x90,
        [System.ComponentModel.Description("MSG")]
        DRPKC_MSG_STR = 0xA2,
        [System.ComponentModel.Description("MUTE")]
        DRPKC_MUTE_STR = 0xD1,
        [System.ComponentModel.Description("NO DATA")]
        DRPKC_NODATA_STR = 0xBB,
        [System.ComponentModel.Description("OPT1")]
        DRPKC_OPT1_STR = 0xB6,
        [System.ComponentModel.Description("OPT2")]
        DRPKC_OPT2_STR = 0xB7,
        [System.ComponentModel.Description("PAGE")]
        DRPKC_PAGE_STR = 0xED,
        [System.ComponentModel.Description("PAUSE")]
        DRPKC_PAUSE_STR = 0x5F,
        [System.ComponentModel.Description("PHONE")]
        DRPKC_PHONE_STR = 0x96,
        [System.ComponentModel.Description("PRIMARY")]
        DRPKC_PRIMARY_STR = 0xB4,
        [System.ComponentModel.Description("PRIVATE")]
        DRPKC_PRIVATE_STR = 0xB2,
        [System.ComponentModel.Description("PROFILE")]
        DRPKC_PROFILE_STR = 0x19,
        [System.ComponentModel.Description("PTT")]
        DRPKC_PTT_STR = 0x8A,
        [System.ComponentModel.Description("PUB ADDR")]
        DRPKC_PA_STR = 0xAF,
        [System.ComponentModel.Description("RADIO")]
        DRPKC_RADIO_STR = 0xCE,
        [System.ComponentModel.Description("RADIO 1")]
        DRPKC_RADIO1_STR = 0xCF,
        [System.ComponentModel.Description("RADIO 2")]
        DRPKC_RADIO2_STR = 0xD0,
        [System.ComponentModel.Description("REPTR")]
        DRPKC_PVRACTIVE_STR = 0x17,
        [System.ComponentModel.Description("RPTR EN")]
        DRPKC_PVRENABLE_STR = 0x15,
        [System.ComponentModel.Description("RWSS")]
        DRPKC_OTARHELLO_STR = 0x3A,
        /// <summary>
        /// The S/G keys fill 0x61–0x70 without gaps, so S/G n has the value 0x60 + n. For example,
        /// S/G 11 is 0x6B. Their labels use two spaces, the same as the macro labels.
        /// </summary>
        [System.ComponentModel.Description("S/G  1")]
        DRPKC_SG1_STR = 0x61,
        [System.ComponentModel.Description("S/G  2")]
        DRPKC_SG2_STR = 0x62,
        [System.ComponentModel.Description("S/G  3")]
        DRPKC_SG3_STR = 0x63,
        [System.ComponentModel.Description("S/G  4")]
        DRPKC_SG4_STR = 0x64,
        [System.ComponentModel.Description("S/G  5")]
        DRPKC_SG5_STR = 0x65,
        [System.ComponentModel.Description("S/G  6")]
        DRPKC_SG6_STR = 0x66,
        [System.ComponentModel.Description("S/G  7")]
        DRPKC_SG7_STR = 0x67,
        [System.ComponentModel.Description("S/G  8")]
        DRPKC_SG8_STR = 0x68,
        [System.ComponentModel.Description("S/G  9")]
        DRPKC_SG9_STR = 0x69,
        [System.ComponentModel.Description("S/G  10")]
        DRPKC_SG10_STR = 0x6A,
        [System.ComponentModel.Description("S/G  11")]
        DRPKC_SG11_STR = 0x6b,
        [System.ComponentModel.Description("S/G  12")]
        DRPKC_SG12_STR = 0x6c,
        [System.ComponentModel.Description("S/G  13")]
        DRPKC_SG13_STR = 0x6d,
        [System.ComponentModel.Description("S/G  14")]
        DRPKC_SG14_STR = 0x6E,
        [System.ComponentModel.Description("S/G  15")]
        DRPKC_SG15_STR = 0x6f,
        [System.ComponentModel.Description("S/G  16")]
        DRPKC_SG16_STR = 0x70,
        [System.ComponentModel.Description("SCAN")]
        DRPKC_SCAN_STR = 0x92,
        [System.ComponentModel.Description("SCAN A/D")]
        DRPKC_SCANA_D_STR = 0xB8,
        [System.ComponentModel.Description("SCAN ADD")]
        DRPKC_SCNADD_STR = 0x9B,
        [System.ComponentModel.Description("SCAN DEL")]
        DRPKC_SCNDEL_STR = 0x9C,
        [System.ComponentModel.Description("SEL")]
        DRPKC_SEL_STR = 0x91,
        /// <summary>
        /// The SL keys run from 0xC4 for SL 1 to 0xCB for SL 8. SL RESET (0xCC) has a lower value
        /// than SL HORN (0xCD), even though the alphabetical listing puts HORN first.
        /// </summary>
        [System.ComponentModel.Description("SL 1")]
        DRPKC_SL1_STR = 0xc4,
        [System.ComponentModel.Description("SL 2")]
        DRPKC_SL2_STR = 0xc5,
        [System.ComponentModel.Description("SL 3")]
        DRPKC_SL3_STR = 0xc6,
        [System.ComponentModel.Description("SL 4")]
        DRPKC_SL4_STR = 0xc7,
        [System.ComponentModel.Description("SL 5")]
        DRPKC_SL5_STR = 0xc8,
        [System.ComponentModel.Description("SL 6")]
        DRPKC_SL6_STR = 0xc9,
        [System.ComponentModel.Description("SL 7")]
        DRPKC_SL7_STR = 0xca,
        [System.ComponentModel.Description("SL 8")]
        DRPKC_SL8_STR = 0xcb,
        [System.ComponentModel.Description("SL HORN")]
        DRPKC_SLHORN_STR = 0xcd,
        [System.ComponentModel.Description("SL RESET")]
        DRPKC_SLRESET_STR = 0xcc,
        [System.ComponentModel.Description("SQUELCH")]
        DRPKC_SQLCH_STR = 0xc1,
        [System.ComponentModel.Description("STATUS")]
        DRPKC_STAT_STR = 0xA1,
        /// <summary>
        /// STATUS n has the value 0x71 + n, so STATUS 0 is 0x71 and STATUS 9 is 0x7A. The plain
        /// STATUS key is a separate code, 0xA1.
        /// </summary>
        [System.ComponentModel.Description("STATUS 0")]
        DRPKC_ST0_STR = 0x71,
        [System.ComponentModel.Description("STATUS 1")]
        DRPKC_ST1_STR = 0x72,
        [System.ComponentModel.Description("STATUS 2")]
        DRPKC_ST2_STR = 0x73,
        [System.ComponentModel.Description("STATUS 3")]
        DRPKC_ST3_STR = 0x74,
        [System.ComponentModel.Description("STATUS 4")]
        DRPKC_ST4_STR = 0x75,
        [System.ComponentModel.Description("STATUS 5")]
        DRPKC_ST5_STR = 0x76,
        [System.ComponentModel.Description("STATUS 6")]
        DRPKC_ST6_STR = 0x77,
        [System.ComponentModel.Description("STATUS 7")]
        DRPKC_ST7_STR = 0x78,
        [System.ComponentModel.Description("STATUS 8")]
        DRPKC_ST8_STR = 0x79,
        [System.ComponentModel.Description("STATUS 9")]
        DRPKC_ST9_STR = 0x7A,
        [System.ComponentModel.Description("STEP DWN")]
        DRPKC_STEPDWN_STR = 0xd5,
        [System.ComponentModel.Description("STEP UP")]
        DRPKC_STEPUP_STR = 0xD4,
        [System.ComponentModel.Description("SYS")]
        DRPKC_SYSN_STR = 0x98,
        [System.ComponentModel.Description("SYS SCAN")]
        DRPKC_SYSSCANEN_STR = 0x16,
        [System.ComponentModel.Description("T99 EN")]
        DRPKC_T99EN_STR = 0x1D,
        [System.ComponentModel.Description("TALKARND")]
        DRPKC_TALK_STR = 0xBC,
        [System.ComponentModel.Description("TX POWER")]
        DRPKC_TXPWR_STR = 0xA9,
        [System.ComponentModel.Description("WAIL")]
        DRPKC_WAIL_STR = 0xC2,
        [System.ComponentModel.Description("YELP")]
        DRPKC_YELP_STR = 0xC3,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        Blank = 256,
        /// <summary>
        /// The undecorated names run from 256 to 261, starting one past the highest labelled code
        /// 0xFF. None of them aliases a member above. NULL is 259, not 0, so it never equals
        /// DRPKC_NULL_STR. None of these values fits in a single byte, and none carries a
        /// Description.
        /// </summary>
        DCMUTE = 257,
        NONE = 258,
        NULL = 259,
        ON = 260,
        PF1 = 261,
    }

    /// <summary>
    /// A smaller label table whose members share both name and value with the matching KeyStroke
    /// members, for example DRPKC_PAGE_STR = 0xED in both. HOME (0x8F), MURPS (0x18) and REV (0xA8)
    /// have values that KeyStroke does not declare. Casting one of them to KeyStroke gives a value
    /// for which Enum.IsDefined returns false and ToString returns digits instead of a name.
    /// </summary>
    public enum MobileRadio
    {
        /// <summary>
        /// The zero member here is labelled with a single space, while the KeyStroke zero member
        /// has a different label. Comparing the zero members of the two enums by label text does
        /// not match.
        /// </summary>
        [System.ComponentModel.Description(" ")]
        DRPKC_NULL_STR = 0,

        [System.ComponentModel.Description("ALARM")]
        DRPKC_EXTALARM_STR = 0xAA,

        [System.ComponentModel.Description("DISP KEY")]
        DRPKC_DISPKEYS_STR = 0xB3,

        [System.ComponentModel.Description("ECP1 SCN")]
        DRPKC_ECP1SCAN_STR = 0x97,

        [System.ComponentModel.Description("EXT SPKR")]
        DRPKC_EXTSPKR_STR = 0xAB,

        [System.ComponentModel.Description("HOME")]
        DRPKC_HOME_STR = 0x8F,

        [System.ComponentModel.Description("INDV")]
        DRPKC_INDV_STR = 0x95,

        [System.ComponentModel.Description("MURPS")]
        DRPKC_MURPS_STR = 0x18,

        [System.ComponentModel.Description("NO DATA")]
        DRPKC_NODATA_STR = 0xBB,

        [System.ComponentModel.Description("OPT1")]
        DRPKC_OPT1_STR = 0xB6,

        [System.ComponentModel.Description("PAGE")]
        DRPKC_PAGE_STR = 0xED,

        [System.ComponentModel.Description("PHONE")]
        DRPKC_PHONE_STR = 0x96,

        [System.ComponentModel.Description("PRIVATE")]
        DRPKC_PRIVATE_STR = 0xB2,

        [System.ComponentModel.Description("PROFILE")]
        DRPKC_PROFILE_STR = 0x19,

        [System.ComponentModel.Description("PUB ADDR")]
        DRPKC_PA_STR = 0xAF,

        [System.ComponentModel.Description("REVISION")]
        DRPKC_REV_STR = 0xA8,

        [System.ComponentModel.Description("RWSS")]
        DRPKC_OTARHELLO_STR = 0x3A,

        [System.ComponentModel.Description("S/G  1")]
        DRPKC_SG1_STR = 0x61,

        [System.ComponentModel.Description("S/G  2")]
        DRPKC_SG2_STR = 0x62,

        [System.ComponentModel.Description("S/G  3")]
        DRPKC_SG3_STR = 0x63,

        [System.ComponentModel.Description("S/G  4")]
        DRPKC_SG4_STR = 0x64,

        [System.ComponentModel.Description("S/G  5")]
        DRPKC_SG5_STR = 0x65,

        [System.ComponentModel.Description("S/G  6")]
        DRPKC_SG6_STR = 0x66,

        [System.ComponentModel.Description("S/G  7")]
        DRPKC_SG7_STR = 0x67,

        [System.ComponentModel.Description("S/G  8")]
        DRPKC_SG8_STR = 0x68,

        [System.ComponentModel.Description("S/G  9")]
        DRPKC_SG9_STR = 0x69,

        [System.ComponentModel.Description("S/G  10")]
        DRPKC_SG10_STR = 0x6A,

        [System.ComponentModel.Description("S/G  11")]
        DRPKC_SG11_STR = 0x6b,

        [System.ComponentModel.Description("S/G  12")]
        DRPKC_SG12_STR = 0x6c,

        [System.ComponentModel.Description("S/G  13")]
        DRPKC_SG13_STR = 0x6d,

        [System.ComponentModel.Description("S/G  14")]
        DRPKC_SG14_STR = 0x6E,

        [System.ComponentModel.Description("S/G  15")]
        DRPKC_SG15_STR = 0x6f,

        [System.ComponentModel.Description("S/G  16")]
        DRPKC_SG16_STR = 0x70,

        [System.ComponentModel.Description("SYS SCAN")]
        DRPKC_SYSSCANEN_STR = 0x16,

        [System.ComponentModel.Description("T99 EN")]
        DRPKC_T99EN_STR = 0x1D,

        /// <summary>
        /// This is the last member and has no trailing comma, so add one before appending another
        /// member.
        /// </summary>
        [System.ComponentModel.Description("TALKARND")]
        DRPKC_TALK_STR = 0xBC
    };

    /// <summary>
    /// Only EMPTY (0) and BANKC (0x2F, 47) carry labels. The undecorated names continue from 48.
    /// NONE (49) and None (50) are distinct values, so a case-sensitive Enum.Parse returns
    /// different members for the two spellings, and they never compare equal.
    /// </summary>
    public enum PortableSystemSwitchCKeys
    {
        [System.ComponentModel.Description(" ")]
        EMPTY = 0,

        [System.ComponentModel.Description("BANK C")]
        BANKC = 0x2F,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        Blank = 48,
        NONE = 49,
        None = 50,
        Scan = 51,
    }

    /// <summary>
    /// Label set for portable radios. Labels use a single space, and for most keys the codes equal
    /// the KeyStroke codes with the same label, such as EMER 0x8C and PTT 0x8A. It also declares
    /// codes that KeyStroke lacks, such as SYSUP 0xD6 and the ZONE and Z/G ranges. Members are not
    /// declared in value order.
    /// </summary>
    public enum PortableSystemKeys
    {
        [System.ComponentModel.Description(" ")]
        EMPTY = 0,

        [System.ComponentModel.Description("ALT PTT")]
        ALTPTT = 0xE9,

        [System.ComponentModel.Description("BACKLGHT")]
        BACKLGHT = 0xA5,

        [System.ComponentModel.Description("CG SEL")]
        CGSEL = 0xEB,

        [System.ComponentModel.Description("CMD MUTE")]
        CMDMUTE = 0xE8,

        [System.ComponentModel.Description("CONTRAST")]
        CONTRAST = 0xA6,

        [System.ComponentModel.Description("DISPLAY")]
        DISPLAY = 0xA0,

        [System.ComponentModel.Description("DISP KEY")]
        DISPKEY = 0xB3,

        [System.ComponentModel.Description("ECP1 SCN")]
        ECP1SCN = 0x97,

        [System.ComponentModel.Description("EMER")]
        EMER = 0x8C,

        [System.ComponentModel.Description("ENC1")]
        ENC1 = 0x1A,

        [System.ComponentModel.Description("ENC2")]
        ENC2 = 0x1C,

        [System.ComponentModel.Description("FCC MENU")]
        FCCMENU = 0x11,

        [System.ComponentModel.Description("FREQEDIT")]
        FREQEDIT = 0xE6,

        [System.ComponentModel.Description("GPS")]
        GPS = 0xEA,

        [System.ComponentModel.Description("GRP")]
        GRP = 0x99,

        [System.ComponentModel.Description("GRP DWN")]
        GRPDWN = 0xD9,

        [System.ComponentModel.Description("GRP UP")]
        GRPUP = 0xD8,

        [System.ComponentModel.Description("HOME")]
        HOME = 0x8F,

        [System.ComponentModel.Description("HOOK SW")]
        HOOKSW = 0xAC,

        [System.ComponentModel.Description("I HOOKSW")]
        IHOOKSW = 0xAD,

        [System.ComponentModel.Description("INDV")]
        INDV = 0x95,

        /// <summary>
        /// MAC n has the value 0xDB + n, from MAC 1 at 0xDC to MAC 10 at 0xE5. These are the same
        /// codes KeyStroke uses, with one space in the label instead of two.
        /// </summary>
        [System.ComponentModel.Description("MAC 1")]
        MAC1 = 0xDC,

        [System.ComponentModel.Description("MAC 2")]
        MAC2 = 0xDD,

        [System.ComponentModel.Description("MAC 3")]
        MAC3 = 0xDE,

        [System.ComponentModel.Description("MAC 4")]
        MAC4 = 0xDF,

        [System.ComponentModel.Description("MAC 5")]
        MAC5 = 0xE0,

        [System.ComponentModel.Description("MAC 6")]
        MAC6 = 0xE1,

        [System.ComponentModel.Description("MAC 7")]
        MAC7 = 0xE2,

        [System.ComponentModel.Description("MAC 8")]
        MAC8 = 0xE3,

        [System.ComponentModel.Description("MAC 9")]
        MAC9 = 0xE4,

        [System.ComponentModel.Description("MAC 10")]
        MAC10 = 0xE5,

        [System.ComponentModel.Description("MENU")]
        MENU = 0x93,

        [System.ComponentModel.Description("MON CLR")]
        MONCLR = 0x90,

        [System.ComponentModel.Description("MSG")]
        MSG = 0xA2,

        [System.ComponentModel.Description("NO DATA")]
        NODATA = 0xBB,

        [System.ComponentModel.Description("OPT1")]
        OPT1 = 0xB6,

        [System.ComponentModel.Description("OPT2")]
        OPT2 = 0xB7,

        [System.ComponentModel.Description("PHONE")]
        PHONE = 0x96,

        [System.ComponentModel.Description("PRIVATE")]
        PRIVATE = 0xB2,

        [System.ComponentModel.Description("PTT")]
        PTT = 0x8A,

        [System.ComponentModel.Description("RAD CHK")]
        RADCHK = 0x20,

        [System.ComponentModel.Description("RAD DIS")]
        RADDIS = 0x21,

        [System.ComponentModel.Description("RAD EN")]
        RADEN = 0x22,

        [System.ComponentModel.Description("REVISION")]
        REVISION = 0xA8,

        [System.ComponentModel.Description("SCAN")]
        SCAN = 0x92,

        [System.ComponentModel.Description("SCAN ADD")]
        SCANADD = 0x9B,

        [System.ComponentModel.Description("SCAN DEL")]
        SCANDEL = 0x9C,

        [System.ComponentModel.Description("SCAN A/D")]
        SCANAD = 0xB8,

        [System.ComponentModel.Description("SQUELCH")]
        SQUELCH = 0xC1,

        [System.ComponentModel.Description("STATUS")]
        STATUS = 0xA1,

        [System.ComponentModel.Description("STATUS 0")]
        STATUS0 = 0x71,

        [System.ComponentModel.Description("STATUS 1")]
        STATUS1 = 0x72,

        [System.ComponentModel.Description("STATUS 2")]
        STATUS2 = 0x73,

        [System.ComponentModel.Description("STATUS 3")]
        STATUS3 = 0x74,

        [System.ComponentModel.Description("STATUS 4")]
        STATUS4 = 0x75,

        [System.ComponentModel.Description("STATUS 5")]
        STATUS5 = 0x76,

        [System.ComponentModel.Description("STATUS 6")]
        STATUS6 = 0x77,

        [System.ComponentModel.Description("STATUS 7")]
        STATUS7 = 0x78,

        [System.ComponentModel.Description("STATUS 8")]
        STATUS8 = 0x79,

        [System.ComponentModel.Description("STATUS 9")]
        STATUS9 = 0x7A,

        [System.ComponentModel.Description("SYS")]
        SYS = 0x98,

        [System.ComponentModel.Description("SYS DWN")]
        SYSDWN = 0xD7,

        [System.ComponentModel.Description("SYS UP")]
        SYSUP = 0xD6,

        [System.ComponentModel.Description("TALKARND")]
        TALKARND = 0xBC,

        [System.ComponentModel.Description("TX POWER")]
        TXPOWER = 0xA9,

        /// <summary>
        /// Only S/G 1 through 5 exist here, at 0x61–0x65, the same codes KeyStroke gives them.
        /// </summary>
        [System.ComponentModel.Description("S/G 1")]
        SG1 = 0x61,

        [System.ComponentModel.Description("S/G 2")]
        SG2 = 0x62,

        [System.ComponentModel.Description("S/G 3")]
        SG3 = 0x63,

        [System.ComponentModel.Description("S/G 4")]
        SG4 = 0x64,

        [System.ComponentModel.Description("S/G 5")]
        SG5 = 0x65,

        [System.ComponentModel.Description("PROFILE")]
        PROFILE = 0x19,

        [System.ComponentModel.Description("T99 EN")]
        T99EN = 0x1D,

        [System.ComponentModel.Description("SYS SCAN")]
        SYSSCAN = 0x16,

        [System.ComponentModel.Description("SND MAIL")]
        SNDMAIL = 0xFA,

        [System.ComponentModel.Description("RD MAIL")]
        RDMAIL = 0xFB,

        [System.ComponentModel.Description("TIME")]
        TIME = 0xFD,

        [System.ComponentModel.Description("DEL MAIL")]
        DELMAIL = 0xFE,

        [System.ComponentModel.Description("PAGE")]
        PAGE = 0xED,

        [System.ComponentModel.Description("RWSS")]
        RWSS = 0x3A,

        [System.ComponentModel.Description("PROGRAM")]
        PROGRAM = 0x9F,

        [System.ComponentModel.Description("MODE")]
        MODE = 0x40,

        [System.ComponentModel.Description("P25 VR")]
        P25VR = 0x13,

        [System.ComponentModel.Description("NOIS CAN")]
        NOISCAN = 0x25,

        [System.ComponentModel.Description("PLAYBACK")]
        PLAYBACK = 0x29,

        [System.ComponentModel.Description("STEALTH")]
        STEALTH = 0x3C,

        [System.ComponentModel.Description("CH ENTRY")]
        CHENTRY = 0x7B,

        [System.ComponentModel.Description("CUSTSCAN")]
        CUSTSCAN = 0x49,

        /// <summary>
        /// The zone keys fill 0x41–0x47. ZONE n has the value 0x44 + n, so ZONE 3 is 0x47.
        /// </summary>
        [System.ComponentModel.Description("ZONE")]
        ZONE = 0x41,

        [System.ComponentModel.Description("ZONE UP")]
        ZONEUP = 0x42,

        [System.ComponentModel.Description("ZONE DWN")]
        ZONEDWN = 0x43,

        [System.ComponentModel.Description("ZONE DSP")]
        ZONEDSP = 0x44,

        [System.ComponentModel.Description("ZONE 1")]
        ZONE1 = 0x45,

        [System.ComponentModel.Description("ZONE 2")]
        ZONE2 = 0x46,

        [System.ComponentModel.Description("ZONE 3")]
        ZONE3 = 0x47,

        [System.ComponentModel.Description("CALL ID")]
        CALLID = 0xF1,

        /// <summary>
        /// Z/G n has the value 0x51 + n, from Z/G 1 at 0x52 to Z/G 10 at 0x5B.
        /// </summary>
        [System.ComponentModel.Description("Z/G 1")]
        ZG1 = 0x52,

        [System.ComponentModel.Description("Z/G 2")]
        ZG2 = 0x53,

        [System.ComponentModel.Description("Z/G 3")]
        ZG3 = 0x54,

        [System.ComponentModel.Description("Z/G 4")]
        ZG4 = 0x55,

        [System.ComponentModel.Description("Z/G 5")]
        ZG5 = 0x56,

        [System.ComponentModel.Description("Z/G 6")]
        ZG6 = 0x57,

        [System.ComponentModel.Description("Z/G 7")]
        ZG7 = 0x58,

        [System.ComponentModel.Description("Z/G 8")]
        ZG8 = 0x59,

        [System.ComponentModel.Description("Z/G 9")]
        ZG9 = 0x5A,

        [System.ComponentModel.Description("Z/G 10")]
        ZG10 = 0x5B,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        Emer = EMER,
        /// <summary>
        /// Each mixed-case name from Emer to Zone shares its value with the upper-case member it
        /// names, so both names compare equal. Enum.ToString does not specify which name it returns
        /// for a shared value. These alias fields carry no Description, so reading the attribute
        /// from the field named Grp finds none; only the upper-case field has the label.
        /// </summary>
        Grp = GRP,
        Home = HOME,
        Indv = INDV,
        Menu = MENU,
        Msg = MSG,
        Phone = PHONE,
        Playback = PLAYBACK,
        Private = PRIVATE,
        Ptt = PTT,
        Scan = SCAN,
        ScanAdd = SCANADD,
        ScanDel = SCANDEL,
        Status = STATUS,
        Sys = SYS,
        Zone = ZONE,
        /// <summary>
        /// Blank is 255, one past the highest labelled code here (0xFE), and still fits in a byte.
        /// Chan_Down and every name after it use 256 or more, which does not fit.
        /// </summary>
        Blank = 255,
        Chan_Down = 256,
        Chan_Up = 257,
        Channel = 258,
        ClearMon = 259,
        Disp = 260,
        DwnSys = 261,
        Encrypt = 262,
        Info = 263,
        Lamp = 264,
        Main = 265,
        MISC = 266,
        Monitor = 267,
        NEXT = 268,
        Noise_Canceling = 269,
        NOISECAN = 270,
        /// <summary>
        /// None is 271. Zero is EMPTY, so default(PortableSystemKeys) is EMPTY, never None.
        /// </summary>
        None = 271,
        Opt1Opt = 272,
        PRIVARND = 273,
        Ps = 274,
        PTT2 = 275,
        PTT_ID_EMERG = 276,
        PTT_ID_Hiliting = 277,
        PTT_ID_RST = 278,
        Pvt_On_OFF = 279,
        Red = 280,
        Repeater_Talkaround = 281,
        Repeater_Talkaround_Id_Off = 282,
        Scan1 = 283,
        Scandefeat = 284,
        SETUP = 285,
        TALKAROUND = 286,
        TalkAround_S1 = 287,
        TalkAround_S2 = 288,
        U = 289,
        UpSys = 290,
        V = 291,
        Yellow = 292,
    };

    /// <summary>
    /// The labelled knob codes span 0x82–0x86 but are declared out of order. GetValues returns GRP
    /// (0x82), SYS, SYSGR, ZONEN, then the undecorated 135–137. Grp is an alias of GRP.
    /// </summary>
    public enum PortableSystemKnobKeys
    {
        [System.ComponentModel.Description("SYS")]
        SYS = 0x83,

        [System.ComponentModel.Description("GRP")]
        GRP = 0x82,

        [System.ComponentModel.Description("SYS GR")]
        SYSGR = 0x84,

        [System.ComponentModel.Description("ZONEN")]
        ZONEN = 0x86,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        Grp = GRP,
        /// <summary>
        /// ChannelKnob is 135 (0x87), one past ZONEN's 0x86. Sql_Up and Volume follow at 136 and
        /// 137, and none of the three carries a label.
        /// </summary>
        ChannelKnob = 135,
        Sql_Up = 136,
        Volume = 137,
    };

    /// <summary>
    /// The single member has the value 0, so default(LicenceType) and any zeroed field read as it.
    /// </summary>
    public enum LicenceType
    {
        PC_LOCKED = 0                                   // PC Locked object license type.
    };

    /// <summary>
    /// Numbering starts at 1 with no zero member. default(LoadCodeType) is therefore 0:
    /// Enum.IsDefined returns false for it and ToString returns "0".
    /// </summary>
    public enum LoadCodeType
    {
        RadioFirmware = 1,
        Encryption = 2,
        LTEPEMSoftware = 3,
        BurnApp = 4,
        BootApp = 5,
        ECP = 6,
        CH100Firmware = 7,
        CH25MainApp = 8,
        CH721MainApp = 9,
        XGEncryption = 10,
        MCU = 11,
        HHC731MainApp = 12,
        OTP = 13,
        LTECCMSoftware = 14,
        LTECCMApp = 15,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        BOOTAPP = BootApp,
        BURNAPP = BurnApp,
        Ch100Firmware = CH100Firmware,
        ENCRYPTION = Encryption,
        LteCCMApp = LTECCMApp,
        LteCCMSoftware = LTECCMSoftware,
        /// <summary>
        /// The new names from APP_DSP (16) to XLQuickFirmwareReload (46) each take their own value,
        /// even where the name resembles an earlier member. For example, LoadCodeBootApp is 23
        /// while BootApp is 5, so the two never compare equal.
        /// </summary>
        APP_DSP = 16,
        CCM_APP = 17,
        CH100 = 18,
        Ch25Firmware = 19,
        Ch721Firmware = 20,
        ECPXGP = 21,
        Hhc731Firmware = 22,
        LoadCodeBootApp = 23,
        LoadCodeBurnApp = 24,
        LoadCodeCH100Firmware = 25,
        LoadCodeCH25MainApp = 26,
        LoadCodeCH721MainApp = 27,
        LoadCodeHHC731MainApp = 28,
        LoadCodeLTEApp = 29,
        LoadCodeLTECCMApplication = 30,
        LoadCodeLTECCMSoftware = 31,
        LoadCodeMCU = 32,
        LoadCodeNone = 33,
        LoadCodeOTP = 34,
        LoadCodeRdEncryption = 35,
        LoadCodeRdFirmware = 36,
        LTE_PEM = 37,
        LTECCM = 38,
        LteSoftware = 39,
        PEMCCM = 40,
        RD_FIRMWARE = 41,
        RdSoftware = 42,
        SECURITY_CONTROLLER = 43,
        VFS = 44,
        XL_HHC_APP_DSP = 45,
        XLQuickFirmwareReload = 46,
    }

    /// <summary>
    /// Values are implicit 0–3 and None is explicitly 4. default(MessageBoxResultCustom) is
    /// therefore Yes, not None.
    /// </summary>
    public enum MessageBoxResultCustom
    {
        Yes,
        YesToAll,
        No,
        NoToAll,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        None = 4,
    };

    /// <summary>
    /// The labelled members take the implicit values 0–17, and the undecorated block continues from
    /// 18. A new labelled member appended after MCPTTSystemDetailView would also get 18 and become
    /// an alias of BROADCAST_TO_BREAD_CRUM_OF_LEVEL_THREE unless the explicit numbers move up.
    /// </summary>
    public enum LevelThreeBreadCrumUpdate
    {
        [System.ComponentModel.Description("Detailed BeOn")]
        BeOnSystemDetailView,
        [System.ComponentModel.Description("Detailed Conventional")]
        ConvSystemDetailView,
        [System.ComponentModel.Description("Detailed P25 Conventional")]
        P25ConvSystemDetailView,
        [System.ComponentModel.Description("Detailed P25 Trunked System")]
        P25TrunkSystemDetailView,
        [System.ComponentModel.Description("Deatailed Conventional Frequency")]
        ConvFrequencyDetailedPageViewModel,
        [System.ComponentModel.Description("Deatailed P25 Conventional Frequency")]
        P25ConvFrequencyDetailedPageViewModel,
        [System.ComponentModel.Description("Deatailed Trunked Frequency")]
        TrunkFrequencyDetailedPageViewModel,
        [System.ComponentModel.Description("Detailed P25 Group Set")]
        P25GroupSetDetailedPageView,
        [System.ComponentModel.Description("Detailed EDACS Group Set")]
        EDACSGroupSetDetailedPageView,
        [System.ComponentModel.Description("Detailed Phone Call Set")]
        PhoneCallDetailedPageView,
        [System.ComponentModel.Description("Detailed Individual Call Set")]
        IndividualCallSetDetailedPageView,
        [System.ComponentModel.Description("Detailed Default Channel IDEN Set")]
        DefaultChannelIDENDetailedPageViewModel,
        [System.ComponentModel.Description("Detailed Zone")]
        ZonesDetailedGridViewModel,
        [System.ComponentModel.Description("Detailed CustomScan")]
        CustomScanChannelDetailedGridViewModel,
        [System.ComponentModel.Description("Detailed Edacs Ip Group Set")]
        EdacsIpGroupSetDetailedPageView,
        [System.ComponentModel.Description("EDACS IP Detailed")]
        EDACSIPSystemDetailsView,
        [System.ComponentModel.Description("EDACS Detailed")]
        EDACSSystemDetailsView,
        [System.ComponentModel.Description("Detailed MCPTT")]
        MCPTTSystemDetailView,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        BROADCAST_TO_BREAD_CRUM_OF_LEVEL_THREE = 18,
        /// <summary>
        /// Like every name in this block, CONVFREQ has no Description. Its value, 19, continues the
        /// implicit count of the labelled members.
        /// </summary>
        CONVFREQ = 19,
        EdacsGroupSet = 20,
        IdenSet = 21,
        P25Grp = 22,
        RelagateSet = 23,
        RenameIPGS = 24,
        SetSelected = 25,
        TF_CHANGE = 26,
    }

    /// <summary>
    /// Shares most member names with LevelThreeBreadCrumUpdate, but the values diverge after
    /// EDACSGroupSetDetailedPageView (8) because EdacsIpGroupSetDetailedPageView is inserted at 9.
    /// For example, PhoneCallDetailedPageView is 10 here and 9 there, and MCPTTSystemDetailView is
    /// 20 here and 17 there. Casting between the two enums therefore selects a different view.
    /// </summary>
    public enum LevelFourBreadCrumUpdate
    {
        [System.ComponentModel.Description("Detailed BeOn")]
        BeOnSystemDetailView,
        [System.ComponentModel.Description("Detailed Conventional")]
        ConvSystemDetailView,
        [System.ComponentModel.Description("Detailed P25 Conventional")]
        P25ConvSystemDetailView,
        [System.ComponentModel.Description("Detailed P25 Trunked System")]
        P25TrunkSystemDetailView,
        [System.ComponentModel.Description("Deatailed Conventional Frequency")]
        ConvFrequencyDetailedPageViewModel,
        [System.ComponentModel.Description("Deatailed P25 Conventional Frequency")]
        P25ConvFrequencyDetailedPageViewModel,
        [System.ComponentModel.Description("Deatailed Trunked Frequency")]
        TrunkFrequencyDetailedPageViewModel,
        [System.ComponentModel.Description("Detailed P25 Group Set")]
        P25GroupSetDetailedPageView,
        [System.ComponentModel.Description("Detailed EDACS Group Set")]
        EDACSGroupSetDetailedPageView,
        [System.ComponentModel.Description("Detailed EDACS IP Group Set")]
        EdacsIpGroupSetDetailedPageView,
        [System.ComponentModel.Description("Detailed Phone Call Set")]
        PhoneCallDetailedPageView,
        [System.ComponentModel.Description("Detailed Individual Call Set")]
        IndividualCallSetDetailedPageView,
        [System.ComponentModel.Description("Detailed Default Channel IDEN Set")]
        DefaultChannelIDENDetailedPageViewModel,
        [System.ComponentModel.Description("Detailed Zone")]
        ZonesDetailedGridViewModel,
        [System.ComponentModel.Description("Detailed CustomScan")]
        CustomScanChannelDetailedGridViewModel,
        [System.ComponentModel.Description("EDACS IP Detailed")]
        EDACSIPSystemDetailsView,
        [System.ComponentModel.Description("EDACS Detailed")]
        EDACSSystemDetailsView,
        /// <summary>
        /// The three list views, SiteList, P25WANList and UserAliasList, exist only in this enum
        /// and hold 17–19.
        /// </summary>
        [System.ComponentModel.Description("Detailed Site List")]
        SiteListDetailsView,
        [System.ComponentModel.Description("Detailed P25WAN List")]
        P25WANListDetailsView,
        [System.ComponentModel.Description("Detailed User Alias List")]
        UserAliasListDetailsView,
        [System.ComponentModel.Description("Detailed MCPTT")]
        MCPTTSystemDetailView,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        BROADCAST_TO_BREAD_CRUM_OF_LEVEL_FOUR = 21,
        /// <summary>
        /// The undecorated block starts at 21, one past MCPTTSystemDetailView's 20.
        /// </summary>
        CONV_FREQ_DETAILED = 22,
        CONV_SYS_DETAILED = 23,
        CurEleNameChange = 24,
        E20_Data_Percolate_Up = 25,
        EDACSIPScanList = 26,
        IdenSetName = 27,
        /// <summary>
        /// P25Grp (28), RelagateSet (32), SetSelected (34) and TF_CHANGE (38) have different values
        /// from the same-named LevelThreeBreadCrumUpdate members (22, 23, 25 and 26).
        /// </summary>
        P25Grp = 28,
        P25NetworksNameChange = 29,
        P25TrunkSysNameChanged = 30,
        P25WANScreen = 31,
        RelagateSet = 32,
        ScanList = 33,
        SetSelected = 34,
        SiteListsNameChanged = 35,
        SiteNameChange = 36,
        SystemNameChanged = 37,
        TF_CHANGE = 38,
        Title = 39,
        UpdateSetName = 40,
        UpdateUserInput = 41,
        User_Alias = 42,
        Zonename = 43,
    }

    /// <summary>
    /// Values are implicit 0 and 1, then explicit 2 and 3, so default(OverRideScreen) is
    /// WriteScreenClick.
    /// </summary>
    public enum OverRideScreen
    {
        WriteScreenClick,
        MenuBarClick,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        SaveAs = 2,
        Yes1 = 3,
    }

    /// <summary>
    /// Edited (2), edited (3) and IsEdited (4) are three distinct values, and none of them equals
    /// PersonalityEdited (0). Only an exact name, compared case-sensitively, picks a given member.
    /// </summary>
    public enum PersonalityStatus
    {
        PersonalityEdited,
        PersonalityErrorcreated,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        Edited = 2,
        edited = 3,
        IsEdited = 4,
        Loaded = 5,
        Modify = 6,
    }

    /// <summary>
    /// Low, Medium and High are 0, 1 and 2. Med is 4, not an alias of Medium, and CurrentLocation
    /// is 3, so a numeric comparison places both above High. For example, Med &gt; High is true.
    /// </summary>
    public enum NetworkSSIDPriorityLevels
    {
        Low,
        Medium,
        High,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        CurrentLocation = 3,
        Med = 4,
    }

    /// <summary>
    /// The values 0–6 are followed by a block numbered 7–27. default(LTEPEMRequest) is None.
    /// </summary>
    public enum LTEPEMRequest
    {
        None = 0,
        PowerStatus = 1,
        PowerOn = 2,
        InstallLtePem = 3,
        InstallLteCcm = 4,
        PowerOff = 5,
        CheckLtePartNo = 6,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        Activate = 7,
        ActivateLTE = 8,
        ActiveOnly = 9,
        Certificate_Create = 10,
        Create = 11,
        DeactivateLTE = 12,
        Default = 13,
        EncryptCustomerKey = 14,
        EncryptOnly = 15,
        EraseLTENetworkSelectionMode = 16,
        LTE_CCM_UPDATE_SOFTWARE_WITH_RADIOCODE = 17,
        LTE_POWER_OFF_WITH_RADIOCODE = 18,
        Object_Create = 19,
        PEM_CCM_PRESENCE_CHECK_PowerON = 20,
        PEM_CCM_UPDATE_SOFTWARE_WITH_RADIOCODE = 21,
        PEM_CCM_UPDATE_SOFTWARE_WITH_RADIOCODE_POWER_ON = 22,
        Read = 23,
        RevertLTEToDefault = 24,
        SendLTEFirmware = 25,
        SW_VERSION_CHECK_WITH_RADIOCODE = 26,
        Write = 27,
    };

    /// <summary>
    /// NONE is an alias of None (0). Same-named members differ from LTEPEMRequest: PowerOn is 1
    /// here and 2 there, and PowerOff is 2 here and 5 there. ON (27) and OFF (26) are separate
    /// values from PowerOn and PowerOff.
    /// </summary>
    public enum LTEPEMResult
    {
        None = 0,
        PowerOn = 1,
        PowerOff = 2,
        PortNotConnected = 3,
        InstallSuccess = 4,
        PowerONRequestFailure = 5,
        PowerStatusRequestFailure = 6,
        R7A00_036OrHigherFailure = 7,
        Failure = 8,
        NonCCMRadioFailure = 9,
        LtePartNoSuccess=10,
        LtePartNoFailure=11,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        NONE = None,
        /// <summary>
        /// The block starts at 12, one past LtePartNoFailure's 11. Each name takes its own value,
        /// so InstallFailed (18) and Installed (17) never equal InstallSuccess (4).
        /// </summary>
        Accepted = 12,
        INCOMPATAIBILITY = 13,
        IncorrectLte = 14,
        IncorrectRadioVersion = 15,
        INSTALLCOMPLETED = 16,
        Installed = 17,
        InstallFailed = 18,
        LTE_PEM_OPERATION_OK = 19,
        LTENone = 20,
        LteNotOn = 21,
        LTEPowerStatusFailed = 22,
        NEEDSUPGRADE = 23,
        NonCCMRadio = 24,
        NOTCONNECTED = 25,
        OFF = 26,
        ON = 27,
        PEM_PRESENCE_OFF = 28,
        PEM_PROGRAMMING_NOT_SUCCESS = 29,
        Skipped = 30,
        Started = 31,
    };

    /// <summary>
    /// The first labelled provider is 0, so default(MCPTTProviderType) selects it rather than NONE
    /// (3). GENERIC (2) and NONE carry no label.
    /// </summary>
    public enum MCPTTProviderType
    {
        [System.ComponentModel.Description("FirstNet")]
        MCPTT_PROVIDER_FIRSTNET,
        [System.ComponentModel.Description("SouthernLinc")]
        MCPTT_PROVIDER_SOUTHERNLINC,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        GENERIC = 2,
        NONE = 3,
    };
}
