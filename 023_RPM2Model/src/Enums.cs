/*
 * Numeric codes for system, set and list types and for radio models, where many extra names are
 * declared as aliases of one canonical value, so text in any of those spellings parses to the same
 * code and compares equal to it.
 */
namespace RPM2_Model
{
    /// <summary>
    /// Because several names share each of the values 0 to 8, ToString on such a value yields one
    /// of its names with no guaranteed choice; compare and store these by value rather than by
    /// name.
    /// </summary>
    public enum ModelSystemType
    {
        /// <summary>
        /// Only 0 to 8 are canonical codes; for example EDACS, LBT and ANALOG_TRUNK all equal
        /// TRUNKED (0), and SmartNet equals P25TRKSYS (5).
        /// </summary>
        TRUNKED = 0,
        CONVENTIONAL = 1,
        GEMARC = 2,
        P25CONVSYS = 3,
        EASYS = 4,
        P25TRKSYS = 5,
        OPENSKYSYS = 6,
        BEONSYS = 7,
        MCPTTSYS = 8,
        // other names of the same system types, and types this model has no class for
        CONV = CONVENTIONAL, Conv = CONVENTIONAL, ConvSys = CONVENTIONAL, Conventional = CONVENTIONAL, ConventionalSystem = CONVENTIONAL,
        CONVENTIONAL_SYSTEM = CONVENTIONAL, ANALOG_CONV = CONVENTIONAL, Analog = CONVENTIONAL,
        P25Conv = P25CONVSYS, P25C = P25CONVSYS, P25Conventional = P25CONVSYS, P25ConventionalSystem = P25CONVSYS,
        P25_CONV = P25CONVSYS, P25_CONVENTIONAL_SYSTEM = P25CONVSYS, ConventionalP25 = P25CONVSYS, ConvP25Sys = P25CONVSYS,
        DIGITAL_CONV = P25CONVSYS,
        P25Trunk = P25TRKSYS, P25T = P25TRKSYS, P25TRUNK = P25TRKSYS, P25Trunked = P25TRKSYS, P25TrunkedSystem = P25TRKSYS,
        P25_TRK = P25TRKSYS, P25_TRUNKED_SYSTEM = P25TRKSYS, P25TrunkSystemModel = P25TRKSYS, TrunkP25 = P25TRKSYS,
        DIGITAL_TRUNK = P25TRKSYS, P25Ted = P25TRKSYS, SmartNet = P25TRKSYS,
        EDACS = TRUNKED, Edacs = TRUNKED, EdacsSys = TRUNKED, EDACSSystem = TRUNKED, EDACSSystemModel = TRUNKED,
        EDACS_SYSTEM = TRUNKED, EDACSTRKSYS = TRUNKED, EDACS_MASTER = TRUNKED, ANALOG_TRUNK = TRUNKED, Trunking = TRUNKED,
        LBT = TRUNKED,
        EDACSIP = EASYS, EdacsIP = EASYS, EDACSIPSystem = EASYS, EDACSIPSystemModel = EASYS, EDACSIP_SYSTEM = EASYS,
        EDACSIP_TRUNK = EASYS, EDACS_IP = EASYS, Type_EDACSIP = EASYS, IP = EASYS,
        BEON = BEONSYS, BeOn = BEONSYS, Beon = BEONSYS, P25V = BEONSYS,
        MCPTT = MCPTTSYS,
        OpenSky = OPENSKYSYS,
        /// <summary>
        /// From here on each member gets its own value, 9 to 17; a new canonical member must take a
        /// value not yet used, or it silently becomes an alias of an existing one.
        /// </summary>
        HORIZONIADEF = 9, AnalogSat = 10, DigitalSat = 11, Mix = 12, SIT = 13, SKY_SR = 14, VSP = 15, VehicularAdapterSystemModel = 16,
        P25TrkDcrdQPSKGHz = 17
    }

    /// <summary>
    /// Same scheme as ModelSystemType: 0 to 13 are canonical and the names after them are aliases;
    /// P25Trunk here equals TRUNK, whereas ModelSystemType.P25Trunk equals P25TRKSYS.
    /// </summary>
    public enum ModelSetType
    {
        TRUNK = 0,
        CONV = 1,
        EGROUP = 2,
        PHONE = 3,
        ICALL = 4,
        SPCALL = 5,
        GMC_GRP = 6,
        GMC_SPC = 7,
        P25CONV = 8,
        P25GROUP = 9,
        EAGROUP = 10,
        OPENSKY = 11,
        IDEN = 12,
        BEON = 13,
        // other names of the same set types
        Conv = CONV, ConvFrequency = CONV, ConvSet = CONV, ConvSets = CONV, Conventional = CONV,
        ConventionalP25 = P25CONV, P25CONV_FREQSET = P25CONV, P25Conv = P25CONV, P25ConvFrequency = P25CONV, P25ConvSet = P25CONV,
        P25Sets = P25CONV,
        DCIdenSet = IDEN, DefaultChannelIden = IDEN, DefaultIdenSet = IDEN, Iden = IDEN, EdacsIdenSets = IDEN,
        EDACS = EGROUP, Edacs = EGROUP, EdacsGSets = EGROUP, EdacsGroup = EGROUP, EdacsGroupSet = EGROUP,
        EDACSIP = EAGROUP, EdacsIp = EAGROUP, EdacsIpGSets = EAGROUP, EdacsIpGroup = EAGROUP, EdacsIpGroupSet = EAGROUP,
        EdacsIpGroupSetModel = EAGROUP,
        ICallSet = ICALL, IndividualCall = ICALL, IndividualCallsSets = ICALL, WCALL = ICALL,
        P25GSets = P25GROUP, P25Group = P25GROUP, P25GroupSet = P25GROUP,
        PCallSet = PHONE, PhoneCall = PHONE, PhoneCallSets = PHONE, phone = PHONE,
        Trunk = TRUNK, TrunkSet = TRUNK, TrunkSets = TRUNK, P25Trunk = TRUNK
    }

    public enum ModelListType
    {
        P25WAN = 0,
        SITEALIAS = 1,
        USERALIAS = 2,
        // other names of the same lists; Radio, ZoneSet and GroupSet name global lists of their own
        P25WanList = P25WAN, p25wanlist = P25WAN, WANList = P25WAN, AllNetworks = P25WAN, Normal = P25WAN, Programming = P25WAN,
        SiteAliasList = SITEALIAS, sitelist = SITEALIAS, BaseList = SITEALIAS, Global = SITEALIAS, Predefined = SITEALIAS,
        UserAliasList = USERALIAS, USERALIASLIST = USERALIAS,
        /// <summary>
        /// Radio, ZoneSet and GroupSet take 3, 4 and 5, distinct from the three canonical lists 0
        /// to 2.
        /// </summary>
        Radio = 3, ZoneSet = 4, GroupSet = 5
    }

    /// <summary>
    /// This enum is used for getting current radio type
    /// </summary>
    public enum RadioTypes
    {
        /// <summary>
        /// Values are implicit, so XG75 is 0, XG25 is 1 and XG100 is 2; inserting a member before
        /// XG100 would shift its value.
        /// </summary>
        XG75 = 0,
        XG25,
        XG100
    }
}
