/*
 * Editable, XML-serializable security key holding a name and a long value.
 */
using System.Xml.Serialization;

namespace AACComponent
{
    public interface ISecurityKey : IXmlSerializable
    {
        string Name { get; set; }
        long Value { get; set; }
    }
}
