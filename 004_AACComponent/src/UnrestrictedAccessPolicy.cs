using System;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;


namespace AACComponent
{
    /// <summary>
    /// Restricted access policy that allows creates/edits in every area of AAC.
    /// </summary>
    [XmlRoot(Namespace = "")]
    internal sealed class UnrestrictedAccessPolicy : IAccessPolicy
    {
        #region Static (Shared) Fields

        /// <summary>
        /// A fixed Id that identifies the unrestricted policy.
        /// </summary>
        internal const String PolicyId = "Unrestricted";

        #endregion

        #region Fields

        private List<IRange> talkGroupIds = new List<IRange>();
        private List<IRange> unitIds = new List<IRange>();

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Constructor
        /// </summary>
        public UnrestrictedAccessPolicy()
        {
        }

        #endregion

        #region IAccessPolicy Implementation

        #region IAccessPolicy.CanModifyPolicy Implementation
        /// <summary>
        /// Gets/sets a flag indicating the current user can modify the privileges for this policy.
        /// </summary>
        public bool CanModifyPolicy
        {
            get { return false; }
        }
        #endregion

        #region IAccessPolicy.Clone Implementation
        /// <summary>
        /// Creates a deep-copy clone of this access policy instance.
        /// </summary>
        /// <returns>The newly cloned access policy instance.</returns>
        public object Clone()
        {
            // The policy holds no state of its own, so a fresh instance is a full copy.
            return new UnrestrictedAccessPolicy();
        }
        #endregion

        #region IAccessPolicy.Equals Implementation
        /// <summary>
        /// Compares another object to this instance to determine if the specified object
        /// and this instance are equal.
        /// </summary>
        /// <param name="obj">The object instance in which to compare this instance to.</param>
        /// <returns>True if the contents of the specified object instance are equal to the contents of
        /// this object instance, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Any two unrestricted policies are equal, and a null argument is never equal.
            return ((obj != null && obj.GetType() == typeof(UnrestrictedAccessPolicy)));
        }
        #endregion

        #region IAccessPolicy.GetHashCode Implementation
        /// <summary>
        /// Gets/sets the hashcode value for this instance. If this value has not been queried
        /// before, it is not computed until the value is queried.
        /// </summary>
        public override int GetHashCode()
        {
            // A constant hash matches Equals, and it differs from ReadOnly's 29.
            return 23;
        }
        #endregion

        #region IAccessPolicy.GetSchema Implementation
        /// <summary>
        /// Streaming serializable interface requirement - do not use.
        /// </summary>
        /// <returns>null</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }
        #endregion

        #region IAccessPolicy.HasTalkGroupIdRestrictions Implementation
        /// <summary>
        /// Gets a flag indicating whether or not this access policy has a restricted set of talkgroup identifiers.
        /// </summary>
        public bool HasTalkGroupIdRestrictions
        {
            get { return false; }
        }
        #endregion

        #region IAccessPolicy.HasUnitIdRestrictions Implementation
        /// <summary>
        /// Gets a flag indicating whether or not this access policy has a restricted set of unit identifiers.
        /// </summary>
        public bool HasUnitIdRestrictions
        {
            get { return false; }
        }
        #endregion

        #region IAccessPolicy.Id Implementation
        /// <summary>
        /// Gets the unique identifier for this policy.
        /// </summary>
        public String Id
        {
            get { return PolicyId; }
            set
            {
                // The Id is fixed to PolicyId; setting it always throws.
                throw new InvalidOperationException();
            }
        }
        #endregion

        #region IAccessPolicy.IsCreateAllowed Implementation
        /// <summary>
        /// Gets a flag indicating whether or not this access policy is included the create privilege.
        /// </summary>
        public bool IsCreateAllowed
        {
            get { return true; }
        }
        #endregion

        #region IAccessPolicy.IsEditAllowed Implementation
        /// <summary>
        /// Gets a flag indicating whether or not this access policy is included the edit privilege.
        /// </summary>
        public bool IsEditAllowed
        {
            get { return true; }
        }
        #endregion

        #region IAccessPolicy.IsIdenSetEditAllowed Implementation
        /// <summary>
        /// Gets/sets a flag indicating whether or not the creation/editing of IDEN sets are allowed.
        /// </summary>
        public bool IsIdenSetEditAllowed
        {
            get { return true; }
            set 
            {
                throw new InvalidOperationException();
            }
        }
        #endregion

        #region IAccessPolicy.IsMergeSuperSetOf Implementation
        /// <summary>
        /// Determines if this instance is a super set of the specified access policy so that a merge
        /// will operate correctly.
        /// </summary>
        /// <param name="policy">The policy to merge with.</param>
        /// <returns>True if this is a superset of the specified policy, false otherwise or null if there is no answer.</returns>
        public bool? IsMergeSuperSetOf(IAccessPolicy policy)
        {
            // this policy is less restrictive than any other so it is always the combined access policy
            return true;
        }
        #endregion

        #region IAccessPolicy.IsReadOnly Implementation
        /// <summary>
        /// Gets a flag indicating whether or not this access policy is read only or is unrestricted.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }
        #endregion

        #region IAccessPolicy.IsTalkGroupIdAllowed Implementation
        /// <summary>
        /// Determines if the specified talk group identifier is within the set of allowed
        /// talkgroup identifiers in this policy. This will always return true since this policy
        /// is an unrestricted one.
        /// </summary>
        /// <param name="talkGroupId">The specified talk group identifier to check.</param>
        /// <returns>True if the talk group identifier is within the range, otherwise false.</returns>
        public bool IsTalkGroupIdAllowed(UInt16 talkGroupId)
        {
            // Every talk group is allowed, with no range check.
            return true;
        }
        #endregion

