/*
 * Keeps a bool for each expander in one static three-level dictionary, keyed by personality model,
 * then screen name, then expander name. The indexer reads straight through the three levels and
 * writes by first creating any missing level. Because the table is static, the Instance singleton
 * and any object made with the public constructor all read and write the same data.
 */
using System;
using System.Collections.Generic;


namespace RPM2_Utilities
{
    public class ExpanderCollection
    {
        public static Dictionary<IPersonalityModel, Dictionary<string, Dictionary<string, bool>>> Personality = new Dictionary<IPersonalityModel, Dictionary<string, Dictionary<string, bool>>>();

        /// <summary>
        /// Lazy creates the shared instance on the first read of Instance. It uses Lazy's default
        /// thread-safe mode.
        /// </summary>
        static Lazy<ExpanderCollection> _instance = new Lazy<ExpanderCollection>( () => new ExpanderCollection() );

        public ExpanderCollection() {}

        public static ExpanderCollection Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        /// <summary>
        /// The getter throws KeyNotFoundException if the model, screen or expander was never set,
        /// and ArgumentNullException for a null model. A set with a null model does nothing.
        /// </summary>
        public bool this[IPersonalityModel _currentPersModel, string _strScreenName, string _strExpanderName]
        {
            get
            {
                return ExpanderCollection.Personality[_currentPersModel][_strScreenName][_strExpanderName];
            }

            set
            {
                // Dictionary keys cannot be null, so a null model is skipped instead of creating a
                // level for it.
                if(_currentPersModel != null)
                {
                    if(!ExpanderCollection.Personality.ContainsKey(_currentPersModel))
                    {
                        ExpanderCollection.Personality.Add(_currentPersModel, new Dictionary<string, Dictionary<string, bool>>());
                    }

                    if(!ExpanderCollection.Personality[_currentPersModel].ContainsKey(_strScreenName))
                    {
                        ExpanderCollection.Personality[_currentPersModel].Add(_strScreenName, new Dictionary<string, bool>());
                    }

                    // The first set adds the expander; later sets to the same key replace its value.
                    if(!ExpanderCollection.Personality[_currentPersModel][_strScreenName].ContainsKey(_strExpanderName))
                    {
                        ExpanderCollection.Personality[_currentPersModel][_strScreenName].Add(_strExpanderName, value);
                    }
                    else
                    {
                        ExpanderCollection.Personality[_currentPersModel][_strScreenName][_strExpanderName] = value;
                    }
                }
            }
        }
    }
}
