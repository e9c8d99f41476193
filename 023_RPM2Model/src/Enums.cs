namespace RPM2_Model
{
    /// <summary>
    /// Numbers are set explicitly so stored values keep their meaning if members are reordered.
    /// </summary>
    public enum ModelSystemType
    {
        TRUNKED = 0,
        CONVENTIONAL = 1,
        GEMARC = 2,
        P25CONVSYS = 3,
        EASYS = 4,
        P25TRKSYS = 5,
        OPENSKYSYS = 6,
        BEONSYS = 7,
        MCPTTSYS = 8
    }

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
        BEON = 13
    }

    public enum ModelListType
    {
        P25WAN = 0,
        SITEALIAS = 1,
        USERALIAS = 2
    }

    /// <summary>
    /// This enum is used for getting current radio type
    /// </summary>
    public enum RadioTypes
    {
        XG75 = 0,
        XG25,
        XG100
    }
}
