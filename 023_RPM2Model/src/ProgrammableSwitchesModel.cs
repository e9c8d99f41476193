/*
 * Holds the programmable switches as two child collections, volume and channel, plus the channel
 * knob function. AssignReferenceOnID gives each child this personality and this object as parent,
 * resolves its references and runs its rules, volume switches first; the child validators cast
 * ParentModel to this type to read their siblings. Changing ChannelKnobFunction revalidates every
 * channel switch's opcode, sets the power-up option's Default when the new function is
 * CHANKNOB_SYS_STR, and reruns the rules of each Eclipse programmable button.
 */
using System.Collections.ObjectModel;
using Jalvelin.PersonalityComparer.ModelComparer;
using RPM2_Utilities;

namespace RPM2_Model
{
    /// <summary>
    /// Class which contains Programmable Switches.
    /// </summary>
    public class ProgrammableSwitchesModel : OptionsBase
    {
        #region "Variable declaration"

        /// <summary>
        /// The element type is the base class, but ValidatePowerUpAndChannelSwitches and the
        /// channel switch validators cast every entry to ChannelProgrammableSwitchModel.
        /// </summary>
        private ObservableCollection<ChildDataElementModel> _channelSwitches;
        private ObservableCollection<ChildDataElementModel> _volumeSwitches;
        private string _chanKnobFunction;

        #endregion

        #region Constructors

        public ProgrammableSwitchesModel()
        {
            ElementName = "Programmable Switches";
            SetDefaultValues();
        }
        #endregion

        #region "Properties"

        /// <summary>
        /// Gets or sets the channel switches.
        /// </summary>
        /// <value>
        /// The channel switches.
        /// </value>
        /// 

        [CompareProperty("Channel Switch", 2, false, "", "Position", false)]
        public ObservableCollection<ChildDataElementModel> ChannelSwitches
        {
            get
            {
                return _channelSwitches;
            }
            set
            {
                _channelSwitches = value;
            }
        }

        /// <summary>
        /// Gets or sets the volume switches.
        /// </summary>
        /// <value>
        /// The volume switches.
        /// </value>
        [CompareProperty("Volume Switches", 1, false, "", "Position", false)]
        public ObservableCollection<ChildDataElementModel> VolumeSwitches
        {
            get
            {
                return _volumeSwitches;
            }
            set
            {
                _volumeSwitches = value;
            }
        }

        /// <summary>
        /// Gets or sets the channel knob function.
        /// </summary>
        /// <value>
        /// The channel knob function.
        /// </value>
        /// 
        [CompareProperty("Channel Knob Function", 3, false, "", "Position", false)]
        public string ChannelKnobFunction
        {
            get
            {
                return _chanKnobFunction;
            }

            set
            {
                // Assigning the same value again does nothing, so revalidation follows only a real
                // change.
                if (_chanKnobFunction != value)
                {
                    _chanKnobFunction = value;
                    ValidatePowerUpAndChannelSwitches();

                }

            }
        }

        #endregion

        /// <summary>
        /// Runs the business rule.
        /// </summary>
        /// 

        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
        }

        /// <summary>
        /// Method to set Default Value.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // The constructor calls this, so both collections start empty but not null, and the
            // knob function starts as CHANKNOB_GROUP_STR.
            _channelSwitches = new ObservableCollection<ChildDataElementModel>();
            _volumeSwitches = new ObservableCollection<ChildDataElementModel>();
            _chanKnobFunction = CommonFunctionalities.CHANKNOB_GROUP_STR;
        }

        /// <summary>
        /// Assign reference and ids to model.
        /// </summary>
        public override void AssignReferenceOnID()
        {
            foreach (var model in VolumeSwitches)
            {
                // Personality and parent are set before the child's own steps, because the child's
                // lookups and validations are skipped without a personality and they cast
                // ParentModel to this type.
                model.CurrentPersonalityModel = CurrentPersonalityModel;
                model.ParentModel = this;
                model.AssignReferenceOnID();
                model.RunBusinessRule();
            }
            foreach (var model in ChannelSwitches)
            {
                model.CurrentPersonalityModel = CurrentPersonalityModel;
                model.ParentModel = this;
                model.AssignReferenceOnID();
                model.RunBusinessRule();
            }
        }

        /// <summary>
        /// Only a change to CHANKNOB_SYS_STR touches the power-up option, and a change away from it
        /// leaves Default as it was.
        /// </summary>
        private void ValidatePowerUpAndChannelSwitches()
        {
            foreach (ChannelProgrammableSwitchModel channelSwitch in ChannelSwitches)
            {
                channelSwitch.ValidateOpcode();
            }

            if (CurrentPersonalityModel != null && _chanKnobFunction == CommonFunctionalities.CHANKNOB_SYS_STR)
            {
                var powerUpOption = CurrentPersonalityModel.GetOption<PowerUpOptionModel>(ViewModelEnum.PowerUpOption);
                if (powerUpOption != null)
                {
                    powerUpOption.Default = true;
                }
            }

            if (CurrentPersonalityModel != null)
            {
                var eclipseProgButton = CurrentPersonalityModel.GetOption<EclipseProgrammableButtonModel>(ViewModelEnum.EclipseProgrammableSwitchOption);
                if (eclipseProgButton != null && eclipseProgButton.EclipseProgButtonsList != null)
                {
                    foreach (ChildDataElementModel progButton in eclipseProgButton.EclipseProgButtonsList)
                    {
                        ((EclipseProgrammableModel)progButton).RunBusinessRule();
                    }
                }
            }
        }
    }
}
