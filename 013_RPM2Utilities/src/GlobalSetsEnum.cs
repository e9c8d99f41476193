using System.ComponentModel;

namespace RPM2_Utilities
{
    /// <summary>
    /// Enumeration of global sets type.
    /// </summary>
    public enum GlobalSetsEnum
    {
        /// <summary>
        /// Enumerated value for global sets.
        /// </summary>
        [Description("Global Sets")]
        GlobalSets,

        /// <summary>
        /// Enumerated value for no global sets.
        /// </summary>
        [Description("No Global Sets")]
        NoGlobalSets,

        /// <summary>
        /// Enumerated value for Global Trunk Freq Sets.
        /// </summary>
        [Description("Global Trunked Frequency")]
        GlobalTFSGridView,

        /// <summary>
        /// Enumerated value for No Global Trunk Freq Sets.
        /// </summary>
        [Description("No Global Trunked Frequency")]
        NoGlobalTrunkFreqSet,

        /// <summary>
        /// Enumerated value for Detailed Global Trunk Freq Set.
        /// </summary>
        [Description("Deatailed Global Trunked Frequency")]
        GlobalTrunkFrequencyDetailedPageViewModel,

        /// <summary>
        /// Enumerated value for Global Conv Freq Sets.
        /// </summary>
        [Description("Global Conventional Frequency")]
        GlobalCFSGridView,

        /// <summary>
        /// Enumerated value for No Global Conv Freq Sets.
        /// </summary>
        [Description("No Global Conventional Frequency")]
        NoGlobalConventionalFrequencySet,

        /// <summary>
        /// Enumerated value for Detailed Global Conv Freq Set.
        /// </summary>
        [Description("Detailed Global Conventional Frequency")]
        GlobalConvFrequencyDetailedPageViewModel,

        /// <summary>
        /// Enumerated value for Global Default Channel IDEN Freq Sets.
        /// </summary>
        [Description("Global Default Channel IDEN Frequency")]
        GlobalDefaultChannelIDENSetsGridView,

        /// <summary>
        /// Enumerated value for No Global Default Channel IDEN Freq Sets.
        /// </summary>
        [Description("No Global DefaultChannelIDEN Frequency")]
        NoGlobalDefaultChannelIDENFrequencySet,

        /// <summary>
        /// Enumerated value for Detailed Global Default Channel IDEN Freq Set.
        /// </summary>
        [Description("Detailed Global DefaultChannelIDEN Frequency")]
        GlobalDefaultChannelIDENDetailedPageViewModel,

        /// <summary>
        /// Enumerated value for Global P25 Conv Freq Sets.
        /// </summary>
        [Description("Global P25 Conventional Frequency")]
        GlobalP25CFSGridView,

        /// <summary>
        /// Enumerated value for No Global P25 Conv Freq Sets.
        /// </summary>
        [Description("No Global P25 Conventional Frequency")]
        NoGlobalP25ConventionalFrequencySet,

        /// <summary>
        /// Enumerated value for Detailed Global P25Conv Freq Set.
        /// </summary>
        [Description("Detailed Global P25Conventional Frequency")]
        GlobalP25ConvFrequencyDetailedPageViewModel,

        /// <summary>
        /// Enumerated value for Global P25 Group Sets.
        /// </summary>
        [Description("Global P25 Group")]
        GlobalP25GroupSetsGridView,

        /// <summary>
        /// Enumerated value for No Global P25 Group Sets.
        /// </summary>
        [Description("No Global P25 Group")]
        NoGlobalP25GroupSetsGridView,

        /// <summary>
        /// Enumerated value for Detailed Global P25 Group Set.
        /// </summary>
        [Description("Detailed Global P25 Group Set")]
        GlobalP25GroupSetDetailedPageView,

        /// <summary>
        /// Enumerated value for Global Edacs Ip Group Sets.
        /// </summary>
        [Description("Global Edacs Ip Group")]
        GlobalEdacsIpGroupSetsGridView,

        /// <summary>
        /// Enumerated value for No Global Edacs Ip Group Sets.
        /// </summary>
        [Description("No Global Edacs Ip Group")]
        NoGlobalEdacsIpGroupSetsGridView,

        /// <summary>
        /// Enumerated value for Detailed Global Edacs Ip Group Set.
        /// </summary>
        [Description("Detailed Global Edacs Ip Group Set")]
        GlobalEdacsIpGroupSetDetailedPageView,


        /// <summary>
        /// Enumerated value for Global Edacs Group Sets.
        /// </summary>
        [Description("Global Edacs Group")]
        GlobalEdacsGroupSetsGridView,

        /// <summary>
        /// Enumerated value for No Global Edacs Group Sets.
        /// </summary>
        [Description("No Global Edacs Group")]
        NoGlobalEdacsGroupSetsGridView,

        /// <summary>
        /// Enumerated value for Detailed Global Edacs Group Set.
        /// </summary>
        [Description("Detailed Global Edacs Group Set")]
        GlobalEdacsGroupSetDetailedPageView,

        /// <summary>
        /// Enumerated value for Global Phone Call Set.
        /// </summary>
        [Description("Global Phone Call Set Grid")]
        GlobalPhoneCallSetGridView,

        /// <summary>
        /// Enumerated value for No Global Phone Call Set.
        /// </summary>
        [Description("No Global Phone Calls Grid")]
        NoGlobalPhoneCallSetGridView,

        /// <summary>
        /// Enumerated value for Detailed Global Phone Call Set.
        /// </summary>
        [Description("Detailed Global Phone Call Set")]
        GlobalPhoneCallSetDetailedPageView,

        /// <summary>
        /// Enumerated value for Global Individual Call Set.
        /// </summary>
        [Description("Global Individual Call")]
        GlobalIndividualCallSetGridView,

        /// <summary>
        /// Enumerated value for No Global Individual Call Set.
        /// </summary>
        [Description("No Global Individual Call")]
        NoGlobalIndividualCallSet,

        /// <summary>
        /// Enumerated value for Detailed Global Individual Call Set.
        /// </summary>
        [Description("Detailed Global Individual Call Set")]
        GlobalIndividualCallSetDetailedPageView,
        // Names the other parts use for this enum (aliases of the members above, or new members).
        [Description("CFS")] CFS = 29,
        [Description("EDACSGS")] EDACSGS = 30,
        [Description("EIPGS")] EIPGS = 31,
        [Description("ICALL")] ICALL = 32,
        [Description("IDEN")] IDEN = 33,
        [Description("P25 CFS")] P25CFS = 34,
        [Description("P25 GS")] P25GS = 35,
        [Description("PHONE")] PHONE = 36,
        [Description("TFS")] TFS = 37,
    }

    
}
