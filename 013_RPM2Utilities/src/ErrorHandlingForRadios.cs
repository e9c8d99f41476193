/*
 * Lists radio models and groups that errors can be scoped to, as a 64-bit [Flags] enum with a
 * Description text on every member. Zero stands for all radios, and bits 0 to 18 each mark one
 * model, so models combine with bitwise OR. From bit 19 up, members are counters written k << 19
 * rather than one bit each. Interleaved aliases reuse existing values or join model bits into
 * groups. Many names share one value, so mapping a value back to a name or description can land on
 * any of those names.
 */
using System;
using System.ComponentModel;

namespace RPM2_Utilities
{
    /// <summary>
    /// Error Handling for Radios
    /// </summary>
    [Flags]
    public enum ErrorHandlingForRadios : long
    {
        /// <summary>
        /// All radios
        /// </summary>
        [Description("All")]
        ALL_Radio = 0,
        /// <summary>
        /// Radio XG-25M
        /// </summary>
        [Description("XG-25M")]
        ID_XG25M_Radio = 1 << 0,
        /// <summary>
        /// Radio XG-25P
        /// </summary>
        [Description("XG-25P Scan")]
        ID_XG25_SCAN_Radio = 1 << 1,
        /// <summary>
        /// Radio XG-25P
        /// </summary>
        [Description("XG-25P System")]
        ID_XG25_SYS_Radio = 1 << 2,
        /// <summary>
        /// Radio XG-75P
        /// </summary>
        [Description("XG-75P Scan")]
        ID_XG75_SCAN_Radio = 1 << 3,
        /// <summary>
        /// Radio XG-75P
        /// </summary>
        [Description("XG-75P System")]
        ID_XG75_SYS_Radio = 1 << 4,
        /// <summary>
        /// Radio XG-75Pe
        /// </summary>
        [Description("XG-75Pe System")]
        ID_XG75PE_SYS_Radio = 1 << 5,
        /// <summary>
        /// Radio XG-75Pe
        /// </summary>
        [Description("XG-75Pe Scan")]
        ID_XG75PE_SCAN_Radio = 1 << 6,
        /// <summary>
        /// Radio XG-75M
        /// </summary>
        [Description("XG-75M")]
        ID_XG75M_Radio = 1 << 7,
        /// <summary>
        /// Radio XG-15P
        /// </summary>
        [Description("XG-15P System")]
        ID_XG15_SYS_Radio = 1 << 8,
        /// <summary>
        /// Radio XG-100M Mobile/XG-26M Mobile
        /// </summary>
        [Description("Unity XG-100 Mobile/CH 721")]
        ID_XG100M_CH721_Radio = 1 << 9,
        /// <summary>
        /// Radio XG-100P Mobile/XG-26P Mobile
        /// </summary>
        [Description("Unity XG-100 Mobile/CH 100")]
        ID_XG100M_CH100_Radio = 1 << 10,
        /// <summary>
        /// Radio XL-200P
        /// </summary>
        [Description("XL-200P")]
        ID_XL200_Radio = 1 << 11,
        /// <summary>
        /// Radio XL-200M
        /// </summary>
        [Description("XL-200M")]
        ID_XL200M_Radio = 1 << 12,
        /// <summary>
        /// Radio XL-185P
        /// </summary>
        [Description("XL-185P")]
        ID_XL185P_Radio = 1 << 13,
        /// <summary>
        /// Radio XL-CH200
        /// </summary>
        [Description("XL-CH200")]
        ID_XLCH200_Radio = 1 << 14,
        /// <summary>
        /// Radio Radio02
        /// </summary>
        [Description("Radio02")]
        ID_RADIO02_Radio = 1 << 15,
        /// <summary>
        /// Radio XL-200P_NoRFDSP
        /// </summary>
        [Description("XL-200P NoRFDSP")]
        ID_XL200P_NoRFDSP_Radio = 1 << 16,
        /// <summary>
        /// Radio XL-200M_NoRFDSP
        /// </summary>
        [Description("XL-200M NoRFDSP")]
        ID_XL200M_NoRFDSP_Radio = 1 << 17,
        /// <summary>
        /// Radio XL-200CH_NoRFDSP
        /// </summary>
        [Description("XL-200CH NoRFDSP")]
        ID_XL200CH_NoRFDSP_Radio = 1 << 18,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("All")] ALL = ALL_Radio,
        /// <summary>
        /// Every name in this run equals ALL_Radio, which is 0, the same as
        /// default(ErrorHandlingForRadios) and a value with no bit set. Because the value is 0,
        /// HasFlag with any of these names is true for every input; for example,
        /// XG25M.HasFlag(None) is true. An == comparison is the way to detect zero.
        /// </summary>
        [Description("All")] All = ALL_Radio,
        [Description("All")] all = ALL_Radio,
        [Description("All")] AllRadios = ALL_Radio,
        [Description("All")] ALLRADIOTYPES = ALL_Radio,
        [Description("All")] NoError = ALL_Radio,
        [Description("All")] NONE = ALL_Radio,
        [Description("All")] None = ALL_Radio,
        /// <summary>
        /// These aliases reuse single model bits from above. XG25M and ID_XG25M_Radio are both 1,
        /// and XL185P and ID_XL185P_Radio are both 1 &lt;&lt; 13 = 8192, so each pair compares and
        /// combines identically.
        /// </summary>
        [Description("XG-25M")] XG25M = ID_XG25M_Radio,
        [Description("XG-75M")] XG75M = ID_XG75M_Radio,
        [Description("XL-185P")] XL185P = ID_XL185P_Radio,
        /// <summary>
        /// XL200 and XL200P both equal ID_XL200_Radio (1 &lt;&lt; 11 = 2048) and carry the same
        /// "XL-200P" text, so either name may come back when 2048 is turned into a name.
        /// </summary>
        [Description("XL-200P")] XL200 = ID_XL200_Radio,
        [Description("XL-200M")] XL200M = ID_XL200M_Radio,
        [Description("XL-200P")] XL200P = ID_XL200_Radio,
        /// <summary>
        /// From here, a member numbered k has the value k &lt;&lt; 19, placing it past the 19 model
        /// bits. For example, All_BaseXLInx is 1 &lt;&lt; 19 = 524288 and
        /// All_RadiosWith_MDC_CarKits is 2 &lt;&lt; 19 = 1048576. The low 19 bits of such a value
        /// are always zero, so a counter ORed with model bits keeps both parts apart.
        /// </summary>
        [Description("All Base XL Inx")] All_BaseXLInx = 1L << 19,
        [Description("All Radios With MDC Car Kits")] All_RadiosWith_MDC_CarKits = 2L << 19,
        /// <summary>
        /// Counter values are not single bits, so they overlap under masks. Analog is 3 &lt;&lt;
        /// 19, which equals All_BaseXLInx | All_RadiosWith_MDC_CarKits, so
        /// Analog.HasFlag(All_BaseXLInx) is true. Counters are told apart reliably only with ==.
        /// </summary>
        [Description("Analog")] Analog = 3L << 19,
        [Description("APCO25 Phase II Radios")] APCO25PhaseIIRadios = 4L << 19,
        [Description("APX")] APX = 5L << 19,
        [Description("APX4000")] APX4000 = 6L << 19,
        [Description("APX6000 D")] APX6000D = 7L << 19,
        [Description("APX6000 Dnconv")] APX6000Dnconv = 8L << 19,
        [Description("APX6000 P")] APX6000P = 9L << 19,
        [Description("APX6000 Pconv")] APX6000Pconv = 10L << 19,
        [Description("APX7000")] APX7000 = 11L << 19,
        /// <summary>
        /// APX_ALL is a plain counter, 12 &lt;&lt; 19 = 6291456, setting bits 21 and 22. APX is 5
        /// &lt;&lt; 19 and sets bits 19 and 21, so APX_ALL.HasFlag(APX) is false because bit 19 is
        /// missing.
        /// </summary>
        [Description("APX ALL")] APX_ALL = 12L << 19,
        [Description("APX And Mc X")] APXAndMcX = 13L << 19,
        [Description("APX Daytona")] APXDaytona = 14L << 19,
        [Description("APXONEUIRADIO")] APXONEUIRADIO = 15L << 19,
        [Description("APXV1 V2 30 Sept2015")] APXV1_V2_30Sept2015 = 16L << 19,
        [Description("ASTRO25 APX")] ASTRO25APX = 17L << 19,
        [Description("ASTRO25 Personalities")] ASTRO25Personalities = 18L << 19,
        [Description("ASTRO25 UHF")] ASTRO25UHF = 19L << 19,
        [Description("ASTRO25 UHFR1")] ASTRO25UHFR1 = 20L << 19,
        [Description("ASTRO25 UHFR2")] ASTRO25UHFR2 = 21L << 19,
        [Description("ASTRO25 UHFSMARTNET")] ASTRO25UHFSMARTNET = 22L << 19,
        [Description("ASTRO25 UHFSMARTNETCNV")] ASTRO25UHFSMARTNETCNV = 23L << 19,
        [Description("ASTRO25 VHF")] ASTRO25VHF = 24L << 19,
        [Description("ASTRO25 VHFSMARTNET")] ASTRO25VHFSMARTNET = 25L << 19,
        [Description("ASTRO25 VHFSMARTNETCNV")] ASTRO25VHFSMARTNETCNV = 26L << 19,
        [Description("Astro25 XG100 P")] Astro25XG100P = 27L << 19,
        [Description("Astro25 XG45 NP")] Astro25XG45NP = 28L << 19,
        [Description("Astro P Radios")] AstroPRadios = 29L << 19,
        [Description("ATR7000")] ATR7000 = 30L << 19,
        [Description("ATR8000")] ATR8000 = 31L << 19,
        [Description("Ban")] Ban = 32L << 19,
        [Description("BKT1340")] BKT1340 = 33L << 19,
        [Description("BKT1350")] BKT1350 = 34L << 19,
        [Description("BKT1360")] BKT1360 = 35L << 19,
        [Description("BKT1365")] BKT1365 = 36L << 19,
        [Description("BKT1420")] BKT1420 = 37L << 19,
        [Description("BKT1440")] BKT1440 = 38L << 19,
        [Description("BKT1460")] BKT1460 = 39L << 19,
        [Description("BKT1760")] BKT1760 = 40L << 19,
        [Description("Command")] Command = 41L << 19,
        [Description("CPF5 H")] CPF5H = 42L << 19,
        [Description("CPF5 M")] CPF5M = 43L << 19,
        [Description("CPF5 W")] CPF5W = 44L << 19,
        [Description("CPR4 H")] CPR4H = 45L << 19,
        [Description("CPR4 M")] CPR4M = 46L << 19,
        [Description("CPR4 W")] CPR4W = 47L << 19,
        [Description("D15000")] D15000 = 48L << 19,
        [Description("D2198")] D2198 = 49L << 19,
        [Description("D2198 3")] D2198_3 = 50L << 19,
        [Description("D2199")] D2199 = 51L << 19,
        [Description("D9500")] D9500 = 52L << 19,
        [Description("Dmr")] Dmr = 53L << 19,
        /// <summary>
        /// eAllGenerationRadioTypes is counter 54 and has none of bits 0 to 18 set, so it covers no
        /// single-bit model. Only eXLMobileRadioTypes, eXLPortable, eXLType, XG100M and their
        /// aliases are built from model bits.
        /// </summary>
        [Description("e All Generation Radio Types")] eAllGenerationRadioTypes = 54L << 19,
        [Description("Ebric")] Ebric = 55L << 19,
        [Description("Eclipse")] Eclipse = 56L << 19,
        [Description("EDACS")] EDACS = 57L << 19,
        [Description("e Legacy P25 Portable Laurel")] eLegacyP25PortableLaurel = 58L << 19,
        [Description("e MT Vertex Series")] eMTVertexSeries = 59L << 19,
        [Description("e P25 Portable")] eP25Portable = 60L << 19,
        [Description("e P7 K Vertex Plus")] eP7KVertexPlus = 61L << 19,
        [Description("EPH")] EPH = 62L << 19,
        [Description("EPN")] EPN = 63L << 19,
        [Description("EPRD")] EPRD = 64L << 19,
        [Description("EPREC")] EPREC = 65L << 19,
        [Description("Espree")] Espree = 66L << 19,
        [Description("e Type")] eType = 67L << 19,
        [Description("e XCC Portable")] eXCCPortable = 68L << 19,
        [Description("e X Generation Radio Types")] eXGenerationRadioTypes = 69L << 19,
        /// <summary>
        /// The counter skips 70, 71 and 72 because these three members are unions of model bits.
        /// eXLMobileRadioTypes is (1 &lt;&lt; 12) | (1 &lt;&lt; 17) = 4096 + 131072 = 135168, so a
        /// value holding either XL-200M bit gives a nonzero result for (value &amp;
        /// eXLMobileRadioTypes).
        /// </summary>
        [Description("e XL Mobile Radio Types")] eXLMobileRadioTypes = ID_XL200M_Radio | ID_XL200M_NoRFDSP_Radio,
        /// <summary>
        /// eXLPortable is 2048 + 8192 + 32768 + 65536 = 108544, setting bits 11, 13, 15 and 16.
        /// HasFlag(eXLPortable) needs all four bits, while a nonzero AND needs just one of them.
        /// </summary>
        [Description("e XL Portable")] eXLPortable = ID_XL200_Radio | ID_XL185P_Radio | ID_XL200P_NoRFDSP_Radio | ID_RADIO02_Radio,
        /// <summary>
        /// Adding bits 14 and 18 to both groups yields every bit from 11 to 18: 524288 - 2048 =
        /// 522240.
        /// </summary>
        [Description("e XL Type")] eXLType = eXLPortable | eXLMobileRadioTypes | ID_XLCH200_Radio | ID_XL200CH_NoRFDSP_Radio,
        /// <summary>
        /// Counting resumes at 73, so FourKMobile is 73 &lt;&lt; 19 = 38273024.
        /// </summary>
        [Description("Four K Mobile")] FourKMobile = 73L << 19,
        [Description("hilo Iden Dual Mrk Desk Tablet")] hiloIdenDualMrkDeskTablet = 74L << 19,
        [Description("ICS ALL")] ICS_ALL = 75L << 19,
        [Description("Ion")] Ion = 76L << 19,
        [Description("Iv")] Iv = 77L << 19,
        [Description("Jedi")] Jedi = 78L << 19,
        [Description("JPD2")] JPD2 = 79L << 19,
        [Description("JPDD")] JPDD = 80L << 19,
        [Description("JPE700 E")] JPE700E = 81L << 19,
        [Description("Legacy")] Legacy = 82L << 19,
        [Description("Light")] Light = 83L << 19,
        [Description("Lion")] Lion = 84L << 19,
        [Description("LPE10 XX")] LPE10XX = 85L << 19,
        [Description("LPM24 XX")] LPM24XX = 86L << 19,
        [Description("LPM25 XX")] LPM25XX = 87L << 19,
        [Description("LPR44 XX")] LPR44XX = 88L << 19,
        [Description("LPR45 XX")] LPR45XX = 89L << 19,
        [Description("LPR46 XX")] LPR46XX = 90L << 19,
        [Description("LPR48 XX")] LPR48XX = 91L << 19,
        [Description("LTR")] LTR = 92L << 19,
        [Description("M Hz800")] MHz800 = 93L << 19,
        [Description("Motorola CAME Ncaps")] MotorolaCAMENcaps = 94L << 19,
        [Description("NE")] NE = 95L << 19,
        [Description("New")] New = 96L << 19,
        /// <summary>
        /// NoErrorForStandardRadios is counter 97 (97 &lt;&lt; 19 = 50855936), not 0, so it does
        /// not behave like NoError.
        /// </summary>
        [Description("No Error For Standard Radios")] NoErrorForStandardRadios = 97L << 19,
        [Description("Non Responsive0406116418002900")] NonResponsive0406116418002900 = 98L << 19,
        [Description("Orion")] Orion = 99L << 19,
        [Description("P25")] P25 = 100L << 19,
        [Description("P25 800")] P25_800 = 101L << 19,
        [Description("P25 ALL")] P25_ALL = 102L << 19,
        [Description("P25 Personalaties")] P25Personalaties = 103L << 19,
        [Description("P25 WV")] P25WV = 104L << 19,
        [Description("P5300 Radios")] P5300Radios = 105L << 19,
        [Description("P7300 Radios")] P7300Radios = 106L << 19,
        [Description("Pace Setter")] PaceSetter = 107L << 19,
        [Description("Peak")] Peak = 108L << 19,
        [Description("Pegasus")] Pegasus = 109L << 19,
        [Description("Pegasus PLUS")] Pegasus_PLUS = 110L << 19,
        [Description("PM")] PM = 111L << 19,
        [Description("Portable Radio")] PortableRadio = 112L << 19,
        [Description("Pro GUI Error Handling")] ProGUIErrorHandling = 113L << 19,
        [Description("Pro Voice")] ProVoice = 114L << 19,
        /// <summary>
        /// RADIO_LIST_NULL is the nonzero counter 115 &lt;&lt; 19, distinct from the zero-valued
        /// NONE and None.
        /// </summary>
        [Description("RADIO LIST NULL")] RADIO_LIST_NULL = 115L << 19,
        [Description("Radios With Visibility And Enable")] RadiosWithVisibilityAndEnable = 116L << 19,
        /// <summary>
        /// ReservedBits11And12 is 117 &lt;&lt; 19, setting bits 19, 21, 23, 24 and 25. It includes
        /// neither bit 11 nor bit 12.
        /// </summary>
        [Description("Reserved Bits11 And12")] ReservedBits11And12 = 117L << 19,
        [Description("RESM")] RESM = 118L << 19,
        [Description("RLN")] RLN = 119L << 19,
        [Description("RP25")] RP25 = 120L << 19,
        [Description("RPM")] RPM = 121L << 19,
        [Description("RP Mi Tit APX")] RPMiTitAPX = 122L << 19,
        [Description("RZA")] RZA = 123L << 19,
        [Description("RZAM")] RZAM = 124L << 19,
        [Description("Sentry Radios")] SentryRadios = 125L << 19,
        [Description("Serialization")] Serialization = 126L << 19,
        /// <summary>
        /// ShowErrorForAll is another 0 alias and occupies slot 127, so SLP continues at 128
        /// &lt;&lt; 19. Like the other zero names, it makes HasFlag true for every value.
        /// </summary>
        [Description("Show Error For All")] ShowErrorForAll = ALL_Radio,
        [Description("SLP")] SLP = 128L << 19,
        [Description("Standard Radios")] StandardRadios = 129L << 19,
        [Description("SUPPORTED RADIO MPA")] SUPPORTED_RADIO_MPA = 130L << 19,
        [Description("SUPPORTED RADIO MPA MOB200")] SUPPORTED_RADIO_MPA_MOB200 = 131L << 19,
        [Description("SUPPORTED RADIO XG100")] SUPPORTED_RADIO_XG100 = 132L << 19,
        [Description("SUPPORTED RADIO XL200")] SUPPORTED_RADIO_XL200 = 133L << 19,
        [Description("SUPPORTED RADIO XL200 M")] SUPPORTED_RADIO_XL200M = 134L << 19,
        [Description("SW AND XTL Without Wifi")] SW_AND_XTLWithoutWifi = 135L << 19,
        [Description("Tetra")] Tetra = 136L << 19,
        [Description("TITAN")] TITAN = 137L << 19,
        [Description("TRIDENTCP1 G1")] TRIDENTCP1G1 = 138L << 19,
        [Description("Trunking Support")] TrunkingSupport = 139L << 19,
        [Description("Unitycmb")] Unitycmb = 140L << 19,
        [Description("VCM150")] VCM150 = 141L << 19,
        [Description("Viper")] Viper = 142L << 19,
        [Description("VRM030")] VRM030 = 143L << 19,
        [Description("VRM050")] VRM050 = 144L << 19,
        [Description("VRM150")] VRM150 = 145L << 19,
        [Description("X10 Plus")] X10Plus = 146L << 19,
        [Description("X25 X75 X100")] X25_X75X100 = 147L << 19,
        [Description("X25 M X75 XG100")] X25M_X75XG100 = 148L << 19,
        [Description("XE300 E")] XE300E = 149L << 19,
        [Description("XG1")] XG1 = 150L << 19,
        [Description("XG100 F")] XG100F = 151L << 19,
        /// <summary>
        /// XG100M occupies slot 152 but equals (1 &lt;&lt; 9) | (1 &lt;&lt; 10) = 512 + 1024 =
        /// 1536, the union of both XG-100 mobile bits. XG100M_XG100P and XG100P are counters 153
        /// and 154 and share no bits with it.
        /// </summary>
        [Description("XG100 M")] XG100M = ID_XG100M_CH721_Radio | ID_XG100M_CH100_Radio,
        [Description("XG100 M XG100 P")] XG100M_XG100P = 153L << 19,
        [Description("XG100 P")] XG100P = 154L << 19,
        [Description("XG100 P XG100 M XL185 P 22 DAUGUST2014")] XG100P_XG100M_XL185P_22DAUGUST2014 = 155L << 19,
        [Description("XG100 P XG100 M XL185 P 4 MAY 2015")] XG100P_XG100M_XL185P_4_MAY_2015 = 156L << 19,
        [Description("XG100 PA")] XG100PA = 157L << 19,
        [Description("XG100 P Both Band")] XG100PBothBand = 158L << 19,
        [Description("XG100pe")] XG100pe = 159L << 19,
        [Description("XG100 P Flag Supported")] XG100PFlagSupported = 160L << 19,
        [Description("XG100 P Legacy")] XG100PLegacy = 161L << 19,
        [Description("XG100 P Legacy BK")] XG100PLegacyBK = 162L << 19,
        [Description("XG100 PP")] XG100PP = 163L << 19,
        [Description("XG200")] XG200 = 164L << 19,
        [Description("XG25")] XG25 = 165L << 19,
        [Description("XG25 ATEX")] XG25ATEX = 166L << 19,
        [Description("XG25 P")] XG25P = 167L << 19,
        [Description("Xg25 S")] Xg25S = 168L << 19,
        [Description("XG50 P")] XG50P = 169L << 19,
        [Description("XG75")] XG75 = 170L << 19,
        [Description("XG75 E")] XG75E = 171L << 19,
        [Description("XG75 P")] XG75P = 172L << 19,
        [Description("XG75 PE")] XG75PE = 173L << 19,
        [Description("XG75pe")] XG75pe = 174L << 19,
        [Description("XG75 XL75 Secp")] XG75XL75Secp = 175L << 19,
        [Description("XL")] XL = 176L << 19,
        [Description("XL185 M")] XL185M = 177L << 19,
        [Description("XL185 P1")] XL185P1 = 178L << 19,
        [Description("XL185 Radios")] XL185Radios = 179L << 19,
        [Description("XL200 BODYCAM")] XL200BODYCAM = 180L << 19,
        [Description("XL200 DASHCAM")] XL200DASHCAM = 181L << 19,
        [Description("XL200 P1")] XL200P1 = 182L << 19,
        [Description("XL200 SPORTCAR")] XL200SPORTCAR = 183L << 19,
        [Description("XL200 W")] XL200W = 184L << 19,
        /// <summary>
        /// XL_Mobile, XL_Portable and XLMobile fill slots 185 to 187 as aliases of the XL groups.
        /// XL_Mobile, XLMobile and eXLMobileRadioTypes are all 135168 despite different Description
        /// texts, so the text shown for 135168 depends on which name the value maps back to.
        /// </summary>
        [Description("XL Mobile")] XL_Mobile = eXLMobileRadioTypes,
        [Description("XL Portable")] XL_Portable = eXLPortable,
        [Description("XL Mobile")] XLMobile = eXLMobileRadioTypes,
        [Description("XL Tablet")] XLTablet = 188L << 19,
        [Description("Xl To150 Pk")] XlTo150Pk = 189L << 19,
        [Description("Xl To250 Py")] XlTo250Py = 190L << 19,
        /// <summary>
        /// XlTypes fills slot 191 as an alias of eXLType, 522240.
        /// </summary>
        [Description("Xl Types")] XlTypes = eXLType,
        [Description("XLZ")] XLZ = 192L << 19,
        [Description("XM20")] XM20 = 193L << 19,
        [Description("XM400 P")] XM400P = 194L << 19,
        [Description("XTL5000")] XTL5000 = 195L << 19,
        [Description("XTL 1500")] XTL_1500 = 196L << 19,
        [Description("XTL 2500")] XTL_2500 = 197L << 19,
        [Description("XTL 5000 Original")] XTL_5000_Original = 198L << 19,
        [Description("XTL 5000 PHC")] XTL_5000_PHC = 199L << 19,
        [Description("XTL XTS Astro")] XTL_XTS_Astro = 200L << 19,
        /// <summary>
        /// Counters end at 201 &lt;&lt; 19 = 105381888. The L suffix makes each shift a long,
        /// whereas an int shift such as 1 &lt;&lt; 31 would already be negative.
        /// </summary>
        [Description("XTL With Wifi")] XTLWithWifi = 201L << 19,

    }
}
