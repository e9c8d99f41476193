namespace RPM2_ViewModel
{
    /// <summary>
    /// Kinds of list; the numbers match ModelListType. Other names of the same kinds alias them.
    /// </summary>
    public enum ListType
    {
        P25WAN = 0,
        SITEALIAS = 1,
        USERALIAS = 2,
        Radio = 3,
        ZoneSet = 4,
        GroupSet = 5,
        BaseP25WAN = P25WAN,
        Global = SITEALIAS,
        P25WANLists = P25WAN,
        site = SITEALIAS,
        SiteAliasList = SITEALIAS,
        SiteLists = SITEALIAS,
        UserAlias = USERALIAS,
        UserAliasList = USERALIAS,
        UserAliasLists = USERALIAS,
        WANList = P25WAN
    }
}
