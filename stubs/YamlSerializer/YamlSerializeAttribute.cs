// Stands in for "YamlSerializer for .NET" (System.Yaml.Serialization), which is not served: the member
// attribute and its modes as the model and view models use them. A bare [YamlSerialize] means Never.
namespace System.Yaml.Serialization
{
    /// <summary>How a member is written. Never: skipped. Content: written by content and filled in place
    /// on read. Every other mode: written and assigned like an unmarked public read/write member.</summary>
    public enum YamlSerializeMethod { Never, Assign, Content, Binary, Assigned, Default, Assembly, Value, Property }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] // partial classes repeat it on their pieces
    public sealed class YamlSerializeAttribute : Attribute
    {
        public YamlSerializeAttribute(YamlSerializeMethod mode = YamlSerializeMethod.Never) { SerializeMethod = mode; }
        public YamlSerializeMethod SerializeMethod { get; }
    }
}
