using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Globalization;


namespace AACComponent
{
    /// <summary>
    /// Restricted access policy that creates/edits based on the restrictions set in this instance. This is the
    /// most commonly used access policy.
    /// </summary>
    [XmlRoot(Namespace = "")]
    internal sealed class RestrictedAccessPolicy : IAccessPolicy
    {
        #region Constants

        /// <summary>
        /// Written as "1.1"; ReadXml rejects any other major version and reads the last two flags
        /// only when the minor version is "1".
        /// </summary>
        private const String CurrentVersionMajor = "1";
        private const String CurrentVersionMinor = "1";

        #endregion

        #region Fields

        private IList<IRange> talkGroupIds = new List<IRange>();
        private IList<IRange> unitIds = new List<IRange>();

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Constructor
        /// </summary>
        public RestrictedAccessPolicy()
        {
            // New restricted policies start with every edit flag on, and with no ID ranges, which
            // means every ID is allowed.
            IsUnitIdEditOverrideAllowed = IsTalkGroupEditAllowed = true;
            IsIdenSetEditAllowed = IsTrunkedFrequencySetEditAllowed = true;
        }


        #endregion
      
        #region Static (Shared) Functions

        // moved it here since it is needed inside this file only
        internal static bool AreListsEqual<T>(IList<T> list1, IList<T> list2) where T : class
        {
            // Equal when both lists are null or both are not null.
            bool equal = list1 != null && list2 != null || list1 == null && list2 == null;

            if (equal && list1 != null && list2 != null)
            {
                // Compares set contents, so the order of ranges does not matter; a list holding
                // duplicates has a smaller intersection count and is reported unequal.
                int count = list1.Intersect(list2).Count();
                equal = count == list1.Count && count == list2.Count;
            }

            return equal;
        }


        #endregion
      
        #region IAccessPolicy Implementation

        #region IAccessPolicy.CanModifyPolicy Implementation
        /// <summary>
        /// Gets/sets a flag indicating the current user can modify the privileges for this policy.
        /// </summary>
        public bool CanModifyPolicy
        {
            get { return true; }
        }
        #endregion

        #region IAccessPolicy.Clone Implementation
        /// <summary>
        /// Creates a deep-copy clone of this access policy instance.
        /// </summary>
        /// <returns>The newly cloned access policy instance.</returns>
        public object Clone()
        {
            // The constructor turns the flags on, so every flag is copied explicitly below to keep
            // the source values.
            RestrictedAccessPolicy policy = new RestrictedAccessPolicy();

            policy.IsTalkGroupEditAllowed = IsTalkGroupEditAllowed;
            policy.IsUnitIdEditOverrideAllowed = IsUnitIdEditOverrideAllowed;
            policy.IsIdenSetEditAllowed = IsIdenSetEditAllowed;
            policy.IsTrunkedFrequencySetEditAllowed = IsTrunkedFrequencySetEditAllowed;
            policy.Name = Name;
            policy.Privilege = Privilege;
            policy.Id = Id;

            // Each range is cloned so that editing the copy's ranges leaves this policy's ranges
            // unchanged.
            foreach (IRange range in talkGroupIds)
            {
                policy.talkGroupIds.Add((IRange)range.Clone());
            }

            foreach (IRange range in unitIds)
            {
                policy.unitIds.Add((IRange)range.Clone());
            }

            return policy;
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
            bool equal = false;
            RestrictedAccessPolicy policy = obj as RestrictedAccessPolicy;
            if (policy != null)
            {

                // Name and Id are not compared, so two policies that differ only in those are
                // equal.
                equal = Privilege == policy.Privilege &&
                         IsUnitIdEditOverrideAllowed == policy.IsUnitIdEditOverrideAllowed &&
                         IsTalkGroupEditAllowed == policy.IsTalkGroupEditAllowed &&
                         IsIdenSetEditAllowed == policy.IsIdenSetEditAllowed &&
                         IsTrunkedFrequencySetEditAllowed == policy.IsTrunkedFrequencySetEditAllowed;

                // long sequence of booleans - put the ones least likely
                // to change at the top of list - that way far fewer
                // clauses will get evaluated
                if (equal)
                {
                    equal = equal && AreListsEqual(talkGroupIds, policy.talkGroupIds);
                    equal = equal && AreListsEqual(unitIds, policy.unitIds);
                }
            }

            return equal;
        }
        #endregion

