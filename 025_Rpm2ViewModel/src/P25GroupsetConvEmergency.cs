/*
 * Carries one integer that is set at construction and read back through P25GroupSys.
 */
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Excluded from YAML serialization, and with no setter the value stays as constructed.
    /// </summary>
    [YamlSerialize(YamlSerializeMethod.Never)]
    public class P25GroupsetConvEmergency
    {
        private int _sys;

        public P25GroupsetConvEmergency(int sys)
        {
            _sys = sys;
        }

        public int P25GroupSys
        {
            get
            {
                return _sys;
            }
        }


    }
}
