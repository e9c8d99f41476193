/*
 * Wraps one boolean flag, IsSubGroupOfMG, given at construction. The flag stays writable afterward
 * through its setter, so any holder of the instance can change the value that others read.
 */
#pragma warning disable 1591

namespace RPM2_ViewModel {
    using System.Data.Linq;
    using System.Linq.Expressions;
    using System.Yaml.Serialization;


	/// <summary>
	/// The attribute marks the type as never YAML-serialized, so its state is left out when YAML
	/// serialization runs.
	/// </summary>
	[YamlSerializeAttribute(YamlSerializeMethod.Never)]
    public class P25GroupSetEventAggregator
    {
        #region PRIVATE FIELDS ********************************************

        /// <summary>
        /// new bool() yields false, and the constructor overwrites it anyway.
        /// </summary>
        private bool _isSubGroupOfMG = new bool();

        #endregion PRIVATE FIELDS ********************************************
        #region CONSTRUCTORS ********************************************

        public P25GroupSetEventAggregator(bool isSubGroupOfMG)
        {
            _isSubGroupOfMG = isSubGroupOfMG;
        }  // End constructor() for P25GroupSetEventAggregator

        #endregion CONSTRUCTORS ********************************************
        #region PUBLIC FIELDS ********************************************


        public bool IsSubGroupOfMG {
            
            get { return _isSubGroupOfMG; }
            
            set { _isSubGroupOfMG = value; }
            
        }  // End Property isSubGroupOfMG

        #endregion PUBLIC FIELDS ********************************************
    }  // End class P25GroupsetEventAggregator

} // End Namespace RPM2_ViewModel

#pragma warning restore 1591
