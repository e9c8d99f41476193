using Caliburn.Micro;
using System.Windows.Interop;
using RPM2_Model;
using HWIUNITYTRANSLATORWRAPPERLib;
using RPM2_Utilities;
using RPM2_Utilities.Translator;
using System.Windows;
using Rpm2_UnityTranslatorWrapper;
using Rpm2_RadioOperations;
using System.Security.Policy;
using System.IO.Ports;
using Rpm2_VoiceAnnunciationUtilities;
using System.Timers;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// _radioperations is static, so every instance shares it.
    /// </summary>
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
            // Each construction replaces the shared static instance, and every user of
            // _radioperations switches to the new one.
            _radioperations = new RadioOpertations();
        }
    }
}
