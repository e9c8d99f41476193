/*
 * Defines an access policy that can be cloned and XML-serialized: create, edit and read-only
 * flags, talk group and unit ID range lists with membership checks, a name, privilege and id, and
 * merging with another policy.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AACComponent
{
    public interface IAccessPolicy : ICloneable, IXmlSerializable
    {
        bool CanModifyPolicy { get; }
        bool HasTalkGroupIdRestrictions { get; }
        bool HasUnitIdRestrictions { get; }
        bool IsCreateAllowed { get; }
        bool IsEditAllowed { get; }
        bool IsReadOnly { get; }        

        bool IsTalkGroupIdAllowed(ushort talkGroupId);
        bool IsTalkGroupEditAllowed { get; set; }
        bool IsTrunkedFrequencySetEditAllowed { get; set; }
        bool IsIdenSetEditAllowed { get; set; }
        bool IsUnitIdAllowed(uint unitId);

        IList<IRange> TalkGroupIds { get; }
        IList<IRange> UnitIds { get; }

        string Name { get; set; }
        /// <summary>
        /// Typed by AccessPolicyPrivilege, whose zero member CreateAndEdit is what an unset value
        /// defaults to.
        /// </summary>
        AccessPolicyPrivilege Privilege { get; set; }
        string Id { get; set; }

        bool IsUnitIdEditOverrideAllowed { get; set; }

        IAccessPolicy Merge(IAccessPolicy policy);
        bool? IsMergeSuperSetOf(IAccessPolicy policy);
    }    
}