        #region IAccessPolicy.GetHashCode Implementation
        /// <summary>
        /// Gets a hash code defined for this instance.
        /// </summary>
        /// <returns>The calculated hash code for this instance</returns>
        public override int GetHashCode()
        {
            // Use standard hash code calculation
            int hashCode = 17;
            // Name and Id are left out, matching Equals.
            hashCode = (hashCode * 29) + Privilege.GetHashCode();
            hashCode = (hashCode * 29) + IsUnitIdEditOverrideAllowed.GetHashCode();
            hashCode = (hashCode * 29) + IsTalkGroupEditAllowed.GetHashCode();
            hashCode = (hashCode * 29) + IsIdenSetEditAllowed.GetHashCode();
            hashCode = (hashCode * 29) + IsTrunkedFrequencySetEditAllowed.GetHashCode();
            if (talkGroupIds != null)
            {
                // Hashes the list references, not their contents: DongleSettings'
                // AssignUniqueIdToAccessPolicies relies on this, as its Distinct must keep the
                // equal copies a licence clone gives each pair, or their assignments would name a
                // policy that is not written.
                hashCode = (hashCode * 29) + talkGroupIds.GetHashCode();
            }
            if (unitIds != null)
            {
                hashCode = (hashCode * 29) + unitIds.GetHashCode();
            }
            return hashCode;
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
            // An empty list means no restriction, so every talk group ID is allowed.
            get { return talkGroupIds.Count > 0; }
        }
        #endregion

        #region IAccessPolicy.HasUnitIdRestrictions Implementation
        /// <summary>
        /// Gets a flag indicating whether or not this access policy has a restricted set of unit identifiers.
        /// </summary>
        public bool HasUnitIdRestrictions
        {
            get { return unitIds.Count > 0; }
        }
        #endregion

        #region IAccessPolicy.Id Implementation
        /// <summary>
        /// Gets the unique identifier for this policy.
        /// </summary>
        public String Id { get; set; }
        #endregion

        #region IAccessPolicy.IsCreateAllowed Implementation
        /// <summary>
        /// Gets a flag indicating whether or not this access policy is included the create privilege.
        /// </summary>
        public bool IsCreateAllowed
        {
            // Only CreateAndEdit grants create; Edit grants editing only.
            get { return Privilege == AccessPolicyPrivilege.CreateAndEdit; }
        }
        #endregion

        #region IAccessPolicy.IsEditAllowed Implementation
        /// <summary>
        /// Gets a flag indicating whether or not this access policy is included the edit privilege.
        /// </summary>
        public bool IsEditAllowed
        {
            get { return Privilege == AccessPolicyPrivilege.CreateAndEdit || Privilege == AccessPolicyPrivilege.Edit; }
        }
        #endregion

        #region IAccessPolicy.IsIdenSetEditAllowed Implementation
        /// <summary>
        /// Gets/sets a flag indicating whether or not the creation/editing of IDEN sets are allowed.
        /// </summary>
        public bool IsIdenSetEditAllowed { get; set; }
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
            // there's not enough information to make a determination -- always
            // output the answer needed for this special case scenario
            return default(bool?);
        }
        #endregion

        #region IAccessPolicy.IsReadOnly Implementation
        /// <summary>
        /// Gets a flag indicating whether or not this access policy is read only or is unrestricted.
        /// </summary>
        public bool IsReadOnly
        {
            get { return Privilege == AccessPolicyPrivilege.ReadOnly; }
        }
        #endregion

        #region IAccessPolicy.IsTalkGroupIdAllowed Implementation
        /// <summary>
        /// Determines if the specified talk group identifier is within the set of allowed
        /// talkgroup identifiers in this policy.
        /// </summary>
        /// <param name="talkGroupId">The specified talk group identifier to check.</param>
        /// <returns>True if the talk group identifier is within the range, otherwise false.</returns>
        public bool IsTalkGroupIdAllowed(UInt16 talkGroupId)
        {
            bool allowed = false;
            // When the edit flag is off every talk group is denied, whatever ranges are set.
            if (IsTalkGroupEditAllowed)
            {
                if (!HasTalkGroupIdRestrictions)
                {
                    allowed = true;
                }
                else
                {
                    // need to iterate over the list of ranges and see if it meets any of them
                    foreach (Range range in talkGroupIds)
                    {
                        if (range.IsWithinRange(talkGroupId))
                        {
                            allowed = true;
                            break;
                        }
                    }
                }
            }

            return allowed;
        }
        #endregion

        #region IAccessPolicy.IsTalkGroupEditAllowed Implementation
        /// <summary>
        /// Gets/sets a flag indicating whether or not the general edit/creation of talkgroup IDs is allowed.
        /// </summary>
        public bool IsTalkGroupEditAllowed { get; set; }
        #endregion

