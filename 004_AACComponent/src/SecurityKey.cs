/*
 * Holds a named numeric security key and reads or writes it as two XML attributes, name and value.
 * Equality and hashing compare names without regard to case under the current culture and compare
 * values exactly.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace AACComponent
{
    public class SecurityKey : ISecurityKey, IXmlSerializable
    {
        private string name;
        private long value;

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityKey"/> class.
        /// </summary>
        public SecurityKey() { }

        public SecurityKey(string name, long value)
        {
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Accepts any ISecurityKey, not only this class, and checks the name first. Keys whose
        /// names differ only in case but whose values match are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool isSame = false;
            var other = obj as ISecurityKey;

            if (other != null)
            {
                isSame = string.Compare(other.Name, name, StringComparison.CurrentCultureIgnoreCase) == 0;
                if (isSame)
                {
                    isSame = other.Value == value;
                }
            }

            return isSame;
        }

        public override int GetHashCode()
        {
            // The name hash ignores case under the current culture, matching Equals.
            var hashCode = unchecked(((17 * 29) + StringComparer.CurrentCultureIgnoreCase.GetHashCode(name)) * 29 + value.GetHashCode());
            return hashCode;
        }

        #region ISecurityKey Members

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public long Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        #endregion ISecurityKey Members

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Fields change only when the element has attributes. A missing name becomes null, and a
        /// missing or unparsable value becomes 0, since TryParse writes 0 on failure.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            if (reader.HasAttributes)
            {
                name = reader.GetAttribute("name");
                long.TryParse(reader.GetAttribute("value"), out value);
            }
        }

        /// <summary>
        /// Writes attributes only, so the caller owns the surrounding element. Invariant formatting
        /// keeps the digits independent of the current culture.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("name", name);
            writer.WriteAttributeString("value", value.ToString(CultureInfo.InvariantCulture));
        }

        #endregion IXmlSerializable Members
    }
}
