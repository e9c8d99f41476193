/*
 * Grid model for site lists, tagged with the SITEALIAS list type so GetList can find it.
 */
using System.Yaml.Serialization;

namespace RPM2_Model
{
    public class SiteListGridModel : ListBaseModel
    {
        public SiteListGridModel() : base()
        {
            ElementName = "Site List";
            ListType = ModelListType.SITEALIAS;
        }
    }
}
