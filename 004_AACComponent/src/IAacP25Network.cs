using System;
using System.Collections.Generic;

namespace AACComponent
{
    /// <summary>
    /// One licensed P25 network together with the rights the license grants on it.
    /// </summary>
    public interface IAacP25Network : IComparable
    {
        IWacnSystemIdPair Network { get; }
        /// <summary>
        /// Privilege text for the network, not the AccessPolicyPrivilege enum.
        /// </summary>
        string Privilege { get; }

        /// <summary>
        /// This method returns True if THIS has completely different contents that
        /// could possibly be un-masked by an existing network.
        /// </summary>
        bool IsCreatable { get; }

        /// <summary>
        /// All networks will return true, because you can view the AAC/PosEdge
        /// screen, but if a read only network is selected and changed, you 
        /// won't be permitted to send it to AAC/PosEdge - this is just informative.
        /// </summary>
        bool IsEditable { get; }

        /// <summary>
        /// This network is editable, but are the unit ID related values changeable?
        /// This is for each set of unit IDs by network.  If the value is True here, but
        /// is connected to only one unit ID, that means that some other license
        /// on the user's PC may allow editing of more complex unit ID lists.
        /// </summary>
        bool CanEditUnitId { get; }

        /// <summary>
        /// Checks a single unit ID against the allowed unit ID list.
        /// </summary>
        bool IsUnitIdAllowed(uint UnitId);

        string UnitIds { get; }

        /// <summary>
        /// Lowest unit ID the network allows.
        /// </summary>
        uint MinimumUnitID { get; }

        /// <summary>
        /// This network is editable, but are the talk group related values changeable?
        /// This is for each set of talk groups by network.  If the value is True here, but
        /// is connected to only one talk group, that means that some other license
        /// on the user's PC may allow editing of more complex talk group lists.
        /// </summary>
        bool CanEditTalkGroup { get; }

        bool IsTalkGroupIdAllowed(ushort TalkGroupId);

        bool AreTalkGroupIdsAllowed(IList<ushort> TalkGroupIds);

        string TalkGroupIds { get; }

        /// <summary>
        /// This network is editable, but is this property more editable?  A False
        /// value for this property means that you may view and edit the Iden Set
        /// provided on the network, but up or down buttons should not be able to
        /// the contents of the Iden Set.  A True here supplies the ability to
        /// allow a user to move the contents up or down.
        /// </summary>
        bool CanEditIdenSet { get; }

        /// <summary>
        /// This network is editable, but is this property more editable?  A False
        /// value for this property means that you may view and edit the Trunking Frequency Set
        /// provided on the network, but up or down buttons should not be able to
        /// the contents of the Frequency Set.  A True here supplies the ability to
        /// allow a user to move the contents up or down.
        /// </summary>
        bool CanEditTrunkedFrequencySet { get; }

        /// <summary>
        /// Step a unit ID to the next or previous allowed value, so a caller can move through the
        /// permitted IDs.
        /// </summary>
        uint IncrementUnitId(uint unitId);

        uint DecrementUnitId(uint unitId);
    }
}
