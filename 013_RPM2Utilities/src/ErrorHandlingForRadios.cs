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
        ID_XL200CH_NoRFDSP_Radio = 1 << 18

    }
}
