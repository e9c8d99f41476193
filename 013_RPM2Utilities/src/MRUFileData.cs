/*
 * Data contracts for entries in most-recently-used file lists. The base type holds the file name,
 * and each subtype adds one field for its kind of file. The KnownType attributes let
 * DataContractSerializer write and read subtype instances wherever the base type is declared. The
 * empty namespace keeps the element names free of any XML namespace.
 */
using System.Runtime.Serialization;

namespace RPM2_Utilities
{
    [DataContract(Name = "MRUFileData", Namespace = "")]
    [KnownType(typeof(PersonalityMRUFileData))]
    [KnownType(typeof(CodeMRUFileData))]
    [KnownType(typeof(UserProfileMRUData))]
    [KnownType(typeof(VACMRUFileData))]
    public class MRUFileData
    {
        /// <summary>
        /// EmitDefaultValue false leaves a null FileName out of the output, and reading it back
        /// gives null again.
        /// </summary>
        [DataMember(Name = "FileName", IsRequired = false, EmitDefaultValue = false)]
        public string FileName { get; set; }
    }

    [DataContract(Name = "PersonalityMRUFileData", Namespace = "")]
    public class PersonalityMRUFileData : MRUFileData
    {
        /// <summary>
        /// A false value is not written, so false and an absent element read back the same.
        /// </summary>
        [DataMember(Name = "InComplete", IsRequired = false, EmitDefaultValue = false)]
        public bool InComplete { get; set; }
    }

    [DataContract(Name = "CodeMRUFileData", Namespace = "")]
    public class CodeMRUFileData : MRUFileData
    {
    }

    [DataContract(Name = "UserProfileMRUData", Namespace = "")]
    public class UserProfileMRUData : MRUFileData
    {
        [DataMember(Name = "InComplete", IsRequired = false, EmitDefaultValue = false)]
        public bool InComplete { get; set; }
    }

    [DataContract(Name = "VACMRUFileData", Namespace = "")]
    public class VACMRUFileData : MRUFileData
    {
        /// <summary>
        /// A count of zero is not written, and reading a missing element gives zero.
        /// </summary>
        [DataMember(Name = "ILBCCount", IsRequired = false, EmitDefaultValue = false)]
        public int ILBCCount { get; set; }
    }

}
