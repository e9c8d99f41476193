/*
 * Wraps the keypad settings model taken from a personality model and exposes its system-key and
 * scan-key parts as child view models. Each constructor creates the model through CreateOption
 * with the PortableRadioKeyPads key, keeps it, then builds the two child view models from its
 * SystemKeys and ScanKeys. If any of these steps throws, the base is disposed before the exception
 * is rethrown. IsSupportedRadioType reads the active radio ID on every get, and disposal
 * unsubscribes from the event aggregator before the base cleanup runs.
 */
using RPM2_Model;
using RPM2_Utilities;
using System;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    [DefaultMember("Item")]
    public class PortableRadioKeyPadsViewModel : ErrorModelBase
    {
        /// <summary>
        /// Gives both child view models their parameterless form, with no backing key models.
        /// </summary>
        private void InitDefaultValues()
        {
            _systemKeys = new PortableRadioSystemKeysViewModel();

            _scanKeys = new PortableRadioScanKeysViewModel();
        }

        private PortableRadioKeyPadsModel _currentPortableRadioKeyPadsModel;

        private PortableRadioSystemKeysViewModel _systemKeys;

        private PortableRadioScanKeysViewModel _scanKeys;

        /// <summary>
        /// Unlike the parameterless constructor, this one neither sets CurrentElement nor clears
        /// the model's CurrentPersonalityModel.
        /// </summary>
        public PortableRadioKeyPadsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers _windowManager) : base(options, option, _windowManager)
        {
            try
            {
                var currentPortableRadioKeyPadsModel = options.CreateOption<PortableRadioKeyPadsModel>(ViewModelEnum.PortableRadioKeyPads);


                _currentPortableRadioKeyPadsModel = currentPortableRadioKeyPadsModel;

                _systemKeys = new PortableRadioSystemKeysViewModel(currentPortableRadioKeyPadsModel.SystemKeys);


                _scanKeys = new PortableRadioScanKeysViewModel(_currentPortableRadioKeyPadsModel.ScanKeys);

            }
            catch
            {
                // The caller never receives a half-built instance it could dispose, so the base
                // resources are released here before rethrowing.
                base.Dispose(true);
                throw;
            }
        }

        public PortableRadioKeyPadsViewModel()
        {
            try
            {
                // Uses the personality model held by the base instead of one passed in.
                var currentPortableRadioKeyPadsModel = CurrentPersonalityModel.CreateOption<PortableRadioKeyPadsModel>(ViewModelEnum.PortableRadioKeyPads);


                _currentPortableRadioKeyPadsModel = currentPortableRadioKeyPadsModel;

                // Cleared before CurrentElement is assigned, so the element handed to the base
                // holds no personality reference.
                currentPortableRadioKeyPadsModel.CurrentPersonalityModel = null;

                CurrentElement = _currentPortableRadioKeyPadsModel;

                _systemKeys = new PortableRadioSystemKeysViewModel(_currentPortableRadioKeyPadsModel.SystemKeys);


                _scanKeys = new PortableRadioScanKeysViewModel(_currentPortableRadioKeyPadsModel.ScanKeys);

            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        private void ReleaseEvents()
        {
            _eventAggregator.Unsubscribe(this);
        }

        public PortableRadioSystemKeysViewModel SystemKeys => _systemKeys;

        public PortableRadioScanKeysViewModel ScanKeys => _scanKeys;

        /// <summary>
        /// Computed from the active radio, so it is left out of YAML output.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                // True only when the active radio ID matches one of the seven listed radio types;
                // for example, an ID equal to Radios.VP2DualBand makes the && chain false, and the
                // negation yields true.
                return !(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.RF7000Sn2PanelDisp) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XN1Non_dispNonCM) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XN1CMLtdDispNonCM) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XA3BaseDispNonCM) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.VP2DualBand) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XA3BaseNonDispNonCM) && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL185DisplayGPS));
            }
        }

        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }

        public PortableRadioKeyPadsModel CurrentPortableRadioKeyPadsModel => _currentPortableRadioKeyPadsModel;

        /// <summary>
        /// The finally block runs base disposal even if unsubscribing throws; the non-disposing
        /// path skips unsubscribing entirely.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseEvents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
