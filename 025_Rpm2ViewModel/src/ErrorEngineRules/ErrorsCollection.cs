/*
 * Holds error messages in dictionaries created empty by the constructor, and lets callers fetch
 * one property's error map, test a message list for entries, or reach the internal error
 * dictionary.
 */
using System.Collections;
using System.Collections.Generic;

namespace ErrorEngineRules
{
    [System.Yaml.Serialization.YamlSerializeAttribute(System.Yaml.Serialization.YamlSerializeMethod.Never)]
    public class ErrorsCollection
    {
        private Dictionary<string, List<string>> _errors;
        private Dictionary<string, List<string>> errors;
        /// <summary>
        /// Maps a property name to that property's own map of message lists.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<string>>> errorsCollection;

        public ErrorsCollection()
        {
            errors = new Dictionary<string, List<string>>();
            _errors=new Dictionary<string, List<string>>();
            errorsCollection = new Dictionary<string, Dictionary<string, List<string>>>();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public virtual IEnumerable GetErrors(string propertyName)
        {
            Dictionary<string, List<string>> propErrors = null;
            List<string> ruleData = null;
            propErrors = new Dictionary<string, List<string>>();
            // On a missing key TryGetValue sets propErrors to null, discarding the map made above,
            // so callers get null rather than an empty map.
            errorsCollection.TryGetValue(propertyName, out propErrors);
            if (propErrors != null)
            {
                foreach (var entry in propErrors)
                {
                    ruleData = null;
                    propErrors.TryGetValue(entry.Key, out ruleData);
                }
            }
            return propErrors;
        }

        public bool HasErrorsFunc(List<string> propErrors)
        {
            // A null list and an empty list both count as no errors.
            return (propErrors != null && propErrors.Count > 0);
        }

        public Dictionary<string, List<string>>   GetErrorObject()
        {
            // Returns the live dictionary, not a copy, so caller changes affect this instance.
            return _errors;
        }
    }
}
