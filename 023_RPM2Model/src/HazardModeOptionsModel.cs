/*
 * Stores hazard mode settings: two enable flags and four voice annunciation selections, one each
 * for entry, exit, power off and non-compliance. Each selection is compared through a read-only
 * text property built from the selection's index and name; these text properties are never
 * YAML-serialised. Defaults reset only the two flags.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using System;
using System.Windows;
using VoiceAnnunciationUtilities;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    public class HazardModeOptionsModel : OptionsBase
    {
        #region Properties
        private bool _hazardModeEnable;
        private bool _frontDisplayEnable;
        private VoiceDataProgramInfo _entryVA;
        private VoiceDataProgramInfo _exitVA;
        private VoiceDataProgramInfo _poweroffVA;
        private VoiceDataProgramInfo _noncompliantVA;

        [CompareProperty("Hazard Mode Enabled", 1, true)]
        public bool HazardModeEnable
        {
            get { return _hazardModeEnable; }
            set { _hazardModeEnable = value; }
        }
        [CompareProperty("Front Display Enabled", 2, true)]
        public bool FrontDisplayEnable
        {
            get { return _frontDisplayEnable; }
            set { _frontDisplayEnable = value; }
        }
        /// <summary>
        /// These selection objects carry no CompareProperty; comparison uses the derived name
        /// properties below.
        /// </summary>
        public VoiceDataProgramInfo HazardModeEntryVA
        {
            get { return _entryVA; }
            set { _entryVA = value; }
        } //end VA
        public VoiceDataProgramInfo HazardModeExitVA
        {
            get { return _exitVA; }
            set { _exitVA = value; }
        } //end VA
        public VoiceDataProgramInfo HazardModePowerOffVA
        {
            get { return _poweroffVA; }
            set { _poweroffVA = value; }
        } //end VA
        public VoiceDataProgramInfo HazardModeNonCompliantVA
        {
            get { return _noncompliantVA; }
            set { _noncompliantVA = value; }
        } //end VA
        /// <summary>
        /// Derived only for comparison and display; YAML serialisation skips it, so it is rebuilt
        /// from the selection each time it is read.
        /// </summary>
        [CompareProperty("Entry Voice Annunciation", 3, true)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string EntryVAName
        {
            get
            {
                // A selection with index 3 and name "Alarm" yields "3 Alarm"; with no selection
                // the result is an empty string.
                if( _entryVA != null)
                {
                    return _entryVA.Index + " " + _entryVA.Name;
                }
                else { return string.Empty; }

            }
        }
        [CompareProperty("Exit Voice Annunciation", 4, true)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ExitVAName
        {
            get
            {
                if (_exitVA != null)
                {
                    return _exitVA.Index + " " + _exitVA.Name;
                }
                else { return string.Empty; }
            }
        }
        [CompareProperty("Power Off Voice Annunciation", 5, true)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string PowerOffVAName
        {
            get
            {
                if (_poweroffVA != null)
                {
                    return _poweroffVA.Index + " " + _poweroffVA.Name;
                }
                else { return string.Empty; }
            }
        }
        [CompareProperty("Non-Compliance Voice Annunciation", 6, true)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string NonCompliantVAName
        {
            get
            {
                if (_noncompliantVA != null)
                {
                    return _noncompliantVA.Index + " " + _noncompliantVA.Name;
                }
                else { return string.Empty; }
            }
        }
        #endregion Properties

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public HazardModeOptionsModel()
        {
            ElementName = "Hazard Mode Options";
            // The defaults leave all four selections unset, so every name property starts empty.
            SetDefaultValues();
        }//end of HazardModeOptionsModel - constructor
        #endregion Constructor

        #region Methods

        /// <summary>
        /// This method Set the initial value
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            _hazardModeEnable = false;
            // Only the two flags are reset; the annunciation selections keep whatever they held
            // before.
            _frontDisplayEnable = false;
        }//end SetDefaultValues

        /// <summary>
        /// Override the RunBusinessRule method to validate all the fields before saving
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
        }//end of RunBusinessRule

        #endregion  //end of methods
    }
}
