/*
 * Holds network settings for one configuration as public fields with no behaviour of their own.
 * There are feature-support flags, Ethernet and Wi-Fi addresses, user routing values, telephone
 * link status flags and a vendor id. Five ArrayList collections hold repeated entries such as
 * access points and routes. Other code must fill and read every field directly, since nothing here
 * checks that the values are consistent.
 */
using System.Collections;

internal class CNetworkConfig
{
    public bool mEthernetSupported;
    public bool mWifiSupported;
    public bool mSecondaryDNSSupported;
    public bool mDynamicPriorityRouteSupported;
    public bool mUserRoutingSupported;
    public bool mIpv6Supported;
    public bool mUserAccessSupported;
    public bool mGpsPriorityRouteSupported;
    public bool mNmeaUdpStreamingSupported;

    /// <summary>
    /// Addresses, masks and lease time are each kept as a 32-bit unsigned integer; this class does
    /// not fix the byte order.
    /// </summary>
    public uint mEthernetIpAddress;
    public uint mEthernetSubnetMask;
    public uint mEthernetGateway;
    public uint mEthernetPrimaryDNSServer;
    public uint mEthernetSecondaryDNSServer;
    public uint mEthernetDhcpAutoIpAddress;
    public uint mEthernetDhcpAutoSubnetMask;
    public uint mEthernetDhcpSuggestLeaseTime;

    public uint mWifiIpAddress;

    public bool mEthernetEnabled;
    public bool mWifiAccessPointEnabled;

    public uint mUserRoutingDestination;
    public uint mUserRoutingGateway;

    public bool mTelephoneTCPIPInitialized;
    public bool mTelephonePppInit;
    public bool mTelephoneDhcpInit;
    public bool mTelephoneDhcpBound;
    public bool mTelephoneInterfaceInitialized;
    public bool mTelephoneInterfaceChainExists;
    public bool mTelephonePortalExists;
    public bool mTelephonePsInterfaceExists;
    public bool mAutologonDisabled;

    public bool mTelephonePppPhyUp;
    public bool mTelephonePppAvailable;
    public bool mTelephonePppAuthenticated;
    public uint mVendorId;
    public bool mTelephonePppConnected;

    public bool mIsEthernetWifiMutuallyExclusive;
    public bool mPriorityRouteSupported;
    public bool mIPSecSupported;
    public bool mHttpOverIPSecSupported;

    /// <summary>
    /// Each list is created empty with the instance, so it is non-null unless reassigned; element
    /// types are not fixed here.
    /// </summary>
    public ArrayList mAccessPoints = new ArrayList();
    public ArrayList mSecondAccessPoints = new ArrayList();
    public ArrayList mPortForwarding = new ArrayList();
    public ArrayList mMacAddressReservation = new ArrayList();
    public ArrayList mUserRoutes = new ArrayList();
}
