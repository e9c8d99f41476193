/*
 * Cloneable, comparable, XML-serializable span of uint values with Min, Max, a containment test
 * and merging.
 */
using System;

namespace AACComponent
{
    public interface IRange : ICloneable, IComparable, System.Xml.Serialization.IXmlSerializable
    {
        bool IsWithinRange(uint value);
        uint Max { get; set; }
        IRange Merge(IRange range);
        uint Min { get; set; }
    }
}
