/*
 * Defines numeric code tables for radio menus and keys, and each member pairs a code with a
 * display label held in its Description attribute. Two enums list programmable menu entries, one
 * for conventional and one for trunked operation. In their original blocks the same menu name
 * carries the same number in both, except SITEALS. Portableradio and PortableSystemSwitchKeys
 * reuse several of those numbers, for example 143 for HOME and 97 for S/G 1. Three of the enums
 * end with a block of added names: a few are aliases of earlier members, and the rest count upward
 * from just past the highest original code.
 */
using System;
using System.ComponentModel;

namespace RPM2_Utilities
{
    

   
    #region XG100 PRO Specific Enums

    #region User Profile Related Enums

    /// <summary>
    /// Menu entry codes for conventional operation. Several names share one value here: eight
    /// members are 0, and Mute, Radio, Scan and ZoneList repeat existing codes. Enum.ToString or
    /// Enum.GetName on such a value may return any of the names that share it, so the name, and
    /// with it the Description found for it, is not fixed for those values.
    /// </summary>
    public enum ProgrammableMenusConvList
    {
        /// <summary>
        /// SITEALS, MURPS, MUTE1, MUTE2, RADIO1, RADIO2 and NOISBLK are all 0 and marked Obsolete.
        /// Code that names them gets a compiler warning but still receives 0, the same value as
        /// EMPTY. Parsing any of those names yields EMPTY's value.
        /// </summary>
        [Obsolete, Description("")]
        SITEALS = 0,
        /// <summary>
        /// EMPTY is the only member at 0 that is not marked Obsolete, and its label is the empty
        /// string.
        /// </summary>
        [Description("")]
        EMPTY = 0,
        [Obsolete, Description("")]
        MURPS = 0,
        [Obsolete, Description("")]
        MUTE1 = 0,
        [Obsolete, Description("")]
        MUTE2 = 0,
        [Obsolete, Description("")]
        RADIO1 = 0,
        [Obsolete, Description("")]
        RADIO2 = 0,
        [Obsolete, Description("")]
        NOISBLK = 0,
        /// <summary>
        /// In the original block every label from ALARM down to TALKARND is at most eight
        /// characters long.
        /// </summary>
        [Description("ALARM")]
        ALARM = 170,
        [Description("ALARM 2")]
        ALARM2 = 157,
        [Description("AUX 1")]
        AUX1 = 191,
        [Description("AUX 2")]
        AUX2 = 192,
        [Description("BACKLGHT")]
        BACKLGHT = 165,
        [Description("BATTERY")]
        BATTERY = 36,
        /// <summary>
        /// The label is spelled BLUTOOTH, one letter shorter than the member name BLUETOOTH, which
        /// makes it eight characters, the same as the longest labels here.
        /// </summary>
        [Description("BLUTOOTH")]
        BLUETOOTH = 40,
        [Description("CALL ID")]
        CALLID = 241,
        [Description("CHNG PIN")]
        CHNGPIN = 218,
        [Description("CONTRAST")]
        CONTRAST = 166,
        [Description("CUSTSCAN")]
        CUSTSCAN = 73,
        [Description("DEL MAIL")]
        DELMAIL = 254,
        [Description("DISP KEY")]
        DISPKEY = 179,
        [Description("EXT SPKR")]
        EXTSPKR = 171,
        [Description("FCC MENU")]
        FCCMENU = 17,
        [Description("FEATURES")]
        FEATURES = 20,
        [Description("GPS")]
        GPS = 234,
        [Description("GRP")]
        GRP = 153,
        [Description("HOME")]
        HOME = 143,
        [Description("INDV")]
        INDV = 149,
        [Description("KEY LOAD")]
        KEYLOAD = 167,
        [Description("KEY LOCK")]
        KEYLOCK = 163,
        [Description("MODE")]
        MODE = 64,
        [Description("MSG")]
        MSG = 162,
        [Description("MUTE")]
        MUTE = 209,
        [Description("NOIS CAN")]
        NOISCAN = 37,
        [Description("P25 VR")]
        P25VR = 19,
        [Description("PAGE")]
        PAGE = 237,
        [Description("PHONE")]
        PHONE = 150,
        [Description("PRIVATE")]
        PRIVATE = 178,
        [Description("PROFILE")]
        PROFILE = 25,
        [Description("PROGRAM")]
        PROGRAM = 159,
        [Description("PUB ADDR")]
        PUBADDR = 175,
        [Description("RAD CHK")]
        RADCHK = 32,
        [Description("RAD DIS")]
        RADDIS = 33,
        [Description("RAD EN")]
        RADEN = 34,
        [Description("RADIO")]
        RADIO = 206,
        [Description("RD MAIL")]
        RDMAIL = 251,
        [Description("REPTR")]
        REPTR = 23,
        [Description("REVISION")]
        REVISION = 168,
        [Description("RPTR EN")]
        RPTREN = 21,
        [Description("RWSS")]
        RWSS = 58,
        /// <summary>
        /// S/G 1 to S/G 16 take the consecutive codes 97 to 112. STATUS 0 to STATUS 9 follow
        /// directly at 113 to 122.
        /// </summary>
        [Description("S/G 1")]
        SG1 = 97,
        [Description("S/G 2")]
        SG2 = 98,
        [Description("S/G 3")]
        SG3 = 99,
        [Description("S/G 4")]
        SG4 = 100,
        [Description("S/G 5")]
        SG5 = 101,
        [Description("S/G 6")]
        SG6 = 102,
        [Description("S/G 7")]
        SG7 = 103,
        [Description("S/G 8")]
        SG8 = 104,
        [Description("S/G 9")]
        SG9 = 105,
        [Description("S/G 10")]
        SG10 = 106,
        [Description("S/G 11")]
        SG11 = 107,
        [Description("S/G 12")]
        SG12 = 108,
        [Description("S/G 13")]
        SG13 = 109,
        [Description("S/G 14")]
        SG14 = 110,
        [Description("S/G 15")]
        SG15 = 111,
        [Description("S/G 16")]
        SG16 = 112,
        [Description("SCAN")]
        SCAN = 146,
        [Description("SCAN A/D")]
        SCANAD = 184,
        [Description("SCAN ADD")]
        SCANADD = 155,
        [Description("SCAN DEL")]
        SCANDEL = 156,
        [Description("SND MAIL")]
        SNDMAIL = 250,
        [Description("STATUS 0")]
        STATUS0 = 113,
        [Description("STATUS 1")]
        STATUS1 = 114,
        [Description("STATUS 2")]
        STATUS2 = 115,
        [Description("STATUS 3")]
        STATUS3 = 116,
        [Description("STATUS 4")]
        STATUS4 = 117,
        [Description("STATUS 5")]
        STATUS5 = 118,
        [Description("STATUS 6")]
        STATUS6 = 119,
        [Description("STATUS 7")]
        STATUS7 = 120,
        [Description("STATUS 8")]
        STATUS8 = 121,
        [Description("STATUS 9")]
        STATUS9 = 122,
        [Description("SYS")]
        SYS = 152,
        [Description("SYS SCAN")]
        SYSSCAN = 22,
        [Description("TIME")]
        TIME = 253,
        [Description("TX POWER")]
        TXPOWER = 169,
        [Description("VA")]
        VA = 81,
        [Description("ZERO DES")]
        ZERODES = 219,
        /// <summary>
        /// ZONE through ZONE 3 use a tight run of codes: ZONE is 65, ZONE UP 66, ZONE DWN 67, ZONE
        /// DSP 68, and ZONE 1 to ZONE 3 are 69 to 71.
        /// </summary>
        [Description("ZONE")]
        ZONE = 65,
        [Description("ZONE 1")]
        ZONE1 = 69,
        [Description("ZONE 2")]
        ZONE2 = 70,
        [Description("ZONE 3")]
        ZONE3 = 71,
        [Description("ZONE DSP")]
        ZONEDSP = 68,
        [Description("ZONE DWN")]
        ZONEDWN = 67,
        [Description("ZONE UP")]
        ZONEUP = 66,
        [Description("FREQEDIT")]
        FREQEDIT = 230,
        [Description("CG SEL")]
        CGSEL = 235,
        [Description("SQUELCH")]
        SQUELCH = 193,
        [Description("T99 EN")]
        T99EN = 29,
        [Description("TALKARND")]
        TALKARND = 188,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("MUTE")] Mute = MUTE,
        /// <summary>
        /// Radio, Scan and ZoneList, with Mute just above, take the values of RADIO, SCAN, ZONE and
        /// MUTE (206, 146, 65 and 209). Each of those values therefore has two names with the same
        /// label.
        /// </summary>
        [Description("RADIO")] Radio = RADIO,
        [Description("SCAN")] Scan = SCAN,
        [Description("ZONE")] ZoneList = ZONE,
        /// <summary>
        /// The added codes begin at 255, one above DELMAIL's 254, the highest original code, and
        /// rise by one per member up to 284. None of them collides with an original code.
        /// </summary>
        [Description("Abbreviated GSSID")] AbbreviatedGSSID = 255,
        [Description("Change Pin")] Change_Pin = 256,
        [Description("Change Selection Type")] Change_Selection_Type = 257,
        /// <summary>
        /// Conventional is 258 in this enum but 259 in the trunked list, where 258 is
        /// ChannelSelectOption. An added name's number therefore does not carry over between the
        /// two menu enums.
        /// </summary>
        [Description("Conventional")] Conventional = 258,
        [Description("Conventional Site")] ConventionalSite = 259,
        [Description("Deny So")] Deny_So = 260,
        [Description("Disabled")] Disabled = 261,
        [Description("EIA Volume")] EIA_Volume = 262,
        [Description("Fleet Name Alias")] FleetNameAlias = 263,
        [Description("Graphic Colour")] Graphic_Colour = 264,
        [Description("Group Or Channel")] GroupOrChannel = 265,
        [Description("Group Or Channel Select")] GroupOrChannelSelect = 266,
        [Description("Image")] Image = 267,
        [Description("Lockout")] Lockout = 268,
        [Description("Macro")] Macro = 269,
        [Description("Neighbour Channel Select")] NeighbourChannelSelect = 270,
        [Description("Net ID List")] NetIDList = 271,
        [Description("No Op")] No_Op = 272,
        [Description("No Submenu")] No_Submenu = 273,
        /// <summary>
        /// None (274) is a separate code from EMPTY (0), although both can read as "no entry".
        /// </summary>
        [Description("None")] None = 274,
        [Description("Scan List1")] ScanList1 = 275,
        [Description("Scan Mode")] ScanMode = 276,
        [Description("Signaling")] Signaling = 277,
        [Description("Site List")] SiteList = 278,
        [Description("Site Lock")] SiteLock = 279,
        [Description("Talk Permit Tone")] Talk_Permit_Tone = 280,
        [Description("TOT Reset")] TOT_Reset = 281,
        [Description("Unit")] Unit = 282,
        [Description("UUID List")] UUIDList = 283,
        [Description("Zone C Alias")] ZoneCAlias = 284,
    };

    /// <summary>
    /// Menu entry codes for trunked operation, sharing most original codes with the conventional
    /// list. It adds ECP1SCN, NODATA and STATUS, and it lacks FREQEDIT, CGSEL, SQUELCH, T99EN and
    /// TALKARND.
    /// </summary>
    public enum ProgrammableMenusTrunkedList
    {
        /// <summary>
        /// EMPTY shares 0 with four Obsolete members, so the value-to-name ambiguity of the
        /// conventional list applies here too.
        /// </summary>
        [Description("")]
        EMPTY = 0,
        [Obsolete, Description("")]
        MURPS = 0,
        [Obsolete, Description("")]
        MUTE1 = 0,
        [Obsolete, Description("")]
        MUTE2 = 0,
        [Obsolete, Description("")]
        RADIO1 = 0,
        [Obsolete, Description("")]
        RADIO2 = 0,
        [Description("ALARM")]
        ALARM = 170,
        [Description("ALARM 2")]
        ALARM2 = 157,
        [Description("AUX 1")]
        AUX1 = 191,
        [Description("AUX 2")]
        AUX2 = 192,
        [Description("BACKLGHT")]
        BACKLGHT = 165,
        [Description("BATTERY")]
        BATTERY = 36,
        [Description("BLUTOOTH")]
        BLUETOOTH = 40,
        [Description("CALL ID")]
        CALLID = 241,
        [Description("CHNG PIN")]
        CHNGPIN = 218,
        [Description("CONTRAST")]
        CONTRAST = 166,
        [Description("CUSTSCAN")]
        CUSTSCAN = 73,
        [Description("DEL MAIL")]
        DELMAIL = 254,
        [Description("DISP KEY")]
        DISPKEY = 179,
        /// <summary>
        /// ECP1SCN (151) appears in this trunked list and in Portableradio, but not in the
        /// conventional list.
        /// </summary>
        [Description("ECP1 SCN")]
        ECP1SCN = 151,
        [Description("EXT SPKR")]
        EXTSPKR = 171,
        [Description("FCC MENU")]
        FCCMENU = 17,
        [Description("FEATURES")]
        FEATURES = 20,
        [Description("GPS")]
        GPS = 234,
        [Description("GRP")]
        GRP = 153,
        [Description("HOME")]
        HOME = 143,
        [Description("INDV")]
        INDV = 149,
        [Description("KEY LOAD")]
        KEYLOAD = 167,
        [Description("KEY LOCK")]
        KEYLOCK = 163,
        [Description("MODE")]
        MODE = 64,
        [Description("MSG")]
        MSG = 162,
        [Description("MUTE")]
        MUTE = 209,
        /// <summary>
        /// NODATA is 187, the same code as Portableradio's DRPKC_NODATA_STR.
        /// </summary>
        [Description("NO DATA")]
        NODATA = 187,
        [Description("NOIS CAN")]
        NOISCAN = 37,
        [Description("P25 VR")]
        P25VR = 19,
        [Description("PAGE")]
        PAGE = 237,
        [Description("PHONE")]
        PHONE = 150,
        [Description("PRIVATE")]
        PRIVATE = 178,
        [Description("PROFILE")]
        PROFILE = 25,
        [Description("PROGRAM")]
        PROGRAM = 159,
        [Description("PUB ADDR")]
        PUBADDR = 175,
        [Description("RAD CHK")]
        RADCHK = 32,
        [Description("RAD DIS")]
        RADDIS = 33,
        [Description("RAD EN")]
        RADEN = 34,
        [Description("RADIO")]
        RADIO = 206,
        [Description("RD MAIL")]
        RDMAIL = 251,
        [Description("REPTR")]
        REPTR = 23,
        [Description("REVISION")]
        REVISION = 168,
        [Description("RPTR EN")]
        RPTREN = 21,
        [Description("RWSS")]
        RWSS = 58,
        [Description("S/G 1")]
        SG1 = 97,
        [Description("S/G 2")]
        SG2 = 98,
        [Description("S/G 3")]
        SG3 = 99,
        [Description("S/G 4")]
        SG4 = 100,
        [Description("S/G 5")]
        SG5 = 101,
        [Description("S/G 6")]
        SG6 = 102,
        [Description("S/G 7")]
        SG7 = 103,
        [Description("S/G 8")]
        SG8 = 104,
        [Description("S/G 9")]
        SG9 = 105,
        [Description("S/G 10")]
        SG10 = 106,
        [Description("S/G 11")]
        SG11 = 107,
        [Description("S/G 12")]
        SG12 = 108,
        [Description("S/G 13")]
        SG13 = 109,
        [Description("S/G 14")]
        SG14 = 110,
        [Description("S/G 15")]
        SG15 = 111,
        [Description("S/G 16")]
        SG16 = 112,
        [Description("SCAN")]
        SCAN = 146,
        [Description("SCAN A/D")]
        SCANAD = 184,
        [Description("SCAN ADD")]
        SCANADD = 155,
        [Description("SCAN DEL")]
        SCANDEL = 156,
        [Description("SND MAIL")]
        SNDMAIL = 250,
        /// <summary>
        /// STATUS (161) sits outside the run STATUS 0 to STATUS 9, which is 113 to 122.
        /// </summary>
        [Description("STATUS")]
        STATUS = 161,
        [Description("STATUS 0")]
        STATUS0 = 113,
        [Description("STATUS 1")]
        STATUS1 = 114,
        [Description("STATUS 2")]
        STATUS2 = 115,
        [Description("STATUS 3")]
        STATUS3 = 116,
        [Description("STATUS 4")]
        STATUS4 = 117,
        [Description("STATUS 5")]
        STATUS5 = 118,
        [Description("STATUS 6")]
        STATUS6 = 119,
        [Description("STATUS 7")]
        STATUS7 = 120,
        [Description("STATUS 8")]
        STATUS8 = 121,
        [Description("STATUS 9")]
        STATUS9 = 122,
        [Description("SYS")]
        SYS = 152,
        [Description("SYS SCAN")]
        SYSSCAN = 22,
        [Description("TIME")]
        TIME = 253,
        [Description("TX POWER")]
        TXPOWER = 169,
        [Description("VA")]
        VA = 81,
        [Description("ZERO DES")]
        ZERODES = 219,
        [Description("ZONE")]
        ZONE = 65,
        [Description("ZONE 1")]
        ZONE1 = 69,
        [Description("ZONE 2")]
        ZONE2 = 70,
        [Description("ZONE 3")]
        ZONE3 = 71,
        [Description("ZONE DSP")]
        ZONEDSP = 68,
        [Description("ZONE DWN")]
        ZONEDWN = 67,
        [Description("ZONE UP")]
        ZONEUP = 66,
        /// <summary>
        /// SITEALS here is a live entry at 63. In the conventional list the same name is Obsolete
        /// at 0. Its label is ten characters, the only label in this original block longer than
        /// eight.
        /// </summary>
        [Description("SITE ALIAS")]
        SITEALS = 63,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("MUTE")] Mute = MUTE,
        /// <summary>
        /// Radio, Scan and ZoneList, with Mute just above, repeat the codes of RADIO, SCAN, ZONE
        /// and MUTE, so each of those values has two names.
        /// </summary>
        [Description("RADIO")] Radio = RADIO,
        [Description("SCAN")] Scan = SCAN,
        [Description("ZONE")] ZoneList = ZONE,
        /// <summary>
        /// The added codes again start at 255 and run to 285, one more member than the conventional
        /// list. Beyond Change_Pin and Change_Selection_Type, which sit at 256 and 257 in both
        /// lists, the numbering differs from the conventional list's.
        /// </summary>
        [Description("Abbreviated GSSID")] AbbreviatedGSSID = 255,
        [Description("Change Pin")] Change_Pin = 256,
        [Description("Change Selection Type")] Change_Selection_Type = 257,
        /// <summary>
        /// ChannelSelectOption takes 258 here, the value that Conventional has in the conventional
        /// list.
        /// </summary>
        [Description("Channel Select Option")] ChannelSelectOption = 258,
        [Description("Conventional")] Conventional = 259,
        [Description("Disabled")] Disabled = 260,
        [Description("EIA Volume")] EIA_Volume = 261,
        [Description("Graphic Colour")] Graphic_Colour = 262,
        [Description("High Low")] High_Low = 263,
        [Description("Image")] Image = 264,
        [Description("Lockout")] Lockout = 265,
        [Description("Macro")] Macro = 266,
        [Description("Neighbour Channel Select")] NeighbourChannelSelect = 267,
        [Description("No Op")] No_Op = 268,
        [Description("No Submenu")] No_Submenu = 269,
        [Description("None")] None = 270,
        [Description("Patch Scan List")] PatchScanList = 271,
        [Description("Scan Status")] ScanStatus = 272,
        [Description("Signaling")] Signaling = 273,
        [Description("Site")] Site = 274,
        [Description("Site Alias Lock")] Site_Alias_Lock = 275,
        [Description("Site List")] SiteList = 276,
        [Description("Site Lock")] SiteLock = 277,
        [Description("Talk Permit Tone")] Talk_Permit_Tone = 278,
        [Description("Talkgroup List")] TalkgroupList = 279,
        [Description("T Group")] TGroup = 280,
        [Description("TOT Reset")] TOT_Reset = 281,
        [Description("Unit")] Unit = 282,
        [Description("UUID")] UUID = 283,
        [Description("Who Called Fleet")] WhoCalledFleet = 284,
        [Description("Zone C Alias")] ZoneCAlias = 285,
    };

    /// <summary>
    /// Portableradio key labels. The numbers match the menu codes of the same meaning, for example
    /// HOME 143, INDV 149 and TX POWER 169. The exceptions are 2ND BANK (154) and OPT1 (182), which
    /// appear in neither menu list. Each value here has exactly one name.
    /// </summary>
    public enum Portableradio
    {
        /// <summary>
        /// The zero entry's label is a single space, not the empty string that the menu enums use
        /// for 0.
        /// </summary>
        [Description(" ")] DRPKC_NULL_STR = 0,
        /// <summary>
        /// 2ND BANK is 154, a code no other enum in this file uses.
        /// </summary>
        [Description("2ND BANK")] DRPKC_SYSGRP_STR = 154,
        [Description("DISP KEY")] DRPKC_DISPKEYS_STR = 179,
        [Description("ECP1 SCN")] DRPKC_ECP1SCAN_STR = 151,
        [Description("HOME")] DRPKC_HOME_STR = 143,
        [Description("INDV")] DRPKC_INDV_STR = 149,
        [Description("MODE")] DRPKC_MODE_MENU_STR = 64,
        [Description("NO DATA")] DRPKC_NODATA_STR = 187,
        [Description("OPT1")] DRPKC_OPT1_STR = 182,
        [Description("PAGE")] DRPKC_PAGE_STR = 237,
        [Description("PHONE")] DRPKC_PHONE_STR = 150,
        [Description("PRIVATE")] DRPKC_PRIVATE_STR = 178,
        [Description("PROFILE")] DRPKC_PROFILE_STR = 25,
        /// <summary>
        /// The member name says OTARHELLO, but the code 58 and the label RWSS match the RWSS entry
        /// in both menu lists.
        /// </summary>
        [Description("RWSS")] DRPKC_OTARHELLO_STR = 58,
        /// <summary>
        /// These labels put two spaces between "S/G" and the digit, while the other enums use one.
        /// A text comparison of labels across enums will not match for S/G entries.
        /// </summary>
        [Description("S/G  1")] DRPKC_SG1_STR = 97,
        [Description("S/G  2")] DRPKC_SG2_STR = 98,
        [Description("S/G  3")] DRPKC_SG3_STR = 99,
        [Description("S/G  4")] DRPKC_SG4_STR = 100,
        [Description("S/G  5")] DRPKC_SG5_STR = 101,
        [Description("SCAN")] DRPKC_SCAN_STR = 146,
        [Description("SYS SCAN")] DRPKC_SYSSCANEN_STR = 22,
        [Description("T99 EN")] DRPKC_T99EN_STR = 29,
        [Description("TALKARND")] DRPKC_TALK_STR = 188,
        [Description("TX POWER")] DRPKC_TXPWR_STR = 169
    };
    /// <summary>
    /// Codes for the portable system switch keys. Many entries come in ON/OFF pairs on consecutive
    /// values, for example P1 ON 1 and P1 OFF 2, or NC ON 38 and NC OFF 39.
    /// </summary>
    public enum PortableSystemSwitchKeys
    {
        /// <summary>
        /// As in Portableradio, the zero entry's label is a single space.
        /// </summary>
        [Description(" ")]
        EMPTY = 0,
        [Description("P1 ON")]
        P1ON = 1,
        [Description("P1 OFF")]
        P1OFF = 2,
        [Description("SCAN ON")]
        SCANON = 3,
        [Description("SCAN OFF")]
        SCANOFF = 4,
        [Description("BANK A")]
        BANKA = 5,
        [Description("BANK B")]
        BANKB = 6,
        [Description("T/A ON")]
        TAON = 7,
        [Description("T/A OFF")]
        TAOFF = 8,
        /// <summary>
        /// ROAM ON starts at 10, and no member has the value 9.
        /// </summary>
        [Description("ROAM ON")]
        ROAMON = 10,
        [Description("ROAM OFF")]
        ROAMOFF = 11,
        [Description("KBLK ON")]
        KBLKON = 12,
        [Description("KBLK OFF")]
        KBLKOFF = 13,
        [Description("PVT ON")]
        PVTON = 14,
        [Description("PVT OFF")]
        PVTOFF = 15,
        [Description("PWR HI")]
        PWRHI = 16,
        /// <summary>
        /// PWR LO is 27, not the next number after PWR HI's 16, so the two are not adjacent like
        /// the other pairs.
        /// </summary>
        [Description("PWR LO")]
        PWRLO = 27,
        /// <summary>
        /// MAC 1 to MAC 10 take the consecutive codes 220 to 229, the highest values in the
        /// original block.
        /// </summary>
        [Description("MAC 1")]
        MAC1 = 220,
        [Description("MAC 2")]
        MAC2 = 221,
        [Description("MAC 3")]
        MAC3 = 222,
        [Description("MAC 4")]
        MAC4 = 223,
        [Description("MAC 5")]
        MAC5 = 224,
        [Description("MAC 6")]
        MAC6 = 225,
        [Description("MAC 7")]
        MAC7 = 226,
        [Description("MAC 8")]
        MAC8 = 227,
        [Description("MAC 9")]
        MAC9 = 228,
        [Description("MAC 10")]
        MAC10 = 229,
        [Description("NC ON")]
        NCON = 38,
        [Description("NC OFF")]
        NCOFF = 39,
        /// <summary>
        /// S/G 1 to S/G 5 use 97 to 101, the same numbers the menu lists and Portableradio give
        /// them.
        /// </summary>
        [Description("S/G 1")]
        SG1 = 97,
        [Description("S/G 2")]
        SG2 = 98,
        [Description("S/G 3")]
        SG3 = 99,
        [Description("S/G 4")]
        SG4 = 100,
        [Description("S/G 5")]
        SG5 = 101,
        [Description("STLT ON")]
        STLTON = 61,
        [Description("STLT OFF")]
        STLTOFF = 62,
        [Description("OTP MODE")]
        OTPMODE = 46,
        /// <summary>
        /// Z/G 1 to Z/G 10 take the consecutive codes 82 to 91.
        /// </summary>
        [Description("Z/G 1")]
        ZG1 = 82,
        [Description("Z/G 2")]
        ZG2 = 83,
        [Description("Z/G 3")]
        ZG3 = 84,
        [Description("Z/G 4")]
        ZG4 = 85,
        [Description("Z/G 5")]
        ZG5 = 86,
        [Description("Z/G 6")]
        ZG6 = 87,
        [Description("Z/G 7")]
        ZG7 = 88,
        [Description("Z/G 8")]
        ZG8 = 89,
        [Description("Z/G 9")]
        ZG9 = 90,
        [Description("Z/G 10")]
        ZG10 = 91,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("ADM Mode Select")] ADMModeSelect = 230,
        [Description("BANKACHNLA")] BANKACHNLA = 231,
        [Description("BANKBCHNLB")] BANKBCHNLB = 232,
        [Description("BANKBONOFF")] BANKBONOFF = 233,
        [Description("BANKEONOFF")] BANKEONOFF = 234,
        [Description("Blank")] Blank = 235,
        [Description("NCONOFF")] NCONOFF = 236,
        [Description("Noise Canceling")] NoiseCanceling = 237,
        [Description("Noise Canceling2")] NoiseCanceling2 = 238,
        /// <summary>
        /// NONE (239) and None (240) differ only in letter case. A case-insensitive name lookup
        /// therefore finds two candidates with different values.
        /// </summary>
        [Description("NONE")] NONE = 239,
        [Description("None")] None = 240,
        [Description("PR Toverride")] PRToverride = 241,
        [Description("PR Toverride2")] PRToverride2 = 242,
        [Description("PVTONOFF")] PVTONOFF = 243,
        [Description("PV Toverride")] PVToverride = 244,
        [Description("PV Toverride2")] PVToverride2 = 245,
        /// <summary>
        /// Scan (246) and Scan2 (247) are separate codes from the SCANON/SCANOFF pair (3 and 4) and
        /// from SCANONOFF (248).
        /// </summary>
        [Description("Scan")] Scan = 246,
        [Description("Scan2")] Scan2 = 247,
        [Description("SCANONOFF")] SCANONOFF = 248,
        [Description("Sp Be1")] SpBe1 = 249,
        [Description("Sp Be2")] SpBe2 = 250,
        [Description("TAONOFF")] TAONOFF = 251,
        [Description("XGBANKBONOFF")] XGBANKBONOFF = 252,
        /// <summary>
        /// XGBANKEONOFF at 253 is the highest code in this enum.
        /// </summary>
        [Description("XGBANKEONOFF")] XGBANKEONOFF = 253,  
    }

    #endregion

    #endregion
}
