/*
 * Defines an empty type with only a parameterless constructor and no state. Like the aggregator
 * type, it is marked so YAML serialization never writes it.
 */
#pragma warning disable 1591

namespace RPM2_ViewModel
{
    using System.Data.Linq;
    using System.Linq.Expressions;
    using System.Yaml.Serialization;


    [YamlSerializeAttribute(YamlSerializeMethod.Never)]
    public class P25GroupsetConvHome
    {
        #region CONSTRUCTORS ********************************************

        public P25GroupsetConvHome() {

        }  // End constructor() for P25GroupsetConvHome

        #endregion CONSTRUCTORS ********************************************

    }  // End class P25GroupsetConvHome

}  // End namespace RPM2_ViewModel

#pragma warning restore 1591
