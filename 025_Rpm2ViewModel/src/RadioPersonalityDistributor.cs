/*
 * Builds a new RadioOpertations on each construction and stores it in a static field, so all code
 * reading _radioperations shares whichever instance was created last.
 */
using Caliburn.Micro;
using System.Windows.Interop;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Windows;
using System.Security.Policy;
using System.IO.Ports;
using System.Timers;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    public class RadioPersonalityDistributor
    {
        #region Public Variables
        
        /// <summary>
        /// Public variable to access the radio operations
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public static RadioOpertations _radioperations;
        #endregion Public Variables

        /// <summary>
        /// Constructor method
        /// </summary>
        public RadioPersonalityDistributor()
        {
            // This replaces any earlier instance, and code that already copied the old reference
            // keeps using the old one.
            _radioperations = new RadioOpertations();
        }
    }
}
