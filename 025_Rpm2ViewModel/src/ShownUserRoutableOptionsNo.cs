namespace RPM2_ViewModel
{
    /// <summary>
    /// Numbers of the user-routable menu items a programmable menu option can show.
    /// </summary>
    public enum ShownUserRoutableOptionsNo
    {
        Image,
        PatchScanList,
        Radio,
        SiteList,
        AbbreviatedGSSID,
        ZoneCAlias,
        ZoneList,
        Unit,
        ChannelSelectOption,
        TGroup,
        WhoCalledFleet,
        Site,
        ScanStatus,
        NeighbourChannelSelect,
        TalkgroupList,
        UUID
    }
}
