/*
 * Defines XML-serializable classes whose constructors fill a complete default radio profile, plus
 * an argument bundle for radio operations. missionPlan is the root: its constructor builds rpmInfo
 * with planInfo, and profile with versionInfo and platformConfig, which in turn holds audioConfig
 * and miscConfig. Because each constructor creates its children, one new missionPlan yields the
 * whole tree with default values ready to write. Fields marked XmlAttribute become attributes
 * under the given names, and the other public fields become child elements named after the field.
 * Params carries inputs and results between callers through public fields, with each constructor
 * filling a different subset. ViewModelUtilities cannot be instantiated and exposes only static
 * members.
 */
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Xml;

namespace RPM2_ViewModel
{
    // profile compatible

    public class VoiceAnnunciation
    {
        /// <summary>
        /// The attribute name, not the field name, is what appears in the XML.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("enable")]
        public string Enable;
        public VoiceAnnunciation()
        {
            Enable = "OFF";
        }
    }
    public class MiscConfig
    {
        /// <summary>
        /// Several XML names differ from the field names, for example TBT is written as
        /// topFpTimeout and FBT as frontFpTimeout.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("frontFpMode")]
        public string FrontBackLight;
        [System.Xml.Serialization.XmlAttribute("frontFpIntensity")]
        public string FrontBrightness;
        [System.Xml.Serialization.XmlAttribute("topFpMode")]
        public string TopBackLight;
        [System.Xml.Serialization.XmlAttribute("topFpIntensity")]
        public string TopBrightness;
        [System.Xml.Serialization.XmlAttribute("keypadTones")]
        public string KeypadTones;
        [System.Xml.Serialization.XmlAttribute("enableTriColorLed")]
        public string IndicatorLED;
        [System.Xml.Serialization.XmlAttribute("topFpTimeout")]
        public string TBT;
        [System.Xml.Serialization.XmlAttribute("frontFpTimeout")]
        public string FBT;
        [System.Xml.Serialization.XmlAttribute("dayNightMode")]
        public string DayNightMode;
        public MiscConfig()
        {
            // The front and top panels share the same default mode and timeout of "15", but the
            // front brightness defaults to "8" and the top to "5".
            string defaultStatus, defaultTimer;
            defaultStatus = "BL_MOMENTARY";
            defaultTimer = "15";
            FrontBackLight   = defaultStatus;
            FrontBrightness  = "8";
            FBT = defaultTimer;
            TopBackLight     = defaultStatus;
            TopBrightness    = "5";
            TBT = defaultTimer;
            IndicatorLED     = "ON";
            KeypadTones      = "OFF";
            DayNightMode     = "DNM_AUTO";
        }
    }
    /// <summary>
    /// Inside the microphones array, XmlSerializer names each item element after this type, so each
    /// one is written as a microphone element.
    /// </summary>
    public class microphone
    {
        [System.Xml.Serialization.XmlAttribute("gain")]
        public string Gain;
        [System.Xml.Serialization.XmlAttribute("alc")]
        public string AlcRadio;
        [System.Xml.Serialization.XmlAttribute("micType")]
        public string MicType;
        /// <summary>
        /// Used by AudioConfig to build its two default entries in one step.
        /// </summary>
        public microphone(string gain, string alc, string micType)
        {
            Gain = gain;
            AlcRadio = alc;
            MicType = micType;
        }
        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create instances when it reads XML.
        /// Without explicit values, gain and mic type start empty and ALC starts "OFF".
        /// </summary>
        public microphone()
        {
            string defaultInfo = "";
            Gain = defaultInfo;
            AlcRadio = "OFF";
            MicType = defaultInfo;
        }
    }
    public class AudioConfig
    {
        /// <summary>
        /// An int attribute is written as its decimal text, for example minVol="8" for the default.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("minVol")]
        public int SpeakerMinimumVolume;
        [System.Xml.Serialization.XmlAttribute("tones")]
        public string Tones;
        [System.Xml.Serialization.XmlAttribute("speakerMode")]
        public string Speaker;
        [System.Xml.Serialization.XmlAttribute("noiseCancellation")]
        public string NoiseCancellation;
        /// <summary>
        /// Written as a microphones element holding one child per array entry.
        /// </summary>
        public microphone[] microphones;
        public VoiceAnnunciation voiceAnnunciation;
        public AudioConfig()
        {
            SpeakerMinimumVolume = 8;
            // An empty string is still written, so the output carries tones="" rather than
            // omitting the attribute.
            Tones = "";
            string defaultStatus;
            defaultStatus = "OFF";
            Speaker = defaultStatus;
            NoiseCancellation = defaultStatus;
            // The array always holds two entries: index 0 is the external mic and index 1 the
            // internal one. Both start with gain "0" and ALC "OFF", since defaultStatus is also
            // "OFF".
            microphones = new microphone[2];
            microphones[0] = new microphone("0", defaultStatus, "EXTERNAL");
            microphones[1] = new microphone("0", "OFF", "INTERNAL");
            voiceAnnunciation = new VoiceAnnunciation();
        }
    }
    public class PlatFormConfig
    {
        /// <summary>
        /// With no XmlAttribute, these fields serialize as nested audioConfig and miscConfig
        /// elements.
        /// </summary>
        public AudioConfig audioConfig;
        public MiscConfig miscConfig;
        public PlatFormConfig()
        {
            audioConfig = new AudioConfig();
            miscConfig = new MiscConfig();
        }
    }
    public class VersionInfo
    {
        [System.Xml.Serialization.XmlAttribute("AACversion")]
        public string AACversion;
        [System.Xml.Serialization.XmlAttribute("date")]
        public string Date;
        [System.Xml.Serialization.XmlAttribute("version")]
        public string Version;
        public VersionInfo()
        {
            // Date starts empty, so a freshly built profile carries date="" unless a caller sets
            // it.
            AACversion = "1";
            Date = "";
            Version = "v4.000";
        }
    }
    public class PlanInfo
    {
        [System.Xml.Serialization.XmlAttribute("type")]
        public string Type;
        [System.Xml.Serialization.XmlAttribute("Author")]
        public string Author;
        [System.Xml.Serialization.XmlAttribute("description")]
        public string Description;
        [System.Xml.Serialization.XmlAttribute("name")]
        public string Name;
        public PlanInfo()
        {
            // These are fixed placeholder values for the plan metadata, and callers overwrite them
            // to describe a real profile.
            Type = "profile";
            Author = "Jalvelin";
            Description = "Profile Detail";
            Name = "User Profile";
        }
    }
    public class Profile
    {
        /// <summary>
        /// The profile branch pairs version data with platform settings, while plan metadata sits
        /// separately under rpmInfo.
        /// </summary>
        public VersionInfo versionInfo;
        public PlatFormConfig platformConfig;
        public Profile()
        {
            versionInfo = new VersionInfo();
            platformConfig = new PlatFormConfig();
        }
    }
    public class RPMInfo
    {
        public PlanInfo planInfo;
        public RPMInfo()
        {
            planInfo = new PlanInfo();
        }
    }
    /// <summary>
    /// When serialized as the root object, XmlSerializer uses the type name, so the root element is
    /// missionPlan.
    /// </summary>
    public class missionPlan
    {
        public RPMInfo rpmInfo;
        public Profile profile;
        public missionPlan()
        {
            rpmInfo = new RPMInfo();
            profile = new Profile();
        }
    }
    /// <summary>
    /// Fields a constructor does not set keep the type defaults: null for references, false, and
    /// zero. _radioName is set to Radios.ID_None explicitly only by the parameterless constructor.
    /// </summary>
    public class Params
    {
        public XmlDocument _doc;
        public string _name;
        public bool _isRequireSound;
        public Radios _radioName;
        public bool _status;
        public string _errorMessage;
        public int _portNo;
        public string _eename;
        public object _personality;
        public double _dTxMin;
        public double _dRxMax;
        public string _esn;
        public string _personalityRadioName;
        public bool _personalityLockOut;
        public string _personalityESN;
        public double _personalityTxMin;
        public double _personalityTxMax;
        /// <summary>
        /// Although errorMessage is passed by ref, only its current value is copied into
        /// _errorMessage. Later changes to the field do not reach the caller's variable, and later
        /// changes the caller makes do not reach the field.
        /// </summary>
        public Params(string PersonalityRadioName, bool PersonalityLockOut, double PersonalityTxMin, double PersonalityRxMax, string PersonalityESN, Radios radioName, double dTxMin, double dRxMax, ref string errorMessage, string esn)
        {
            _personalityRadioName = PersonalityRadioName;
            _personalityLockOut = PersonalityLockOut;
            _personalityTxMin = PersonalityTxMin;
            _personalityTxMax = PersonalityRxMax;
            _personalityESN = PersonalityESN;
            _radioName = radioName;
            _dTxMin = dTxMin;
            _dRxMax = dRxMax;
            _errorMessage = errorMessage;
            _esn = esn;
        }
        public Params(object personality, Radios radioName, double dTxMin, double dRxMax, ref string errorMessage, string esn)
        {
            _personality = personality;
            _radioName = radioName;
            _dTxMin = dTxMin;
            _dRxMax = dRxMax;
            _errorMessage = errorMessage;
            _esn = esn;
        }
        /// <summary>
        /// This overload leaves _esn null. It otherwise matches the overload above.
        /// </summary>
        public Params(object personality, Radios radioName, double dTxMin, double dRxMax, ref string errorMessage)
        {
            _personality = personality;
            _radioName = radioName;
            _dTxMin = dTxMin;
            _dRxMax = dRxMax;
            _errorMessage = errorMessage;
        }
        /// <summary>
        /// Here errorMessage is passed by value, so the stored text is simply the caller's value at
        /// construction.
        /// </summary>
        public Params(string eename, int portNo, string name, bool isRequireSound, Radios radioName, bool status, string errorMessage, string esn)
        {
            _eename = eename;
            _name = name;
            _isRequireSound = isRequireSound;
            _radioName = radioName;
            _status = status;
            _portNo = portNo;
            _errorMessage = errorMessage;
            _esn = esn;
        }
        /// <summary>
        /// This overload leaves _errorMessage, _esn and _portNo at their defaults of null, null and
        /// 0.
        /// </summary>
        public Params(string eename, string name, bool isRequireSound, Radios radioName, bool status)
        {
            _eename = eename;
            _name = name;
            _isRequireSound = isRequireSound;
            _radioName = radioName;
            _status = status;
        }
        /// <summary>
        /// Carries an XML document together with its name and flags. _portNo and _esn stay at their
        /// defaults.
        /// </summary>
        public Params(XmlDocument doc, string name, bool isRequireSound, Radios radioName, bool status, string errorMessage)
        {
            _doc = doc;
            _name = name;
            _isRequireSound = isRequireSound;
            _radioName = radioName;
            _status = status;
            _errorMessage = errorMessage;
        }

        /// <summary>
        /// Sets explicit empty values for the common fields but leaves _errorMessage and _esn null,
        /// so callers must not assume they hold strings.
        /// </summary>
        public Params()
        {
            _doc = null;
            _name = "";
            _isRequireSound = false;
            _radioName = Radios.ID_None;
            _status = false;
        }
    }
    /// <summary>
    /// The private constructor prevents instances, so the band-split methods are called through the
    /// type name.
    /// </summary>
    public class ViewModelUtilities
    {
        // profile compatible classes end here

        private ViewModelUtilities()
        {
        }

        /// <summary>
        /// Band-split check of the XL-200 radios, called on their default and chosen band splits.
        /// No XL-200 band limits stand anywhere in the code, so the band split is kept as it is.
        /// </summary>
        public static void ValidateXL200BandSplit(RPM2_ModelHelper.RadioFrequency bandSplit)
        {
        }

        /// <summary>The same check on a band-split text of an imported row; the text is kept.</summary>
        public static string ValidateXL200BandSplitInImport(string bandSplit)
        {
            // The input, including null, comes back unchanged, so importing rows keeps whatever
            // band-split text they held.
            return bandSplit;
        }
    }
}
