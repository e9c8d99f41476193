using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;
using System;

namespace RPM2_Model
{
    /// <summary>
    /// Defines the Set
    /// </summary>
    [Serializable]
    public class Set
    {
        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        [CompareProperty("Name", 1)]
        public string Name { get; set; }

        /// <summary>
        /// This property is not compared, unlike Name.
        /// </summary>
        public string key { get; set; }
    }
}
