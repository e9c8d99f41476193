/*
 * Builds access policies and ranges, and saves and loads policies as XML through
 * DataContractSerializer. Loading chooses the concrete policy type by comparing the reader's
 * current element name with the class names RestrictedAccessPolicy, ReadOnlyAccessPolicy and
 * UnrestrictedAccessPolicy, tried in that order. Saving serializes with the policy's runtime type,
 * which writes the element name the loader later matches.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using TinyLogLib;

namespace AACComponent
{
    public static class AccessPolicyFactory
    {
        #region - IRange Factory Methods -

        public static IRange CreateAccessPolicyRange()
        {
            return new Range();
        }

        public static IRange CreateAccessPolicyRange(uint min, uint max)
        {
            return new Range(min, max);
        }
        #endregion

        #region - IAccessPolicy Factory Methods -

        public static IAccessPolicy CreateReadOnly()
        {
            return new ReadOnlyAccessPolicy();
        }

        public static IAccessPolicy CreateRestricted()
        {
            return new RestrictedAccessPolicy();
        }

        public static IAccessPolicy CreateUnrestricted()
        {
            return new UnrestrictedAccessPolicy();
        }

        public static IAccessPolicy LoadFromFile(string fileName)
        {
            IAccessPolicy policyInstance = null;

            using (XmlTextReader reader = new XmlTextReader(new StreamReader(fileName, Encoding.UTF8)))
            {
                // DTDs are rejected and no resolver is set, so no external resources are fetched
                // while the file is read.
                reader.DtdProcessing = DtdProcessing.Prohibit;
                reader.XmlResolver = null;

                // The first Read moves to the first node. That node's name is what LoadFromReader
                // compares with the policy type names.
                if (reader.Read())
                {
                    if (!String.IsNullOrEmpty(reader.Name))
                    {
                        policyInstance = AccessPolicyFactory.LoadFromReader(reader);
                    }
                }
            }

            return policyInstance;
        }

        /// <summary>
        /// The reader must already sit on the policy's element. Returns null when the name matches
        /// no policy type, or when deserialization throws; the exception is logged and not
        /// rethrown.
        /// </summary>
        public static IAccessPolicy LoadFromReader(XmlReader xmlReader)
        {
            IAccessPolicy policyInstance = null;

            try
            {
                if (AccessPolicyFactory.AccessPolicyDeserializer<RestrictedAccessPolicy>.CanDeserialize(xmlReader))
                {
                    policyInstance = AccessPolicyFactory.AccessPolicyDeserializer<RestrictedAccessPolicy>.Deserialize(xmlReader);
                }
                else if (AccessPolicyFactory.AccessPolicyDeserializer<ReadOnlyAccessPolicy>.CanDeserialize(xmlReader))
                {
                    policyInstance = AccessPolicyFactory.AccessPolicyDeserializer<ReadOnlyAccessPolicy>.Deserialize(xmlReader);
                }
                else
                {
                    if (AccessPolicyFactory.AccessPolicyDeserializer<UnrestrictedAccessPolicy>.CanDeserialize(xmlReader))
                    {
                        policyInstance = AccessPolicyFactory.AccessPolicyDeserializer<UnrestrictedAccessPolicy>.Deserialize(xmlReader);
                    }
                }
            }
            catch (Exception ex)
            {
                TinyLog.Singleton.LogError(String.Format("Unable to load access policy.  Exception:{0}{1}", Environment.NewLine, ex));
            }

            return policyInstance;
        }

        /// <summary>
        /// Overwrites any existing file (append is false) and writes indented UTF-8 XML.
        /// </summary>
        public static void SaveToFile(string fileName, IAccessPolicy policy)
        {
            DataContractSerializer serializer = new DataContractSerializer(policy.GetType());

            using (XmlTextWriter writer = new XmlTextWriter(new StreamWriter(fileName, false, Encoding.UTF8)))
            {
                writer.Formatting = Formatting.Indented;
                serializer.WriteObject(writer, policy);
            }
        }

        /// <summary>
        /// The writer is neither flushed nor closed here, so the caller keeps control of it.
        /// </summary>
        public static void SaveToWriter(XmlWriter writer, IAccessPolicy policy)
        {
            DataContractSerializer serializer = new DataContractSerializer(policy.GetType());

            serializer.WriteObject(writer, policy);
        }
        #endregion

        #region - Deserialization Helpers -

        private static class AccessPolicyDeserializer<T>
            where T : class, IAccessPolicy
        {
            /// <summary>
            /// Compares the current element name with the unqualified class name, case-sensitively
            /// and ignoring namespace.
            /// </summary>
            public static bool CanDeserialize(XmlReader xmlReader)
            {
                return xmlReader.Name == typeof(T).Name;
            }

            public static T Deserialize(XmlReader xmlReader)
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(T));
                return serializer.ReadObject(xmlReader) as T;
            }
        }
        #endregion
    }
}
