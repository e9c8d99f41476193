using RPM2_Utilities;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Class required for passing values in Event aggregator.
    /// </summary>
    public class P25GrpSetEvent
    {
        /// <summary>
        /// Only this field backs the payload, so subscribers read the same group instance the
        /// publisher passed in.
        /// </summary>
        private P25Group _p25Grp;
        public P25GrpSetEvent(P25Group p25Grp)
        {
            this._p25Grp = p25Grp;
        }

        /// <summary>
        /// Marked for YamlSerializer to write this member through its property accessors.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Property)]
        public P25Group P25Grp
        {
            get { return _p25Grp; }
            set { _p25Grp = value; }
        }
    }
}
