/*
 * Holds the external speaker and public address settings of the current personality, and checks
 * each chosen output number against the active radio type and the External IO options. The enable
 * flags and the two output setters store their value and then re-run validation. Each validator
 * clears its own property error first and then may set one again. Afterwards the
 * ExternalIOOptionsModel is asked to re-check its own output controls, because both pages draw on
 * the same outputs. ActionOnRadioChange and RunBusinessRule run the same three checks after their
 * base call. No check runs while CurrentPersonalityModel is null.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using static RPM2_Utilities.Translator;
using System.ComponentModel;
using RPM2_Utilities;

namespace RPM2_Model
{
    public class ExternalSpeakerOptionsModel : OptionsBase
    {
        /// <summary>
        /// Enable flag, active-level flags and output number of the external speaker; the _pub
        /// fields below hold the same four values for the public address.
        /// </summary>
        private bool _isExtSpeaker;
        private bool _isExtActiveHigh;
        private bool _isExtActiveLow;
        private ushort _ExtOutput;
        private bool _ispubSpeaker;
        private bool _ispubActiveHigh;
        private bool _ispubActiveLow;
        private ushort _pubOutput;
        /// <summary>
        /// ElementName is set first, then the defaults, so the object is ready before any
        /// validation can run.
        /// </summary>
        public ExternalSpeakerOptionsModel()
        {
            ElementName = "External Speaker Options";
            SetDefaultValues();
        }
        /// <summary>
        /// Fields are written directly rather than through the setters, so no validation runs here.
        /// The two ActiveHigh flags are left at bool's default of false, which matches their
        /// DefaultValue attributes.
        /// </summary>
        public override void SetDefaultValues()
        {
            _isExtSpeaker = true;
            _isExtActiveLow = true;
            _ExtOutput = 2;
            _ispubSpeaker = true;
            _ispubActiveLow = true;
            _pubOutput = 2;
        }

        /// <summary>
        /// Toggling the speaker re-checks both outputs, not just ExtOutput, and then the External
        /// IO controls. Turning it off lets ValidateExtOutput clear its error without setting a new
        /// one.
        /// </summary>
        [CompareProperty("External Speaker", 1)]
        [DefaultValue(true)]
        public bool ExternalSpeaker
        {
            get { return _isExtSpeaker; }
            set
            {
                _isExtSpeaker = value;
                ValidateExtOutput();
                ValidatePubOutput();
                ValidateExtIOOutputControl();
            }
        }

        /// <summary>
        /// Plain storage: setting either active-level flag runs no validation, and nothing here
        /// ties High and Low to each other.
        /// </summary>
        [CompareProperty("External Active High", 2)]
        [DefaultValue(false)]
        public bool ExtActiveHigh
        {
            get { return _isExtActiveHigh; }
            set { _isExtActiveHigh = value; }
        }


        [CompareProperty("External Active Low", 3)]
        [DefaultValue(true)]
        public bool ExtActiveLow
        {
            get { return _isExtActiveLow; }
            set
            {
                _isExtActiveLow = value;
            }
        }

        /// <summary>
        /// Output number of the external speaker. The validation in this class only acts on 1, 2
        /// and 3, so any other value raises no error here.
        /// </summary>
        [CompareProperty("External Output", 4)]
        [Field(FieldName = "External Speaker Output", SupportedRadios =
               ErrorHandlingForRadios.APX6000Dnconv | ErrorHandlingForRadios.APX6000Pconv |
               ErrorHandlingForRadios.APX6000P | ErrorHandlingForRadios.APX6000D)]
        [DefaultValue("2")]
        public ushort ExtOutput
        {
            get { return _ExtOutput; }
            set
            {
                _ExtOutput = value;
                ValidateExtOutput();
                ValidateExtIOOutputControl();
            }
        }

        /// <summary>
        /// Handled like ExternalSpeaker: both output validators and the External IO check run after
        /// the flag is stored.
        /// </summary>
        [CompareProperty("Public Address", 5)]
        [DefaultValue(true)]
        public bool PublicAddress
        {
            get { return _ispubSpeaker; }
            set
            {
                _ispubSpeaker = value;
                ValidateExtOutput();
                ValidatePubOutput();
                ValidateExtIOOutputControl();
            }
        }
        [CompareProperty("Public Active High", 6)]
        [DefaultValue(false)]
        public bool PubActiveHigh
        {
            get { return _ispubActiveHigh; }
            set { _ispubActiveHigh = value; }
        }

        [CompareProperty("Public Active Low", 7)]
        [DefaultValue(true)]
        public bool PubActiveLow
        {
            get { return _ispubActiveLow; }
            set
            {
                _ispubActiveLow = value;
            }
        }
        /// <summary>
        /// Unlike the enable flags, this setter re-checks only PubOutput and the External IO
        /// controls, not ExtOutput.
        /// </summary>
        [CompareProperty("Public Active Output", 8)]
        [Field(FieldName = "Public Address Output", SupportedRadios =
               ErrorHandlingForRadios.APX6000Dnconv | ErrorHandlingForRadios.APX6000Pconv |
               ErrorHandlingForRadios.APX6000P | ErrorHandlingForRadios.APX6000D)]
        [DefaultValue("2")]
        public ushort PubOutput
        {
            get { return _pubOutput; }
            set
            {
                _pubOutput = value;
                ValidatePubOutput();
                ValidateExtIOOutputControl();
            }
        }
        /// <summary>
        /// True when the active radio ID equals one of the four Radios values listed. The
        /// validators reach it only after checking that CurrentPersonalityModel is non-null.
        /// </summary>
        public bool IsSuppotedRadioType
        {
            get
            {
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.APX6000Pconv)) ||
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.APX6000Dnconv)) ||
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.APX6000P)) ||
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.APX6000D));
            }
        }

        /// <summary>
        /// True when the active radio ID equals Radios.XL_MobileM or Radios.XL_MobileD.
        /// </summary>
        public bool IsXLMobileType
        {
            get
            {

                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.XL_MobileM)) ||
                       (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == System.Convert.ToInt32(Radios.XL_MobileD));
            }
        }
        /// <summary>
        /// The radio type feeds IsSuppotedRadioType, so both outputs are re-checked after the base
        /// handling.
        /// </summary>
        public override void ActionOnRadioChange()
        {
            base.ActionOnRadioChange();
            ValidatePubOutput();
            ValidateExtOutput();
            ValidateExtIOOutputControl();
        }
        /// <summary>
        /// Sets at most one ExtOutput error per call, because each rule needs a different output
        /// value: 3, 1 or 2. radTypeCheck is the same four-radio set as on the Field attribute of
        /// ExtOutput.
        /// </summary>
        public void ValidateExtOutput()
        {
            if (CurrentPersonalityModel != null)
            {
                // Clearing first means a value that is now valid, or a disabled speaker, leaves no
                // stale error behind.
                RemoveError("ExtOutput", "");
                ErrorHandlingForRadios radTypeCheck = (ErrorHandlingForRadios.APX6000P | ErrorHandlingForRadios.APX6000D | ErrorHandlingForRadios.APX6000Pconv | ErrorHandlingForRadios.APX6000Dnconv);
                ExternalIOOptionsModel ext = CurrentPersonalityModel.GetOption<ExternalIOOptionsModel>(RPM2_Utilities.ViewModelEnum.ExternalIOOptions);
                if (_isExtSpeaker)
                {

                    // Output 3 on one of the four supported radio types is reported using the
                    // ExtSpeakerOPForXLMobileMsg text.
                    if (_ExtOutput == 3 && IsSuppotedRadioType)
                    {
                        SetDataError("ExtOutput", Translate.Translate("ExtSpeakerOPForXLMobileMsg").ToString(), "cmboExtOutput", radTypeCheck, false, string.Empty, "External Speaker Output");
                    }
                    // Without External IO options, only the output-3 rule applies.
                    if (ext != null)
                    {

                        // Output 1 conflicts when the first External IO output and its mode are
                        // both set to anything other than the exact text "Disabled".
                        if (ext.Output != "Disabled" && ext.Mode != "Disabled")
                        {
                            if (ExtOutput == 1)
                            {

                                SetDataError("ExtOutput", Translate.Translate("ExternalIOOutputErrMsg").ToString(), "cmboExtOutput", radTypeCheck, false, string.Empty, "External Speaker Output");
                            }
                        }

                        // Output 2 checks the second External IO pair. For example, the default
                        // ExtOutput of 2 with OutputTwo and ModeTwo both set to something other
                        // than "Disabled" gives an error.
                        if (ext.OutputTwo != "Disabled" && ext.ModeTwo != "Disabled")
                        {
                            if (ExtOutput == 2)
                            {

                                SetDataError("ExtOutput", Translate.Translate("ExternalIOOutputErrMsg").ToString(), "cmboExtOutput", radTypeCheck, false, string.Empty, "External Speaker Output");
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors ValidateExtOutput, using the PubOutput key and the cmbopubOutput control. This
        /// class does not compare PubOutput with ExtOutput, so both may hold the same number
        /// without an error from here.
        /// </summary>
        public void ValidatePubOutput()
        {
            if (CurrentPersonalityModel != null)
            {
                RemoveError("PubOutput", "");
                ExternalIOOptionsModel ext = CurrentPersonalityModel.GetOption<ExternalIOOptionsModel>(RPM2_Utilities.ViewModelEnum.ExternalIOOptions);
                ErrorHandlingForRadios radTypeCheck = (ErrorHandlingForRadios.APX6000P | ErrorHandlingForRadios.APX6000D | ErrorHandlingForRadios.APX6000Pconv | ErrorHandlingForRadios.APX6000Dnconv);
                if (_ispubSpeaker)
                {


                    if (_pubOutput == 3 && IsSuppotedRadioType)
                    {
                        SetDataError("PubOutput", Translate.Translate("ExtSpeakerOPForXLMobileMsg").ToString(), "cmbopubOutput", radTypeCheck, false, string.Empty, "Public Address Output");
                    }
                    if (ext != null)
                    {
                        if (ext.Output != "Disabled" && ext.Mode != "Disabled")
                        {
                            if (PubOutput == 1)
                            {
                                SetDataError("PubOutput", Translate.Translate("ExternalIOOutputErrMsg").ToString(), "cmbopubOutput", radTypeCheck, false, string.Empty, "Public Address Output");
                            }
                        }
                        if (ext.OutputTwo != "Disabled" && ext.ModeTwo != "Disabled")
                        {
                            if (PubOutput == 2)
                            {
                                SetDataError("PubOutput", Translate.Translate("ExternalIOOutputErrMsg").ToString(), "cmbopubOutput", radTypeCheck, false, string.Empty, "Public Address Output");
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Passes the check on to ExternalIOOptionsModel.ValidateOutputControls so its errors
        /// follow changes made on this page. It does nothing if the model or the option is absent.
        /// </summary>
        public void ValidateExtIOOutputControl()
        {
            if (CurrentPersonalityModel != null)
            {
                ExternalIOOptionsModel ext = CurrentPersonalityModel.GetOption<ExternalIOOptionsModel>(RPM2_Utilities.ViewModelEnum.ExternalIOOptions);
                if (ext != null)
                {
                    ext.ValidateOutputControls();
                }
            }
        }
        /// <summary>
        /// Runs the base rules, then the same three checks as ActionOnRadioChange, in the same
        /// order.
        /// </summary>
        public override void RunBusinessRule()
        {
            base.RunBusinessRule();
            ValidatePubOutput();
            ValidateExtOutput();
            ValidateExtIOOutputControl();
        }
    }
}
