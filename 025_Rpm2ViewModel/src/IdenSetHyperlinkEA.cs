/*
 * Immutable message carrying an IDEN set object, which DefaultChannelIDENSetDetailedViewModel
 * casts to DefaultChannelIdenSetModel and turns into its selected set.
 */
using System.Yaml;
using System.Yaml.Serialization;
using Caliburn.Micro;
using RPM2_Utilities;



namespace RPM2_ViewModel
{
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class IdenSetHyperlinkEA
    {
        private object _set;

        public IdenSetHyperlinkEA(object set)
        {
            _set = set;
        }

        public object IdenSet
        {
            get { return _set; }
        }

    }
}
