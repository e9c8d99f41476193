using RPM2_Utilities;

namespace RPM2_Model
{
    /// <summary>
    /// The grid list of P25 WAN entries. P25NetworksModel looks it up by ModelListType.P25WAN when
    /// checking name uniqueness.
    /// </summary>
    public class P25WanListGridModel : ListBaseModel
    {
        /// <summary>
        /// Defines the element name and list type WAN.
        /// </summary>
        public P25WanListGridModel()
        {
            ElementName = "P25 Wide Area Network";
            ListType = ModelListType.P25WAN;
        }
    }
}
