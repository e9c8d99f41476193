/*
 * Wraps an EdacsIpGroup reference given at construction; the property reads and replaces that same
 * field, and YAML serialization skips it.
 */
using System.Yaml.Serialization;

using RPM2_Model;

namespace RPM2_ViewModel
{
    public class EdacsIpGrpSetEvent
    {
        private EdacsIpGroup _edacsIpGrp;

        /// <summary>
        /// There is no null check, so a null group is stored as given.
        /// </summary>
        public EdacsIpGrpSetEvent (EdacsIpGroup edacsIpGrp)
        {
            _edacsIpGrp = edacsIpGrp;
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public EdacsIpGroup EdacsIpGrp
        {
            get
            {
                return _edacsIpGrp;
            }
            set
            {
                _edacsIpGrp = value;
            }
        }
    }
}
