using System;
using System.Collections.Generic;

namespace AACComponent
{
    /// <summary>
    /// Provides an interface to various AAC License components.
    /// 
    /// Call Instance to the first instance of the IAacLicenseManager - this instance must remain
    /// active while functionality from any of the interfaces provided from this object are used.
    /// Disposing IAacLicenseManager or setting it to Null will cease to provide the capabilities
    /// of the remainder of this library.  After it has been nulled, calling Instance will generate
    /// and exception, and a new instance must be initialized.
    /// </summary>
    public interface IAacLicenseManager : IDisposable
    {
        /// <summary>
        /// Snapshot list of the installed licenses. Fetch it again after LicensesChanged.
        /// </summary>
        IList<IAacLicense> GetLicenses();

        /// <summary>
        /// Reports whether the STARTUP trial license is installed. IsLicensePresent covers real
        /// licenses.
        /// </summary>
        bool IsStartUpLicensePresent { get; }

        /// <summary>
        /// This property indicates whether or not a valid (could be expired) license for AAC exists. This will
        /// tell you if the user has AAC or is just trying it out with the STARTUP license.  Users should
        /// have licenses for AAC unless they are just trying it out.  We're not actively publishing the existence
        /// of this property on the AAC interface.  It's used to figure out if we should permit the "Remove Startup"
        /// button to appear.
        /// </summary>
        bool IsLicensePresent { get; }

        /// <summary>
        /// This property reports whether any license for AAC has told us that we're conventional only.
        /// This will remain true until a license exists for AAC, and none of those licenses indicate
        /// conventional only restriction.
        /// </summary>
        bool IsConventionalOnly { get; }

        /// <summary>
        /// Call this to tell the LicenseManager PowerManager is being used to push radios to RPM.  This will
        /// invoke a license check and the appropriate events.  If you already know the license status (as when
        /// you know you already have RPM=2 and want RPM=0), you can and should save update calls and overhead by
        /// only calling this when your application first changes it's state to RPM>0.
        /// </summary>
        bool IsPmTargetRpm { set; }

        /// <summary>
        /// Same role as IsPmTargetRpm, for RF power mode 3, which IsLicensedForRpm2 governs.
        /// </summary>
        bool IsPmTargetRpm2 { set; }

        /// <summary>
        /// This property reports true until unlimited writes are allowed by a license, at which point
        /// this property will be regard as false (no restrictions).
        /// </summary>
        bool IsWritePersonalityRestricted { get; }

        /// <summary>
        /// This method updates the available write counts for any licenses that are currently
        /// enforcing such a restriction.  Usually, all licenses except the last one will be automatically
        /// retired, leaving the user with only the last license count for write count enforcement.
        /// This method will provide a list of all licenses with write count enforcements.
        /// </summary>
        IList<IAacLicense> GetWritePersonalityLicenses();

        /// <summary>
        /// This method decrements the available write counts for the given license.
        /// </summary>
        bool DecrementWritePersonality(IAacLicense license);

        /// <summary>
        /// This method decrements the available write counts for the given license and count.
        /// </summary>
        bool DecrementWritePersonality(IAacLicense license, ushort count);

        /// <summary>
        /// This property reports true until unlimited load codes are allowed by a license, at which point
        /// this property will be regard as false (no restrictions).
        /// </summary>
        bool IsLoadCodeRestricted { get; }

        /// <summary>
        /// This method updates the available load codes for any licenses that are currently
        /// enforcing such a restriction.  Usually, all licenses except the last one will be automatically
        /// retired, leaving the user with only the last license count for load code enforcement.
        /// This method will provide a list of all licenses with Load code enforcements.
        /// </summary>
        IList<IAacLicense> GetLoadCodeLicenses();

        /// <summary>
        /// This method decrements the available load code counts for the given license.
        /// </summary>
        bool DecrementLoadCode(IAacLicense license);

        /// <summary>
        /// This method decrements the available load code counts for the given license and count.
        /// </summary>
        bool DecrementLoadCode(IAacLicense license, ushort count);

        /// <summary>
        /// This method will return an initialized network, or null if the network isn't defined in the Licenses
        /// currently installed.
        /// </summary>
        IAacP25Network GetP25Network(uint Wacn, ushort systemId);

        /// <summary>
        /// This method will provide a list of P25 networks defined by all licenses installed on the PC.
        /// </summary>
        IList<IAacP25Network> GetP25Networks();