        #region IAccessPolicy.IsTrunkedFrequencySetEditAllowed Implementation
        /// <summary>
        /// Gets/sets a flag indicating whether or not the creation/editing of trunked frequency sets are allowed.
        /// </summary>
        public bool IsTrunkedFrequencySetEditAllowed { get; set; }
        #endregion

        #region IAccessPolicy.IsUnitIdAllowed Implementation
        /// <summary>
        /// Determines if the specified unit identifier is within the set of allowed
        /// Unit identifiers in this policy.
        /// </summary>
        /// <param name="unitId">The specified unit identifier to check.</param>
        /// <returns>True if the unit identifier is within the range, otherwise false.</returns>
        public bool IsUnitIdAllowed(UInt32 unitId)
        {
            bool allowed = false;
            // When the override flag is off every unit ID is denied, whatever ranges are set.
            if (IsUnitIdEditOverrideAllowed)
            {
                if (!HasUnitIdRestrictions)
                {
                    allowed = true;
                }
                else
                {
                    // need to iterate over the list of ranges and see if it meets any of them
                    foreach (Range range in unitIds)
                    {
                        if (range.IsWithinRange(unitId))
                        {
                            allowed = true;
                            break;
                        }
                    }
                }
            }

            return allowed;
        }
        #endregion

        #region IAccessPolicy.IsUnitIdEditOverrideAllowed Implementation
        /// <summary>
        /// Gets/sets a flag to indicate whether or not the edit/creation of unit IDs is allowed.
        /// </summary>
        public bool IsUnitIdEditOverrideAllowed { get; set; }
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
            IAccessPolicy mergedPolicy = null;

            // is one a superset of everything??  If so, return it instead of creating a new one so as
            // not to lose custom items that we may not know about....
            bool? merge = policy.IsMergeSuperSetOf(this);
            if( merge.HasValue )
            {
                if( merge.Value )
                {
                    mergedPolicy = (IAccessPolicy)policy.Clone();
                }
                else
                {
                    mergedPolicy = (IAccessPolicy)Clone();
                }
            }
            else
            {
                RestrictedAccessPolicy tmp = new RestrictedAccessPolicy();
                // The edit flags combine with OR, so the merge allows whatever either policy
                // allows.
                tmp.IsIdenSetEditAllowed = IsIdenSetEditAllowed || policy.IsIdenSetEditAllowed;
                tmp.IsTrunkedFrequencySetEditAllowed = IsTrunkedFrequencySetEditAllowed || policy.IsTrunkedFrequencySetEditAllowed;
                tmp.IsTalkGroupEditAllowed = IsTalkGroupEditAllowed || policy.IsTalkGroupEditAllowed;
                tmp.IsUnitIdEditOverrideAllowed = IsUnitIdEditOverrideAllowed || policy.IsUnitIdEditOverrideAllowed;
                
                // Keeps the privilege with the lower enum value.
                tmp.Privilege = (int)Privilege > (int)policy.Privilege ? policy.Privilege : Privilege;

                // only restricted access policies can have a large number of these items -- do these only if the policies aren't restricted at this point
                if (tmp.Privilege != AccessPolicyPrivilege.ReadOnly && IsTalkGroupEditAllowed && policy.IsTalkGroupEditAllowed && HasTalkGroupIdRestrictions && policy.HasTalkGroupIdRestrictions)
                {
                    tmp.talkGroupIds = Range.MergeRanges(talkGroupIds, policy.TalkGroupIds);
                }
                else if (!IsTalkGroupEditAllowed && policy.IsTalkGroupEditAllowed && policy.HasTalkGroupIdRestrictions)
                {
                    tmp.talkGroupIds = CopyRanges(policy.TalkGroupIds);
                }
                else if (IsTalkGroupEditAllowed && !policy.IsTalkGroupEditAllowed && HasTalkGroupIdRestrictions)
                {
                    tmp.talkGroupIds = CopyRanges(talkGroupIds);
                }

                // Same rule for unit IDs: the ranges are combined only when both sides allow and
                // restrict them.
                if (IsUnitIdEditOverrideAllowed && policy.IsUnitIdEditOverrideAllowed && HasUnitIdRestrictions && policy.HasUnitIdRestrictions)
                {
                    tmp.unitIds = Range.MergeRanges(unitIds, policy.UnitIds);
                }
                else if (!IsUnitIdEditOverrideAllowed && policy.IsUnitIdEditOverrideAllowed && policy.HasUnitIdRestrictions)
                {
                    tmp.unitIds = CopyRanges(policy.UnitIds);
                }
                else if (IsUnitIdEditOverrideAllowed && !policy.IsUnitIdEditOverrideAllowed && HasUnitIdRestrictions)
                {
                    tmp.unitIds = CopyRanges(unitIds);
                }

                mergedPolicy = tmp;
            }