        #region IAccessPolicy.IsTalkGroupEditAllowed Implementation
        /// <summary>
        /// Gets/sets a flag indicating whether or not the general edit/creation of talkgroup IDs is allowed.
        /// </summary>
        public bool IsTalkGroupEditAllowed
        {
            get { return true; }
            set
            {
                throw new InvalidOperationException();
            }
        }
        #endregion

        #region IAccessPolicy.IsTrunkedFrequencySetEditAllowed Implementation
        /// <summary>
        /// Gets/sets a flag indicating whether or not the creation/editing of trunked frequency sets are allowed.
        /// </summary>
        public bool IsTrunkedFrequencySetEditAllowed
        {
            get { return true; }
            set
            {
                throw new InvalidOperationException();
            }
        }
        #endregion

        #region IAccessPolicy.IsUnitIdAllowed Implementation
        /// <summary>
        /// Determines if the specified unit identifier is within the set of allowed
        /// Unit identifiers in this policy. This will always return true since this policy
        /// is an unrestricted one.
        /// </summary>
        /// <param name="unitId">The specified unit identifier to check.</param>
        /// <returns>True if the unit identifier is within the range, otherwise false.</returns>
        public bool IsUnitIdAllowed(UInt32 unitId)
        {
            // Every unit ID is allowed, with no range check.
            return true;
        }
        #endregion

        #region IAccessPolicy.IsUnitIdEditOverrideAllowed Implementation
        /// <summary>
        /// Gets/sets a flag to indicate whether or not the edit/creation of unit IDs is allowed.
        /// </summary>
        public bool IsUnitIdEditOverrideAllowed
        {
            get { return true; }
            set
            {
                throw new InvalidOperationException();
            }
        }
        #endregion

        #region IAccessPolicy.Merge Implementation
        /// <summary>
        /// Merges this instance with the specified policy into a new access policy instance.
        /// </summary>
        /// <param name="policy">The access policy to merge with this instance.</param>
        /// <returns>A new access policy instance that contains the results of merging this instance with the
        /// specified policy.</returns>
        public IAccessPolicy Merge(IAccessPolicy policy)
        {
            // Unrestricted already grants everything, so the other policy cannot add to it and is
            // ignored.
            return new UnrestrictedAccessPolicy();
        }
        #endregion

        #region IAccessPolicy.Name Implementation
        /// <summary>
        /// Gets/sets the name of this policy.
        /// </summary>
        public String Name
        {
            // The name comes from localized resources and so follows the UI culture; it cannot be
            // set.
            get { return StringsResource.res_Unrestricted; }
            set
            {
                throw new InvalidOperationException();
            }
        }
        #endregion

        #region IAccessPolicy.ReadXml Implementation
        /// <summary>
        /// Deserializes from the current node within the streaming reader.
        /// This implementation deserializes an unrestricted access policy from the current node.
        /// </summary>
        /// <param name="reader">XML reader that provides streaming access to an XML source</param>
        public void ReadXml(XmlReader reader)
        {
            // Nothing is stored for this type; the reader is only moved past the content so the
            // caller resumes after this element.
            reader.MoveToContent();
            if (reader.HasAttributes && !reader.IsEmptyElement)
            {
                // Stops at the end tag named after this class, or at the end of input if no such
                // end tag follows.
                while (!reader.EOF && (reader.NodeType != XmlNodeType.EndElement ||
                       String.Compare(reader.Name, GetType().Name, StringComparison.Ordinal) != 0))
                {
                    reader.Read();
                }
            }
        }
        #endregion

        #region IAccessPolicy.TalkGroupIds Implementation
        /// <summary>
        /// Gets the list of ranges that describe talk group IDs that can be listened to.
        /// </summary>
        public IList<IRange> TalkGroupIds
        {
            // Read-only wrappers of empty lists, so HasTalkGroupIdRestrictions and callers always
            // see no ranges.
            get { return talkGroupIds.AsReadOnly(); }
        }
        #endregion

        #region IAccessPolicy.ToString Implementation
        /// <summary>
        /// Converts to a logical string.
        /// </summary>
        /// <returns>A logical string that is suitable for UI usage.</returns>
        public override string ToString()
        {
            return Name;
        }
        #endregion

        #region IAccessPolicy.Privilege
        /// <summary>
        /// Gets/sets the privilege that allows for modifying talk groups.
        /// </summary>
        public AccessPolicyPrivilege Privilege
        {
            // Privilege is always CreateAndEdit and cannot be changed.
            get { return AccessPolicyPrivilege.CreateAndEdit; }
            set
            {
                throw new InvalidOperationException();
            }
        }
        #endregion

        #region IAccessPolicy.WriteXml Implementation
        /// <summary>
        /// Serializes this instance to the streaming write object specified.
        /// This serializes an unrestricted access policy to this node.
        /// </summary>
        /// <param name="writer">XML writer that provides streaming access to an XML source</param>
        public void WriteXml(XmlWriter writer)
        {
        }
        #endregion

        #region IAccessPolicy.UnitIds Implementation
        /// <summary>
        /// Gets the list of ranges that describe unit IDs that can transmit on this talkgroup.
        /// </summary>
        public IList<IRange> UnitIds
        {
            get { return unitIds.AsReadOnly(); }
        }
        #endregion

        #endregion
    }
}