        /// <summary>
        /// This method provides the list of P25 networks contained in the P25Networks property that the 
        /// current user is allowed to create.  If the user is allowed to create any P25 network, then all
        /// networks in the Master License will be presented - assuming the user did a Load Master before
        /// getting to PowerManager (otherwise, no networks will be presented.
        /// </summary>
        IList<IAacP25Network> GetCreatableNetworks();

        /// <summary>
        /// This method provides the list of P25 networks contained in the P25Networks property that the 
        /// current user is allowed to edit.  If the user is allowed to create any P25 network, then all
        /// networks in the master database will be presented - assuming the user did a Load Master before
        /// getting to PowerManager (otherwise, no networks will be presented).
        /// </summary>
        IList<IAacP25Network> GetEditableNetworks();

        /// <summary>
        /// These overloads take matching WACN and System ID lists that together describe the
        /// networks involved.
        /// </summary>
        IList<IAacP25Network> GetEditableNetworks(IList<uint> wacns, IList<ushort> systemIds);

        /// <summary>
        /// Whether every network given by the two lists may be created, or edited.
        /// </summary>
        bool AreCreatable(IList<uint> wacns, IList<ushort> systemIds);
        bool AreEditable(IList<uint> wacns, IList<ushort> systemIds);
        bool CanCreateAllP25Networks { get; }

        /// <summary>
        /// Per-feature edit rights across the networks given by the two lists.
        /// </summary>
        bool CanEditUnitId(IList<uint> wacns, IList<ushort> systemIds);
        bool CanEditTalkGroup(IList<uint> wacns, IList<ushort> systemIds);
        bool CanEditIdenSet(IList<uint> wacns, IList<ushort> systemIds);
        bool CanEditTrunkedFrequencySet(IList<uint> wacns, IList<ushort> systemIds);
        /// <summary>
        /// ID checks across the listed networks. The string forms return the allowed IDs as text.
        /// </summary>
        bool IsUnitIdAllowed(IList<uint> wacns, IList<ushort> systemIds, uint UnitId);
        bool IsTalkGroupIdAllowed(IList<uint> wacns, IList<ushort> systemIds, ushort TalkGroupId);
        bool AreTalkGroupIdsAllowed(IList<uint> wacns, IList<ushort> systemIds, IList<ushort> TalkGroupIds);
        string GetAllowedUnitIds(IList<uint> wacns, IList<ushort> systemIds);
        string GetAllowedTalkGroupIds(IList<uint> wacns, IList<ushort> systemIds);

        /// <summary>
        /// Call this method when you want a user to recover a locked AAC license (when the LicenseManager
        /// reports IsAuthenticationRequired = true).  You will have previously been provided a password
        /// when the license was provided to PowerManager.
        /// </summary>
        bool Authenticate(IAacLicense license, string password, out bool lockedOut);

        /// <summary>
        /// On return, the out value holds the updated count of wrong security key passwords.
        /// </summary>
        bool AuthenticateSecurityKeys(IAacLicense aacLicense, string password, out byte incorrectPasswordAttempts);

        /// <summary>
        /// Clients may subscribe to this event to be informed when any license state has changed, such as
        /// when a license expires or disappears because the user clicked RemoveStartUp, or when the
        /// license manager is notified by the AAC component that a new master file has been provided.
        /// A separate notification is provided if instead the user discovers that a license (PC, Master
        /// or Distribution) has been discovered containing an expiration and would like to operate
        /// under that authority.
        /// </summary>
        event EventHandler LicensesChanged;

        /// <summary>
        /// Clients may find the P25Networks list has changed, probably because a new Master file, or
        /// a new license that has been loaded has caused other AAC related applications to signal
        /// the license manager of the change.  The change will be incorporated and this event will
        /// be fired so clients know that any saved references to a P25 network are now potentially
        /// invalid.
        /// </summary>
        event EventHandler P25NetworksChanged;

        /// <summary>
        /// Raised when the set of security keys changes.
        /// </summary>
        event EventHandler SecurityKeysChanged;

        /// <summary>
        /// Licenses and lookups used for the write-only and fingerprint workflows.
        /// </summary>
        IList<IAacLicense> GetWriteOnlyLicenses();

        IAacLicense GetFingerprintLicense();

        bool IsWriteOnlyLicenseAvailable(string programmingId);
    }
}