            return mergedPolicy;
        }

        private static IList<IRange> CopyRanges(IList<IRange> ranges)
        {
            return ranges.Select(r => (IRange)r.Clone()).ToList();
        }
        #endregion

        #region IAccessPolicy.Name Implementation
        /// <summary>
        /// Gets/sets the name of this policy.
        /// </summary>
        public String Name { get; set; }
        #endregion

        #region IAccessPolicy.ReadXml Implementation
        /// <summary>
        /// Deserializes from the current node within the streaming reader.
        /// This implementation deserializes a restricted access policy from the parent node.
        /// </summary>
        /// <param name="reader">XML reader that provides streaming access to an XML source</param>
        /// <exception cref="System.NotSupportedException">This occurs when a version is encountered
        /// that is not supported.</exception>
        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            if (reader.HasAttributes)
            {
                // the version should be associated with the parent node
                // <restrictedAccessPolicy version="1.1">
                String version = reader.GetAttribute("version");

                // The version number is made up of 2 numbers: Major.Minor. We will look for the major version
                // number to determine compatibility here. Code for detecting the minor version number
                // for different XML file revisions can be added inside of each of the version handlers.
                String[] versionNumbers = version.Split(new []{'.'});
                if (versionNumbers.Length >= 1)
                {
                    String versionMajor = versionNumbers[0];
                    // our top level code will detect that the minor version is missing but we still need to handle
                    // the difference by comparing to an empty string
                    String versionMinor = versionNumbers.Length == 2 ? versionNumbers[1] : String.Empty;
                
                    if (String.Compare(versionMajor, CurrentVersionMajor, StringComparison.Ordinal) == 0)
                    {
                        // The loop afterwards skips whatever is left up to this element's end tag
                        // so the caller resumes after it.
                        ReadXmlVersion1(reader, versionMinor);
                        while (reader.NodeType != XmlNodeType.EndElement ||
                               String.Compare(reader.Name, GetType().Name, StringComparison.Ordinal) != 0)
                        {
                            // Stops at the end of the stream rather than spinning forever on a
                            // truncated file.
                            if (!reader.Read())
                                break;
                        }
                    }
                    else
                    {
                        // generate a custom exception here and show it to the user so they know the problem -- we just use ours
                        // instead of the one generated by the class schedule item serializer
                        throw new NotSupportedException(String.Format("Restricted Access Policy version {0} is not recognized.", version));
                    }
                }
            }
        }

        private void ReadXmlVersion1(XmlReader reader, String minorVersion)
        {
            Id = reader.GetAttribute("id");
            Name = reader.GetAttribute("name");

            AccessPolicyPrivilege privilege = AccessPolicyPrivilege.ReadOnly;
            // An unparsable privilege leaves the value at its default of 0 because TryParse resets
            // the output, not necessarily at ReadOnly.
            Enum.TryParse(reader.GetAttribute("privilege"), out privilege);

            Privilege = privilege;

            // Moves from the policy element's attributes to its first child.
            reader.Read();

            // whitespace isn't considered content
            while (reader.NodeType == XmlNodeType.Whitespace)
            {
                reader.Read();
            }

            // default if we don't find the element
            Boolean value = false;

            // we may or may not have a talkgroup ids yet - it's optional for some privileges
            // with un-named sections this gets too tricky since we don't know what is going on
            // so assume some thing here
            if (reader.Name == "IsTalkGroupIdEditAllowed")
            {
                // we can get by with parsing IsTalkGroupIdEditAllowed since it is positional -- but we don't want the
                // extra IsTalkGroupIdEditAllowed
                if (Boolean.TryParse(reader.ReadElementString("IsTalkGroupIdEditAllowed"), out value))
                {
                    IsTalkGroupEditAllowed = value;
                }
            }
            else if (Boolean.TryParse(reader.ReadElementString("IsTalkGroupEditAllowed"), out value))
            {
                IsTalkGroupEditAllowed = value;
            }
          
            if (reader.Name != "TalkGroupIds")
            {
                // Skips ahead when other content comes before the ranges; if the element is never
                // found the reader ends up at EOF.
                reader.ReadToFollowing("TalkGroupIds");
            }
            // talk groups
            if (reader.Name == "TalkGroupIds" && !reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        // The range loop ends at the first start element that is not a Range,
                        // which has to be the next flag element.
                        if (String.Compare(reader.Name, "Range", StringComparison.Ordinal) != 0)
                        {
                            // encountered something unexpected -- break out of the loop
                            break;
                        }

                        uint min, max;
                        // A Range missing either bound, or with a bound that cannot be parsed, is
                        // silently dropped.
                        if (uint.TryParse(reader.GetAttribute("min"), out min) && uint.TryParse(reader.GetAttribute("max"), out max))
                        {
                            talkGroupIds.Add(new Range(min, max));
                        }
                    }
                }
            }
            // otherwise nothing was there
            else if (reader.Name != "IsUnitIdEditOverrideAllowed")
            {
                reader.ReadToFollowing("IsUnitIdEditOverrideAllowed");
            }

            // Reads the flag at the current position, whether that was reached after breaking out
            // of the range loop or found with ReadToFollowing.
            if (Boolean.TryParse(reader.ReadElementString("IsUnitIdEditOverrideAllowed"), out value))
            {
                IsUnitIdEditOverrideAllowed = value;
            }

            if (reader.Name != "UnitIds")
            {
                reader.ReadToFollowing("UnitIds");
            }
            // unit ids
            if (reader.Name == "UnitIds" && !reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        if (String.Compare(reader.Name, "Range", StringComparison.Ordinal) != 0)
                        {
                            // encountered something unexpected -- break out of the loop
                            break;
                        }

                        uint min, max;
                        if (uint.TryParse(reader.GetAttribute("min"), out min) && uint.TryParse(reader.GetAttribute("max"), out max))
                        {
                            unitIds.Add(new Range(min, max));
                        }
                    }
                }
            }

            // minor version 1 items
            if( String.Compare(minorVersion, CurrentVersionMinor, StringComparison.Ordinal) == 0 )
            {
                if (reader.Name != "IsIdenSetEditAllowed")
                {
                    reader.ReadToFollowing("IsIdenSetEditAllowed");
                }
                // IDEN sets/fts freq sets have a bad name - fix by fallthorugh
                if (Boolean.TryParse(reader.ReadElementString("IsIdenSetEditAllowed"), out value))
                {
                    IsIdenSetEditAllowed = value;
                }
                
                if (Boolean.TryParse(reader.ReadElementString("IsTrunkedFrequencySetEditAllowed"), out value))
                {
                    IsTrunkedFrequencySetEditAllowed = value;
                }
            }
        }
        #endregion

        #region IAccessPolicy.TalkGroupIds Implementation
        /// <summary>
        /// Gets the list of ranges that describe talk group IDs that can be listened to.
        /// </summary>
        public IList<IRange> TalkGroupIds { get { return talkGroupIds; } set { talkGroupIds = value; } }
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
        public AccessPolicyPrivilege Privilege { get; set; }
        #endregion

        #region IAccessPolicy.UnitIds Implementation
        /// <summary>
        /// Gets the list of ranges that describe unit IDs that can transmit on this talkgroup.
        /// </summary>
        public IList<IRange> UnitIds { get { return unitIds; } set { unitIds = value; } }
        #endregion


        #region IAccessPolicy.WriteXml Implementation
        /// <summary>
        /// Serializes this instance to the streaming write object specified.
        /// This implementation serializes a restricted access policy to this node.
        /// </summary>
        /// <param name="writer">XML writer that provides streaming access to an XML source</param>
        public void WriteXml(XmlWriter writer)
        {
            // Writes "1.1", so ReadXml reads back every field written here.
            writer.WriteAttributeString("version", String.Format("{0}.{1}", CurrentVersionMajor, CurrentVersionMinor));

            //restrictedAccessPolicy element node start written in caller - not here

            writer.WriteAttributeString("id", Id);

            writer.WriteAttributeString("name", Name);

            writer.WriteAttributeString("privilege", Privilege.ToString());

            // The element order here is the order ReadXmlVersion1 expects, so any change has to be
            // made in both.
            writer.WriteElementString("IsTalkGroupEditAllowed", IsTalkGroupEditAllowed.ToString(CultureInfo.InvariantCulture));
            writer.WriteStartElement("TalkGroupIds");
            foreach (IRange range in talkGroupIds)
            {
                writer.WriteStartElement("Range");
                range.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteElementString("IsUnitIdEditOverrideAllowed", IsUnitIdEditOverrideAllowed.ToString(CultureInfo.InvariantCulture));
            writer.WriteStartElement("UnitIds");
            foreach (IRange range in unitIds)
            {
                writer.WriteStartElement("Range");
                range.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteElementString("IsIdenSetEditAllowed", IsIdenSetEditAllowed.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("IsTrunkedFrequencySetEditAllowed", IsTrunkedFrequencySetEditAllowed.ToString(CultureInfo.InvariantCulture));

            //restrictedAccessPolicy element node end written in caller -- not here
        }
        #endregion

        #endregion
    }
}
