namespace RPM2_ViewModel
{
    /// <summary>
    /// Compare orders of the router configuration lists.
    /// </summary>
    public enum CompareTag
    {
        RouterConfigPortsForwardedList = 1,
        RouterConfigMacReservationList,
        RouterConfigDHCPAddressSpace24,
        RouterConfigDHCPAddressSpace8
    }
}
