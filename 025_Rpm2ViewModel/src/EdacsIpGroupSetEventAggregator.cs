/*
 * Carries one boolean flag, IsSubGroupOfMG, set by the constructor and changeable later through
 * the property, which reads and writes the same backing field.
 */
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows.Controls;
using System.IO.Compression;
using System.IO.Packaging;


using System.Yaml;
using System.Yaml.Serialization;

using Caliburn.Micro;

using Jalvelin.PersonalityComparer;
using Jalvelin.PersonalityComparer.ModelComparer;

using RPM2_Utilities;
using RPM2_Model;

namespace RPM2_ViewModel
{
    public class EdacsIpGroupSetEventAggregator
    {
        private bool _isSubGroupOfMG;

        /// <summary>
        /// MarshalAs U1 makes the flag cross a native boundary as a single byte, with zero for
        /// false.
        /// </summary>
        public EdacsIpGroupSetEventAggregator ([MarshalAs(UnmanagedType.U1)] bool isSubGroupOfMG)
        {
            _isSubGroupOfMG = isSubGroupOfMG;
        }

        /// <summary>
        /// YamlSerializeMethod.Never leaves this flag out of YAML serialization, so a serialized
        /// instance does not record it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSubGroupOfMG
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _isSubGroupOfMG;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _isSubGroupOfMG = value;
            }
        }
    }
}
