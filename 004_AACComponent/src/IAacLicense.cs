using System;
using System.Collections.Generic;

namespace AACComponent
{
    /// <summary>
    /// This is the external interface to the license information available at the time
    /// IAacLicenseManager Instance property was first accessed.  This information may
    /// change if the IAacLicenseManager LicensesChanged event is received.
    /// </summary>
    public interface IAacLicense
    {
        /// <summary>
        /// The type of AAC security application that is installed.
        /// </summary>
        string Type { get; }

        /// <summary>
        /// A unique ID for the security application - based on a GUID the software
        /// grabs at first initialization.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// The name of the security software (generic name).
        /// </summary>
        string Name { get; }

        /// <summary>
        /// When this is true, all logged in users of the AAC software may perform the
        /// functions allowed by this license.  Read it in conjunction with IsAuthenticationRequired
        /// on the IAacLicenseManager interface.  If IsAuthenticationRequired is False, this
        /// provides no useful information.  All users may perform the activities allowed by
        /// this license.  If IsAuthenticationRequired is True, then the AAC software has been
        /// configured to have password protection turned on.  In that case, until IsAuthenticated
        /// is set to True, all users (in the same logon domain, such as the current user) are
        /// denied the activities allowed by this license.
        /// </summary>
        bool IsAuthenticated { get; }

        /// <summary>
        /// Indicates whether the license security keys have been authenticated or not.
        /// </summary>
        bool AreSecurityKeysAuthenticated { get; }

        /// <summary>
        /// When this is true, AAC security has been explicitly turned via a check box in
        /// the Help... About dialog.  With this property True, each user must enter the correct
        /// password using the same dialog before the activities allowed by this license can be
        /// performed.  If the value is False, the user is presumably allowed to do any activities
        /// subject to any other security settings and this license.
        /// </summary>
        bool IsAuthenticationRequired { get; }

        /// <summary>
        /// A handler for this event will receive notification when the value of IsAuthenticated has
        /// changed.
        /// </summary>
        event EventHandler IsAuthenticatedChanged;

        /// <summary>
        /// A handler for this event will receive notification when the value of IsSecurityKeyAuthenticated has
        /// changed.
        /// </summary>
        event EventHandler IsSecurityKeyAuthenticatedChanged;

        /// <summary>
        /// This is the number of times that an incorrect password has been provided for this
        /// license.  Too many incorrect attempts (5) will cause AAC to self-delete... so this
        /// value takes on a life and death significance.  If the application is shut down,
        /// then this value is saved to the Registry each time an attempt is made on an
        /// AAC license.  This way, if the AAC software self-deletes on it's own, the number
        /// of incorrect password attempts is correct and always consistent.
        /// </summary>
        int IncorrectPasswordAttempts { get; }

        /// <summary>
        /// Counts wrong security key passwords, kept separately from IncorrectPasswordAttempts. It
        /// is a byte, while that count is an int.
        /// </summary>
        byte IncorrectSecurityKeysPasswordAttempts { get; }

        /// <summary>
        /// When this property is True, then any user of AAC is allowed to use PowerManager to
        /// set a radio to RF power mode 2 (0 percent power or similar on some radios).  If
        /// this property is False, then users may set PowerManager to an explicit RF power
        /// mode greater than zero percent, but may not set the RF power mode to zero percent.
        /// </summary>
        bool? IsLicensedForRpm { get; }

        /// <summary>
        /// When this property is True, then any user of AAC is allowed to use PowerManager to
        /// set a compatible radio to RF power mode 3.  If this property is False, then users may
        /// set PowerManager to an explicit RF power mode greater than zero percent when
        /// the value of this property is False, but may not set the RF power mode to zero percent.
        /// </summary>
        bool? IsLicensedForRpm2 { get; }

        /// <summary>
        /// This property, when True, is an indication that AAC software is locked
        /// out due to too many password attempts.  This is a serious problem unless the AAC
        /// software self-destructed before this value could be set - in that case, the AAC
        /// installation must be removed and re-installed before the software can be used.
        /// Notify the user, perhaps via a logo on a tool bar, if this property is set.
        /// </summary>
        bool IsLockedOut { get; }

        /// <summary>
        /// Lock-out state for the security key passwords, kept apart from IsLockedOut.
        /// </summary>
        bool AreSecurityKeysLockedOut { get; }

        /// <summary>
        /// Checks for a key by both its name and its value.
        /// </summary>
        bool HasSecurityKey(string name, long value);

        /// <summary>
        /// True if the AAC software has expired for any reason.
        /// </summary>
        bool IsExpired { get; }

        /// <summary>
        /// True if thie AAC software is a distribution license.
        /// </summary>
        bool IsSecondaryDistribution { get; }

        /// <summary>
        /// True if this license has an expiration timeframe.
        /// </summary>
        bool HasExpiration { get; }

        /// <summary>
        /// This GMT timestamp will be zero if the software has been updated without
        /// an expiration.  It is used to force flushes to updated expiring software
        /// (if the customer updates software after it has expired or is expiring).
        /// </summary>
        DateTime? Expiration { get; }

        /// <summary>
        /// True when the write count should be enforced.
        /// </summary>
        bool IsWritePersonalityRestricted { get; }

        /// <summary>
        /// Remaining write count limit.
        /// </summary>
        ushort WritePersonalityLimit { get; }

        /// <summary>
        /// A handler for this event will receive notification when the value of WritePersonalityLimit has
        /// changed.
        /// </summary>
        event EventHandler WritePersonalityLimitChanged;

        /// <summary>
        /// True when the load code count should be enforced.
        /// </summary>
        bool IsLoadCodeRestricted { get; }

        /// <summary>
        /// Remaining load code limit.
        /// </summary>
        ushort LoadCodeLimit { get; }

        /// <summary>
        /// A handler for this event will receive notification when the value of LoadCodeLimit has
        /// changed.
        /// </summary>
        event EventHandler LoadCodeLimitChanged;

        /// <summary>
        /// Per-license flag. The manager-level IsConventionalOnly combines these across all
        /// licenses.
        /// </summary>
        bool IsConventionalOnly { get; }

        /// <summary>
        /// Whether this license comes with a dongle.
        /// </summary>
        bool HasDongle { get; }

        string ProgrammingId { get;  }

        /// <summary>
        /// Raised when the license contents should be read again.
        /// </summary>
        event EventHandler RefreshLicense;

        /// <summary>
        /// Security keys exposed as read-only name and value pairs.
        /// </summary>
        IList<IAacSecurityKey> SecurityKeys { get;  }
    }
}
