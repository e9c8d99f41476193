/*
 * Pairs a WACN/system id pair with an access policy and reports what that policy lets a user do on
 * the network: create, edit, edit unit ids and talk groups, iden sets and trunked frequency sets.
 * Most members read straight through to the policy. The constructor caches the lowest unit id
 * found across the policy's ranges. UnitIds and TalkGroupIds turn range lists into display text,
 * and IncrementUnitId and DecrementUnitId step a unit id through the permitted ranges in list
 * order without wrapping. Instances sort by their network pair.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace AACComponent
{
    internal class AacP25Network : IAacP25Network, IComparable
    {
        #region - Data Members -

        /// <summary>
        /// Upper bound used only when the policy defines no unit id ranges; IncrementUnitId clamps
        /// to it.
        /// </summary>
        private const uint MaxUnitId = 16777211;

        private const uint MinUnitId = 1;

        private IWacnSystemIdPair network;

        private IAccessPolicy accessPolicy;

        /// <summary>
        /// Stays at MinUnitId (1) when the policy has no unit id restrictions.
        /// </summary>
        private uint minimumUnitID = MinUnitId;

        #endregion

        #region - Construction / Destruction -

        public AacP25Network(IWacnSystemIdPair network, IAccessPolicy accessPolicy)
        {
            this.accessPolicy = accessPolicy;
            this.network = network;

            // Scans every range for the smallest Min; for example, ranges 500-600 and 20-40 give
            // 20. If restrictions are reported but the list is empty, the loop never runs and the
            // value stays UInt32.MaxValue.
            if (this.accessPolicy.HasUnitIdRestrictions)
            {
                this.minimumUnitID = UInt32.MaxValue;
                foreach (IRange range in this.accessPolicy.UnitIds)
                {
                    if (this.minimumUnitID > range.Min)
                    {
                        this.minimumUnitID = range.Min;
                    }
                }
            }
        }

        #endregion

        #region - Properties -

        public IWacnSystemIdPair Network
        {
            get { return this.network; }
        }

        public string Privilege
        {
            get { return this.accessPolicy.Privilege.GetString(); }
        }

        public bool IsWildCard
        {
            get { return this.network.IsWildcard; }
        }

        public bool IsCreatable
        {
            get { return this.accessPolicy.IsCreateAllowed; }
        }

        public bool IsEditable
        {
            get { return this.accessPolicy.IsEditAllowed; }
        }

        public bool CanEditUnitId
        {
            get { return this.accessPolicy.IsUnitIdEditOverrideAllowed; }
        }

        #endregion

        #region - IComparable Implementation -

        /// <summary>
        /// Orders by the network pair only. Any object that is not an IAacP25Network, null
        /// included, compares as equal (0).
        /// </summary>
        public int CompareTo(object obj)
        {
            int value = 0;
            IAacP25Network network = obj as IAacP25Network;

            if (network != null)
                value = this.Network.CompareTo(network.Network);

            return value;
        }
        #endregion

        #region - IAacP25Network Implementation -

        public bool IsUnitIdAllowed(uint unitId)
        {
            return this.accessPolicy.IsUnitIdAllowed(unitId);
        }

        public string UnitIds
        {
            get
            {
                string ids;

                // The edit permission is checked before restrictions, so when unit id editing is
                // not allowed, "Read Only" is shown even if ranges exist.
                if (this.CanEditUnitId)
                {
                    if (this.HasUnitIdRestrictions)
                        ids = AacP25Network.GetRangeIdsAsString(this.accessPolicy.UnitIds);
                    else
                        ids = "Unrestricted";
                }
                else
                    ids = "Read Only";

                return ids;
            }
        }

        public uint MinimumUnitID
        {
            get { return this.minimumUnitID; }
        }

        public bool HasUnitIdRestrictions
        {
            get { return this.accessPolicy.HasUnitIdRestrictions; }
        }

        public IList<IRange> RangeUnitIds
        {
            get { return this.accessPolicy.UnitIds; }
        }

        public bool CanEditTalkGroup
        {
            get { return accessPolicy.IsTalkGroupEditAllowed; }
        }

        public bool IsTalkGroupIdAllowed(ushort TalkGroupId)
        {
            return this.accessPolicy.IsTalkGroupIdAllowed(TalkGroupId);
        }

        public string TalkGroupIds
        {
            get
            {
                string ids;

                // Same precedence as UnitIds: without talk group edit permission the ranges are
                // not listed.
                if (this.CanEditTalkGroup)
                {
                    if (this.HasTalkGroupIdRestrictions)
                        ids = AacP25Network.GetRangeIdsAsString(this.accessPolicy.TalkGroupIds);
                    else
                        ids = "Unrestricted";
                }
                else
                    ids = "Read Only";

                return ids;
            }
        }

        public bool HasTalkGroupIdRestrictions
        {
            get { return this.accessPolicy.HasTalkGroupIdRestrictions; }
        }

        public IList<IRange> RangeTalkGroupIds
        {
            get { return this.accessPolicy.TalkGroupIds; }
        }

        /// <summary>
        /// Returns true for an empty list and stops at the first talk group the policy rejects.
        /// </summary>
        public bool AreTalkGroupIdsAllowed(IList<ushort> talkGroupIds)
        {
            bool value = true;

            foreach (ushort talkGroupId in talkGroupIds)
            {
                if (!this.IsTalkGroupIdAllowed(talkGroupId))
                {
                    value = false;
                    break;
                }
            }

            return value;
        }

        public bool CanEditIdenSet
        {
            get { return this.accessPolicy.IsIdenSetEditAllowed; }
        }

        public bool CanEditTrunkedFrequencySet
        {
            get { return this.accessPolicy.IsTrunkedFrequencySetEditAllowed; }
        }
        #endregion

        #region - Implementation -

        /// <summary>
        /// Writes each range as "n" when Min equals Max and as "min - max" otherwise, each followed
        /// by ", ", then trims the trailing separator. For example, [5-5, 10-20] gives "5, 10 -
        /// 20", and an empty list gives an empty string.
        /// </summary>
        internal static string GetRangeIdsAsString(IList<IRange> rangeIds)
        {
            StringBuilder ids = new StringBuilder();

            foreach (IRange identifier in rangeIds)
            {
                if (identifier.Min == identifier.Max)
                    ids.Append(String.Format("{0}, ", identifier.Min));
                else
                    ids.Append(String.Format("{0} - {1}, ", identifier.Min, identifier.Max));
            }

            if (ids.Length > 2)
                ids = ids.Remove(ids.Length - 2, 2);

            return ids.ToString();
        }

        /// <summary>
        /// Throws InvalidOperationException unless the policy allows unit id editing. Throws
        /// ArgumentException when ranges exist but none of them holds unitId.
        /// </summary>
        public uint IncrementUnitId(uint unitId)
        {
            if (!this.accessPolicy.IsUnitIdEditOverrideAllowed)
                throw new InvalidOperationException("Unit ID editing is not allowed by the access policy.");

            // Unit ID wrap around is not supported.
            IRange currentBlock = null;
            uint newUnitId;

            // If Unit ID restrictions are active, then find the block that holds the passed in Unit ID.
            if (this.accessPolicy.UnitIds.Count > 0)
            {
                // If ranges overlap, the first range in list order that holds the id is used.
                foreach (IRange range in this.accessPolicy.UnitIds)
                {
                    if (range.IsWithinRange(unitId))
                    {
                        currentBlock = range;
                        break;
                    }
                }

                if (currentBlock == null)
                    throw new ArgumentException("The current Unit ID is not permitted by the access policy.");
            }

            newUnitId = unitId;

            // If Unit ID restrictions are not active, then use the MaxUnitId constant.
            if (this.accessPolicy.UnitIds.Count == 0)
            {
                // With no ranges the id steps up by one and is clamped at MaxUnitId, so 16777211
                // stays 16777211.
                newUnitId += 1;
                if (newUnitId > AacP25Network.MaxUnitId)
                    newUnitId = AacP25Network.MaxUnitId;
            }
            // Unit ID restrictions are active.
            else if (this.accessPolicy.UnitIds.Count > 0)
            {
                // If the current block contains a value of current Unit ID + 1, use it.
                if ((currentBlock != null) && currentBlock.IsWithinRange(newUnitId + 1))
                    newUnitId += 1;
                else
                {
                    // The next block is chosen by list position, not by numeric value. For
                    // example, with ranges [10-12, 50-60], unitId 12 gives 50. At the Max of the
                    // last block the id comes back unchanged.
                    int index = this.accessPolicy.UnitIds.IndexOf(currentBlock);

                    // Check to see if there is another block after the current block.  If so, use its first
                    // value.  If not, return the current Unit ID.
                    index += 1;
                    if (index < this.accessPolicy.UnitIds.Count)
                        newUnitId = this.accessPolicy.UnitIds[index].Min;
                }
            }

            return newUnitId;
        }

        /// <summary>
        /// Mirrors IncrementUnitId, with the same permission and range checks and exceptions, but
        /// steps downward.
        /// </summary>
        public uint DecrementUnitId(uint unitId)
        {
            if (!this.accessPolicy.IsUnitIdEditOverrideAllowed)
                throw new InvalidOperationException("Unit ID editing is not allowed by the access policy.");

            // Unit ID wrap around is not supported.
            IRange currentBlock = null;
            uint newUnitId;

            // If Unit ID restrictions are active, then find the block that holds the passed in Unit ID.
            if (this.accessPolicy.UnitIds.Count > 0)
            {
                foreach (IRange range in this.accessPolicy.UnitIds)
                {
                    if (range.IsWithinRange(unitId))
                    {
                        currentBlock = range;
                        break;
                    }
                }

                if (currentBlock == null)
                    throw new ArgumentException("The current Unit ID is not permitted by the access policy.");
            }

            newUnitId = unitId;

            if (this.accessPolicy.UnitIds.Count == 0)
            {
                // If Unit ID restrictions are not active, then use the MinUnitId constant.
                newUnitId -= 1;
                // With no ranges, unitId 1 drops to 0 and is raised back to MinUnitId, so 1 stays
                // 1.
                if (newUnitId < AacP25Network.MinUnitId)
                    newUnitId = AacP25Network.MinUnitId;
            }
            else if (this.accessPolicy.UnitIds.Count > 0)
            {
                // Unit ID restrictions are active.
                // If the current block contains a value of current Unit ID - 1, use it.
                if ((currentBlock != null) && currentBlock.IsWithinRange(newUnitId - 1))
                    newUnitId -= 1;
                else
                {
                    // The previous block is chosen by list position. For example, with ranges
                    // [10-12, 50-60], unitId 50 gives 12. At the Min of the first block the id
                    // comes back unchanged.
                    int index = this.accessPolicy.UnitIds.IndexOf(currentBlock);

                    // Check to see if there is another block before the current block.  If so, use its last
                    // value.  If not, return the current Unit ID.
                    index -= 1;
                    if (index >= 0)
                        newUnitId = this.accessPolicy.UnitIds[index].Max;
                }
            }

            return newUnitId;
        }
        #endregion
    }
}
