/*
 * Gives get and set access to fields of Eclipse buttons, status icon options, network
 * configurations, switches, aliases, bandset data configs, locks and Iden rows. Nearly every pair
 * copies one field in or out with no check and no side effect. The exceptions are the Iden number
 * and the NAC, which are clamped both when set and when read, and a read writes the clamped value
 * back. SerializeDataConfig uses bit 0 of the archive mode to choose between writing and reading,
 * and moves the same seven fields in one fixed order. The critical section helpers share the
 * monitor object that InitCriticalSection stores in m_sect, so that call must come before any lock
 * or unlock; SetIdenData sorts Iden rows in place by numeric Order, and CalculateFrequency turns
 * numeric text into a channel offset from 60.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using RPM2_ViewModel;

internal partial class Module1
{
    #region Eclipse button

    /// <summary>
    /// Accessors give direct access to the public fields with no checks, so any value, including
    /// negative coordinates, is stored as given.
    /// </summary>
    internal static double GetButtonXLocation(CEclipseButton button)
    {
        return button.m_xLoc;
    }

    internal static void SetButtonXLocation(CEclipseButton button, double val)
    {
        button.m_xLoc = val;
    }

    internal static double GetButtonYLocation(CEclipseButton button)
    {
        return button.m_yLoc;
    }

    internal static void SetButtonYLocation(CEclipseButton button, double val)
    {
        button.m_yLoc = val;
    }

    internal static bool IsButtonFlipped(CEclipseButton button)
    {
        return button.m_bFlipped;
    }

    internal static void SetButtonFlipped(CEclipseButton button, bool val)
    {
        button.m_bFlipped = val;
    }

    /// <summary>
    /// The transition values are stored as given, with no unit conversion, and 0 is accepted, so
    /// whoever writes and whoever reads them must agree on the unit.
    /// </summary>
    internal static uint GetButtonKoffToKon(CEclipseButton button)
    {
        return button.m_koffToKon;
    }

    internal static void SetButtonKoffToKon(CEclipseButton button, uint val)
    {
        button.m_koffToKon = val;
    }

    internal static uint GetButtonKonToKoff(CEclipseButton button)
    {
        return button.m_konToKoff;
    }

    internal static void SetButtonKonToKoff(CEclipseButton button, uint val)
    {
        button.m_konToKoff = val;
    }

    #endregion

    #region Status icon option, programmable button, WPA item

    /// <summary>
    /// The index is returned unchecked, so a negative or out-of-range value reaches the caller as
    /// stored, and a caller that indexes an icon list with it must check it first.
    /// </summary>
    internal static int GetIconIndex(CProgrammableStatusIconOption option)
    {
        return option.m_nIconIndex;
    }

    internal static int GetOptionValue(CProgrammableStatusIconOption option)
    {
        return option.m_nOptionValue;
    }

    /// <summary>
    /// Counts whatever the programs list holds; it is never null because the field is created with
    /// the object.
    /// </summary>
    internal static int GetProgramCount(CEclipseProgButton button)
    {
        return button.programs.Count;
    }

    internal static int GetWpaItemId(CWpaItem item)
    {
        return item.m_id;
    }

    internal static void SetWpaItemId(CWpaItem item, int id)
    {
        // Nothing checks that the id is unique, so two WPA items can end up with the same id.
        item.m_id = id;
    }

    #endregion

    #region Network configuration

    /// <summary>
    /// Each supported flag in this region is its own bool, so setting one never changes another
    /// flag or any enabled flag; for example, clearing Wifi support leaves mWifiAccessPointEnabled
    /// as it was.
    /// </summary>
    internal static bool IsEthernetSupported(CNetworkConfig config)
    {
        return config.mEthernetSupported;
    }

    internal static void SetEthernetSupported(CNetworkConfig config, bool val)
    {
        config.mEthernetSupported = val;
    }

    internal static bool IsWifiSupported(CNetworkConfig config)
    {
        return config.mWifiSupported;
    }

    internal static void SetWifiSupported(CNetworkConfig config, bool val)
    {
        config.mWifiSupported = val;
    }

    /// <summary>
    /// Clearing this flag leaves mEthernetSecondaryDNSServer untouched, and its getter keeps
    /// returning the stored address.
    /// </summary>
    internal static bool IsSecondaryDNSSupported(CNetworkConfig config)
    {
        return config.mSecondaryDNSSupported;
    }

    internal static void SetSecondaryDNSSupported(CNetworkConfig config, bool val)
    {
        config.mSecondaryDNSSupported = val;
    }

    /// <summary>
    /// This flag is separate from mPriorityRouteSupported and mGpsPriorityRouteSupported, and each
    /// of the three route flags is read and written on its own.
    /// </summary>
    internal static bool IsDynamicPriorityRouteSupported(CNetworkConfig config)
    {
        return config.mDynamicPriorityRouteSupported;
    }

    internal static void SetDynamicPriorityRouteSupported(CNetworkConfig config, bool val)
    {
        config.mDynamicPriorityRouteSupported = val;
    }

    internal static bool IsUserRoutingSupported(CNetworkConfig config)
    {
        return config.mUserRoutingSupported;
    }

    internal static void SetUserRoutingSupported(CNetworkConfig config, bool val)
    {
        config.mUserRoutingSupported = val;
    }

    internal static bool IsIpv6Supported(CNetworkConfig config)
    {
        return config.mIpv6Supported;
    }

    internal static void SetIpv6Supported(CNetworkConfig config, bool val)
    {
        config.mIpv6Supported = val;
    }

    internal static bool IsUserAccessSupported(CNetworkConfig config)
    {
        return config.mUserAccessSupported;
    }

    internal static void SetUserAccessSupported(CNetworkConfig config, bool val)
    {
        config.mUserAccessSupported = val;
    }

    internal static bool IsGpsPriorityRouteSupported(CNetworkConfig config)
    {
        return config.mGpsPriorityRouteSupported;
    }

    internal static void SetGpsPriorityRouteSupported(CNetworkConfig config, bool val)
    {
        config.mGpsPriorityRouteSupported = val;
    }

    internal static bool IsNmeaUdpStreamingSupported(CNetworkConfig config)
    {
        return config.mNmeaUdpStreamingSupported;
    }

    internal static void SetNmeaUdpStreamingSupported(CNetworkConfig config, bool val)
    {
        config.mNmeaUdpStreamingSupported = val;
    }

    /// <summary>
    /// Each address is carried as one uint, and nothing here converts byte order or tests the
    /// value, so 0 and uint.MaxValue are stored and returned like any other address.
    /// </summary>
    internal static uint GetEthernetIpAddress(CNetworkConfig config)
    {
        return config.mEthernetIpAddress;
    }

    internal static void SetEthernetIpAddress(CNetworkConfig config, uint val)
    {
        config.mEthernetIpAddress = val;
    }

    /// <summary>
    /// Nothing checks that the mask has contiguous bits or suits the address, so the pair is stored
    /// exactly as the caller gives it.
    /// </summary>
    internal static uint GetEthernetSubnetMask(CNetworkConfig config)
    {
        return config.mEthernetSubnetMask;
    }

    internal static void SetEthernetSubnetMask(CNetworkConfig config, uint val)
    {
        config.mEthernetSubnetMask = val;
    }

    /// <summary>
    /// The gateway is not tested against the address and mask, so a gateway outside the subnet is
    /// accepted.
    /// </summary>
    internal static uint GetEthernetGateway(CNetworkConfig config)
    {
        return config.mEthernetGateway;
    }

    internal static void SetEthernetGateway(CNetworkConfig config, uint val)
    {
        config.mEthernetGateway = val;
    }

    internal static uint GetEthernetPrimaryDNSServer(CNetworkConfig config)
    {
        return config.mEthernetPrimaryDNSServer;
    }

    internal static void SetEthernetPrimaryDNSServer(CNetworkConfig config, uint val)
    {
        config.mEthernetPrimaryDNSServer = val;
    }

    internal static uint GetEthernetSecondaryDNSServer(CNetworkConfig config)
    {
        return config.mEthernetSecondaryDNSServer;
    }

    internal static void SetEthernetSecondaryDNSServer(CNetworkConfig config, uint val)
    {
        config.mEthernetSecondaryDNSServer = val;
    }

    /// <summary>
    /// This field is separate from mEthernetIpAddress, and setting either one leaves the other as
    /// it was, so the two can hold different addresses at the same time.
    /// </summary>
    internal static uint GetEthernetDhcpAutoIpAddress(CNetworkConfig config)
    {
        return config.mEthernetDhcpAutoIpAddress;
    }

    internal static void SetEthernetDhcpAutoIpAddress(CNetworkConfig config, uint val)
    {
        config.mEthernetDhcpAutoIpAddress = val;
    }

    internal static uint GetEthernetDhcpAutoSubnetMask(CNetworkConfig config)
    {
        return config.mEthernetDhcpAutoSubnetMask;
    }

    internal static void SetEthernetDhcpAutoSubnetMask(CNetworkConfig config, uint val)
    {
        config.mEthernetDhcpAutoSubnetMask = val;
    }

    /// <summary>
    /// There is no range check, so 0 and uint.MaxValue are both stored as given.
    /// </summary>
    internal static uint GetEthernetDhcpSuggestLeaseTime(CNetworkConfig config)
    {
        return config.mEthernetDhcpSuggestLeaseTime;
    }

    internal static void SetEthernetDhcpSuggestLeaseTime(CNetworkConfig config, uint val)
    {
        config.mEthernetDhcpSuggestLeaseTime = val;
    }

    /// <summary>
    /// This is independent of the Ethernet address, and the same value may be stored in both
    /// without any conflict check.
    /// </summary>
    internal static uint GetWifiIpAddress(CNetworkConfig config)
    {
        return config.mWifiIpAddress;
    }

    internal static void SetWifiIpAddress(CNetworkConfig config, uint val)
    {
        config.mWifiIpAddress = val;
    }

    /// <summary>
    /// The access point lists are created with the config object, so the count is zero rather than
    /// an exception when none were added.
    /// </summary>
    internal static int GetAccessPointCount(CNetworkConfig config)
    {
        return config.mAccessPoints.Count;
    }

    /// <summary>
    /// This is not checked against mEthernetSupported or mIsEthernetWifiMutuallyExclusive, so
    /// Ethernet can be marked enabled while it is unsupported or while a Wifi access point is
    /// enabled.
    /// </summary>
    internal static bool IsEthernetEnabled(CNetworkConfig config)
    {
        return config.mEthernetEnabled;
    }

    internal static void SetEthernetEnabled(CNetworkConfig config, bool val)
    {
        config.mEthernetEnabled = val;
    }

    internal static bool IsWifiAccessPointEnabled(CNetworkConfig config)
    {
        return config.mWifiAccessPointEnabled;
    }

    internal static void SetWifiAccessPointEnabled(CNetworkConfig config, bool val)
    {
        config.mWifiAccessPointEnabled = val;
    }

    /// <summary>
    /// The destination is stored even while mUserRoutingSupported is false, because neither routing
    /// accessor reads that flag.
    /// </summary>
    internal static uint GetUserRoutingDestination(CNetworkConfig config)
    {
        return config.mUserRoutingDestination;
    }

    internal static void SetUserRoutingDestination(CNetworkConfig config, uint val)
    {
        config.mUserRoutingDestination = val;
    }

    internal static uint GetUserRoutingGateway(CNetworkConfig config)
    {
        return config.mUserRoutingGateway;
    }

    internal static void SetUserRoutingGateway(CNetworkConfig config, uint val)
    {
        config.mUserRoutingGateway = val;
    }

    /// <summary>
    /// The telephone state flags from here on are separate bools. Setting one, such as PPP
    /// connected, sets none of the earlier steps, such as PPP init or DHCP bound, so any order
    /// among these states is kept only by the callers.
    /// </summary>
    internal static bool IsTelephoneTCPIPInitialized(CNetworkConfig config)
    {
        return config.mTelephoneTCPIPInitialized;
    }

    internal static void SetTelephoneTCPIPInitialized(CNetworkConfig config, bool val)
    {
        config.mTelephoneTCPIPInitialized = val;
    }

    internal static bool IsTelephonePppInit(CNetworkConfig config)
    {
        return config.mTelephonePppInit;
    }

    internal static void SetTelephonePppInit(CNetworkConfig config, bool val)
    {
        config.mTelephonePppInit = val;
    }

    internal static bool IsTelephoneDhcpInit(CNetworkConfig config)
    {
        return config.mTelephoneDhcpInit;
    }

    internal static void SetTelephoneDhcpInit(CNetworkConfig config, bool val)
    {
        config.mTelephoneDhcpInit = val;
    }

    internal static bool IsTelephoneDhcpBound(CNetworkConfig config)
    {
        return config.mTelephoneDhcpBound;
    }

    internal static void SetTelephoneDhcpBound(CNetworkConfig config, bool val)
    {
        config.mTelephoneDhcpBound = val;
    }

    internal static bool IsTelephoneInterfaceInitialized(CNetworkConfig config)
    {
        return config.mTelephoneInterfaceInitialized;
    }

    internal static void SetTelephoneInterfaceInitialized(CNetworkConfig config, bool val)
    {
        config.mTelephoneInterfaceInitialized = val;
    }

    internal static bool IsTelephoneInterfaceChainExists(CNetworkConfig config)
    {
        return config.mTelephoneInterfaceChainExists;
    }

    internal static void SetTelephoneInterfaceChainExists(CNetworkConfig config, bool val)
    {
        config.mTelephoneInterfaceChainExists = val;
    }

    internal static bool IsTelephonePortalExists(CNetworkConfig config)
    {
        return config.mTelephonePortalExists;
    }

    internal static void SetTelephonePortalExists(CNetworkConfig config, bool val)
    {
        config.mTelephonePortalExists = val;
    }

    internal static bool IsTelephonePsInterfaceExists(CNetworkConfig config)
    {
        return config.mTelephonePsInterfaceExists;
    }

    internal static void SetTelephonePsInterfaceExists(CNetworkConfig config, bool val)
    {
        config.mTelephonePsInterfaceExists = val;
    }

    /// <summary>
    /// mSecondAccessPoints is a different list from mAccessPoints, so the two counts are
    /// independent and either one can be zero while the other is not.
    /// </summary>
    internal static int GetSecondAccessPointCount(CNetworkConfig config)
    {
        return config.mSecondAccessPoints.Count;
    }

    internal static bool IsAutologonDisabled(CNetworkConfig config)
    {
        return config.mAutologonDisabled;
    }

    internal static void SetAutologonDisabled(CNetworkConfig config, bool val)
    {
        config.mAutologonDisabled = val;
    }

    internal static bool IsTelephonePppPhyUp(CNetworkConfig config)
    {
        return config.mTelephonePppPhyUp;
    }

    internal static void SetTelephonePppPhyUp(CNetworkConfig config, bool val)
    {
        config.mTelephonePppPhyUp = val;
    }

    internal static bool IsTelephonePppAvailable(CNetworkConfig config)
    {
        return config.mTelephonePppAvailable;
    }

    internal static void SetTelephonePppAvailable(CNetworkConfig config, bool val)
    {
        config.mTelephonePppAvailable = val;
    }

    internal static bool IsTelephonePppAuthenticated(CNetworkConfig config)
    {
        return config.mTelephonePppAuthenticated;
    }

    internal static void SetTelephonePppAuthenticated(CNetworkConfig config, bool val)
    {
        config.mTelephonePppAuthenticated = val;
    }

    /// <summary>
    /// The vendor id is stored and returned unchanged, with no lookup and no validation.
    /// </summary>
    internal static uint GetVendorId(CNetworkConfig config)
    {
        return config.mVendorId;
    }

    internal static void SetVendorId(CNetworkConfig config, uint val)
    {
        config.mVendorId = val;
    }

    /// <summary>
    /// The count is live: entries added to or removed from mPortForwarding later change what the
    /// next call returns, because no copy is kept.
    /// </summary>
    internal static int GetPortForwardingCount(CNetworkConfig config)
    {
        return config.mPortForwarding.Count;
    }

    internal static int GetMacAddressReservationCount(CNetworkConfig config)
    {
        return config.mMacAddressReservation.Count;
    }

    internal static int GetUserRouteCount(CNetworkConfig config)
    {
        return config.mUserRoutes.Count;
    }

    internal static bool IsTelephonePppConnected(CNetworkConfig config)
    {
        return config.mTelephonePppConnected;
    }

    internal static void SetTelephonePppConnected(CNetworkConfig config, bool val)
    {
        config.mTelephonePppConnected = val;
    }

    /// <summary>
    /// This only records the setting, and no setter here enforces it, so mEthernetEnabled and
    /// mWifiAccessPointEnabled may both be true while this flag is true.
    /// </summary>
    internal static bool IsEthernetWifiMutuallyExclusive(CNetworkConfig config)
    {
        return config.mIsEthernetWifiMutuallyExclusive;
    }

    internal static void SetEthernetWifiMutuallyExclusive(CNetworkConfig config, bool val)
    {
        config.mIsEthernetWifiMutuallyExclusive = val;
    }

    internal static bool IsPriorityRouteSupported(CNetworkConfig config)
    {
        return config.mPriorityRouteSupported;
    }

    internal static void SetPriorityRouteSupported(CNetworkConfig config, bool val)
    {
        config.mPriorityRouteSupported = val;
    }

    internal static bool IsIPSecSupported(CNetworkConfig config)
    {
        return config.mIPSecSupported;
    }

    internal static void SetIPSecSupported(CNetworkConfig config, bool val)
    {
        config.mIPSecSupported = val;
    }

    /// <summary>
    /// This does not depend on mIPSecSupported, and each flag is set alone, so this one can be true
    /// while IPSec support is false.
    /// </summary>
    internal static bool IsHttpOverIPSecSupported(CNetworkConfig config)
    {
        return config.mHttpOverIPSecSupported;
    }

    internal static void SetHttpOverIPSecSupported(CNetworkConfig config, bool val)
    {
        config.mHttpOverIPSecSupported = val;
    }

    #endregion

    #region Position value, switches, aliases

    /// <summary>
    /// A position is a byte, so only 0 to 255 fit, and a caller holding a wider value must narrow
    /// it before calling the setter.
    /// </summary>
    internal static byte GetPosition(CPositionValue value)
    {
        return value.position;
    }

    internal static void SetPosition(CPositionValue value, byte position)
    {
        value.position = position;
    }

    /// <summary>
    /// Callers get the live options list, so changes made through the returned list change the
    /// switch itself.
    /// </summary>
    internal static int GetSwitchOptionCount(CProgrammableSwitch programmableSwitch)
    {
        return programmableSwitch.options.Count;
    }

    internal static ArrayList GetSwitchOptions(CProgrammableSwitch programmableSwitch)
    {
        return programmableSwitch.options;
    }

    /// <summary>
    /// This returns the stored m_NumSwitches field as it is, without computing it from any list, so
    /// it holds whatever was last written to it.
    /// </summary>
    internal static int GetNumSwitches(CProgrammableSwitches switches)
    {
        return switches.m_NumSwitches;
    }

    internal static uint GetAliasId(CAlias alias)
    {
        return alias.m_Id;
    }

    /// <summary>
    /// Nothing checks for uniqueness across the alias list, so duplicate ids are stored.
    /// </summary>
    internal static void SetAliasId(CAlias alias, uint id)
    {
        alias.m_Id = id;
    }

    internal static int GetAliasCount(CAliasList aliasList)
    {
        // This counts m_AliasList as it stands and does not call InitializeAliasList first.
        return aliasList.m_AliasList.Count;
    }

    /// <summary>
    /// Passes false as the second argument; the meaning of that flag is defined by InitAliasList.
    /// </summary>
    internal static void InitializeAliasList(CAliasList aliasList)
    {
        InitAliasList(aliasList, false);
    }

    #endregion

    #region Bandset data

    /// <summary>
    /// Reads and writes must stay in the same field order and with the same types, or data loaded
    /// from an archive lands in the wrong fields.
    /// </summary>
    internal static void SerializeDataConfig(CeDataConfig config, CArchive archive)
    {
        // The archive is storing when its load flag is clear.
        if ((archive.m_nMode & 1) == 0)
        {
            // Values are written as they are held, without the clamping of SetIdenNumber or
            // SetNAC, so an out-of-range Iden number or NAC is archived unchanged.
            ArchiveWriteString(archive, config.m_strLabel);
            ArchiveWrite(archive, config.m_lIdenNumber);
            ArchiveWriteString(archive, config.m_strBaseFrequency);
            ArchiveWrite(archive, config.m_lZoneBaseFrequency);
            ArchiveWrite(archive, config.m_lNAC);
            ArchiveWrite(archive, config.m_charEData);
            ArchiveWrite(archive, config.m_charDataIndex);
        }
        else
        {
            // Loaded values go straight into the fields through ref, bypassing SetIdenNumber and
            // SetNAC, so a loaded Iden number of 0 or NAC of 5000 stays until GetIdenNumber or
            // GetNAC clamps it to 1 or 4095.
            ArchiveReadString(archive, ref config.m_strLabel);
            ArchiveRead(archive, ref config.m_lIdenNumber);
            ArchiveReadString(archive, ref config.m_strBaseFrequency);
            ArchiveRead(archive, ref config.m_lZoneBaseFrequency);
            ArchiveRead(archive, ref config.m_lNAC);
            ArchiveRead(archive, ref config.m_charEData);
            ArchiveRead(archive, ref config.m_charDataIndex);
        }
    }

    /// <summary>
    /// An Iden number below 1 is raised to 1 and written back, so reading can change the stored
    /// value.
    /// </summary>
    internal static int GetIdenNumber(CeDataConfig config)
    {
        if (config.m_lIdenNumber < 1) config.m_lIdenNumber = 1;
        return config.m_lIdenNumber;
    }

    /// <summary>
    /// Values below 1 are stored as 1; for example 0 or -5 both become 1.
    /// </summary>
    internal static void SetIdenNumber(CeDataConfig config, int val)
    {
        int temp;
        if (val >= 1)
        {
            temp = val;
        }
        else
        {
            temp = 1;
        }
        config.m_lIdenNumber = temp;
    }

    internal static int GetZoneBaseFrequency(CeDataConfig config)
    {
        // There is no range check here, unlike the Iden number and NAC accessors, so negative
        // values are kept.
        return config.m_lZoneBaseFrequency;
    }

    internal static void SetZoneBaseFrequency(CeDataConfig config, int val)
    {
        config.m_lZoneBaseFrequency = val;
    }

    /// <summary>
    /// A NAC above 4095 is lowered to 4095 and written back; negative values pass through
    /// unchanged.
    /// </summary>
    internal static int GetNAC(CeDataConfig config)
    {
        if (config.m_lNAC > 4095) config.m_lNAC = 4095;
        return config.m_lNAC;
    }

    /// <summary>
    /// Only the upper bound is enforced: 5000 is stored as 4095, while -1 is stored as -1.
    /// </summary>
    internal static void SetNAC(CeDataConfig config, int val)
    {
        int temp;
        if (val <= 4095)
        {
            temp = val;
        }
        else
        {
            temp = 4095;
        }
        val = temp;
        config.m_lNAC = val;
    }

    internal static byte GetEData(CeDataConfig config)
    {
        return config.m_charEData;
    }

    internal static void SetEData(CeDataConfig config, byte val)
    {
        config.m_charEData = val;
    }

    /// <summary>
    /// m_fSelected is not part of SerializeDataConfig, so a load leaves the flag as it was and a
    /// store does not record it.
    /// </summary>
    internal static bool IsSelected(CeDataConfig config)
    {
        return config.m_fSelected;
    }

    internal static void SetSelected(CeDataConfig config, bool val)
    {
        config.m_fSelected = val;
    }

    #endregion

    #region Synchronization

    /// <summary>
    /// Always reports success without touching the object or the previous count.
    /// </summary>
    internal static int UnlockSyncObject(CSyncObject syncObject, int count, ref int previousCount)
    {
        return 1;
    }

    internal static void DestroySingleLock(CSingleLock singleLock)
    {
        // This only unlocks through UnlockSingleLock and releases or resets nothing else.
        UnlockSingleLock(singleLock);
    }

    /// <summary>
    /// Returns the acquired flag as an int, nonzero meaning held.
    /// </summary>
    internal static int IsLocked(CSingleLock singleLock)
    {
        return singleLock.m_bAcquired;
    }

    /// <summary>
    /// Replaces the lock object, so it must not be called while another thread holds or waits on
    /// the old one.
    /// </summary>
    internal static int InitCriticalSection(CCriticalSection section)
    {
        section.m_sect = new object();
        // This returns 0, while the lock and unlock helpers return 1.
        return 0;
    }

    internal static int LockCriticalSection(CCriticalSection section)
    {
        // This blocks until the monitor is free. Monitor is re-entrant, so the same thread may
        // enter again but must then exit once for each enter. Monitor.Enter throws
        // ArgumentNullException if m_sect is null.
        Monitor.Enter(section.m_sect);
        // The result is always 1, because Enter either takes the monitor or throws.
        return 1;
    }

    /// <summary>
    /// The timeout is ignored; this waits without limit like the overload without a timeout.
    /// </summary>
    internal static int LockCriticalSection(CCriticalSection section, uint dwTimeout)
    {
        Monitor.Enter(section.m_sect);
        return 1;
    }

    /// <summary>
    /// Must be called by the thread that entered, once per enter, or Monitor.Exit throws.
    /// </summary>
    internal static int UnlockCriticalSection(CCriticalSection section)
    {
        Monitor.Exit(section.m_sect);
        return 1;
    }

    #endregion

    #region Iden data

    /// <summary>
    /// Sorts the Iden data by its order value.
    /// </summary>
    /// <param name="tempdata">The tempdata.</param>
    internal static void SetIdenData(List<IdenElementViewModel> tempdata)
    {
        // The list is sorted in place and nothing is returned, so callers see the new order
        // through their own reference to the list.
        IdenElementViewModel InstanceData;
        // Exchange sort, O(n squared); rows whose Order does not parse as an int are never moved,
        // so they can split the list into unsorted runs.
        for (int i = 0; i < tempdata.Count; i++)
        {
            for (int j = i + 1; j < tempdata.Count; j++)
            {
                int firstOrder;
                int secondOrder;
                // TryParse uses the current culture and allows surrounding white space and a
                // leading sign, so " 5" and "-2" parse. A null or empty Order gives false, so that
                // row counts as unparsed.
                bool firstParsed = int.TryParse(tempdata[i].Order, out firstOrder);
                bool secondParsed = int.TryParse(tempdata[j].Order, out secondOrder);
                // For example, with Orders "3", "x", "1", the pair at i = 0 and j = 2 swaps,
                // giving "1", "x", "3"; the "x" row keeps index 1 while the parsed rows end up in
                // order around it. Equal orders are never swapped.
                if (firstParsed && secondParsed && firstOrder > secondOrder)
                {
                    InstanceData = tempdata[i];
                    tempdata[i] = tempdata[j];
                    tempdata[j] = InstanceData;
                }
            }
        }
    }

    /// <summary>
    /// Calculates the channel offset of a value: half of the value above 60, rounded up.
    /// </summary>
    /// <param name="str">The value</param>
    /// <returns>The calculated offset</returns>
    internal static int CalculateFrequency(string str)
    {
        // Convert.ToInt16 throws for text that is not a number or lies outside the Int16 range.
        var val = Convert.ToInt16(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(str));
        // Values below 60 give a negative channel number; for example 57 gives -3.
        var chanNumber = val - 60;

        var channel = 0;
        // Odd differences round away from zero: 65 gives 5, so 5 / 2 + 1 = 3; 57 gives -3, so -3 /
        // 2 + 1 = 0 because integer division truncates toward zero.
        if (chanNumber % 2 != 0)
        {
            // For example, 61 gives chanNumber 1, so 1 / 2 + 1 = 1. 59 gives -1, so -1 / 2 + 1 = 1
            // as well, because -1 / 2 is 0 and -1 % 2 is -1, which is not 0.
            channel = (chanNumber / 2) + 1;
        }
        else
        {
            // Even differences halve exactly: 60 gives 0, 64 gives 2 and 56 gives -2.
            channel = chanNumber / 2;
        }
        // val is an Int16, so the result runs from -16414 for -32768 up to 16354 for 32767.
        return channel;
    }

    #endregion
}
