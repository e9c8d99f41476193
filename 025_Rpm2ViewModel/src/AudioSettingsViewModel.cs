/*
 * Provides the bindable view model for a radio personality's audio settings screen. Nearly every
 * bindable property reads and writes a single AudioSettingsModel, then raises its own name so the
 * view re-reads it. That model is either fetched from the personality or created in it, depending
 * on which constructor runs. Up/Down method pairs step integer gains by one within fixed ranges,
 * and the matching property setters write any value unchecked. The read-only Is*Enabled flags
 * depend on the active radio's RadioID, and some also depend on model checkboxes, so setters that
 * feed a flag also raise that flag. The tooltip properties join translated text with line breaks
 * for display beside the controls.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Caliburn.Micro;
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using Jalvelin.PersonalityComparer.ModelComparer;
using System.Yaml.Serialization;

#endregion

namespace RPM2_ViewModel
{
    /// <summary>
    /// Works with inherited members such as CurrentPersonalityModel, CurrentElement, Guid,
    /// _errorPanelFields, _eventAggregator, RaisePropertyChanged and NotifyOfPropertyChange. Almost
    /// all state the view sees is held by the AudioSettingsModel referenced below, not by the
    /// private fields of this class.
    /// </summary>
    public class AudioSettingsViewModel : ErrorModelBase
    {
        /// <summary>
        /// Ceiling at which SpeakerVolumUp stops incrementing SpeakerMinimumVolume for radios where
        /// IsXLType is true. It is also the value at or above which CheckSpeakerVolume reports true
        /// for those radios. It is static, so all instances share it.
        /// </summary>
        private static int AUDIOSETTING_SPEAKER_VOLUME_MIN = 18;
        /// <summary>
        /// The same ceiling and threshold for radios where IsXLType is false. For example, a value
        /// of 39 steps to 40 on the next SpeakerVolumUp and then stays there, and
        /// CheckSpeakerVolume becomes true at 40.
        /// </summary>
        private static int AUDIOSETTING_XG_SPEAKER_VOLUME_MIN = 40;
        private bool _speaker;
        private bool _noiseCancellation;
        private bool _ptt;
        private bool _radioAndAccessory;
        private bool _accessoryOnly;
        private bool _tones;
        private bool _keypadTones;
        private bool _externalALC;
        private int _externalMicGaindB;
        private bool _internalALC;
        private int _internalMicGaindB;
        private int _speakerMinimumVolume;
        private bool _masterVolumeControl;
        private bool _parallelaudiomode;
        private bool _methodA;
        private bool _methodB;
        private bool _noiseSuppression;
        private bool _voiceAssistMode;
        private bool _bluetoothALC;
        private int _bluetoothMicGaindB;
        private string _analogExt;
        private string _analogSpeaker;
        private string _p25Ext;
        private string _p25Speaker;
        private string _provoiceExt;
        private string _provoiceSpeaker;
        /// <summary>
        /// Rebuilt from scratch on every read of CustomizableAudioList, so each read hands back a
        /// new list object.
        /// </summary>
        private List<string> _customizableAudioList;
        /// <summary>
        /// Holds three fixed gain labels. Either constructor fills it, and AGCList returns it
        /// unchanged. If the labels change, keep both constructors in step, because each builds the
        /// list separately.
        /// </summary>
        private List<string> _aGCList;
        private string _aGC;
        private bool _isAGCEnabled;
        
        // Logging Recorder
        private bool _loggingRecorder;
        private int _externalALCLevel;
        private int _externalALCMaxGain;
        private int _internalALCLevel;
        private int _internalALCMaxGain;
        /// <summary>
        /// The model that every bound property proxies. It is assigned once by whichever
        /// constructor runs and exposed read-only through CurrentAudioSettingsModel.
        /// </summary>
        private AudioSettingsModel _currentAudioSettingsModel;
        private int _bluetoothALCMaxGain;
        /// <summary>
        /// Built once per instance from the DualSpeakerModeType enum for the speaker-mode choice.
        /// The chosen member itself is stored on the model through SelectedSpeakerMode.
        /// </summary>
        private List<DualSpeakerModeType> _dualSpeakerModeList;

        /// <summary>
        /// Used when the personality already holds an audio settings option. It looks that option
        /// up with GetOption under ViewModelEnum.AudioSettingsView rather than creating one, then
        /// builds the two lookup lists.
        /// </summary>
        public AudioSettingsViewModel(PersonalityModel options, OptionsBase option, IDockAwareWindowManagers windowManager) :
            base(options, option, windowManager)
        {
            try
            {
                // Every property in this class dereferences this field, so it must be set before
                // the view binds.
                _currentAudioSettingsModel = options.GetOption<AudioSettingsModel>(ViewModelEnum.AudioSettingsView);

                // These are the same three entries the parameterless constructor adds. A change
                // here must be repeated there.
                _aGCList = new List<string>();
                _aGCList.Add("0 dB");
                _aGCList.Add("6 dB");
                _aGCList.Add("12 dB");

                // Copies the enum-derived list into a new List, so this instance owns its
                // collection.
                _dualSpeakerModeList = new List<DualSpeakerModeType>(ToneEncodeOption.EnumToList<DualSpeakerModeType>());
            }
            catch
            {
                // Dispose runs on the partly built instance before the exception leaves the
                // constructor. The bare throw then passes the original exception on with its stack
                // trace intact.
                this.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Used when no option exists yet. It creates a new AudioSettingsModel under the same
        /// ViewModelEnum.AudioSettingsView key that the other constructor reads, hands it to the
        /// base as CurrentElement, and joins the shared event aggregator. It then seeds defaults
        /// that depend on the active radio. A failure is logged with the constructor's name and
        /// rethrown.
        /// </summary>
        public AudioSettingsViewModel()
            : base()
        {
            object[] @params;
            try
            {
                // CreateOption is called on CurrentPersonalityModel. The result is stored both
                // here and in the base, so this class and the base refer to the same model object.
                AudioSettingsModel addOption = CurrentPersonalityModel.CreateOption<AudioSettingsModel>(ViewModelEnum.AudioSettingsView);
                _currentAudioSettingsModel = addOption;
                base.CurrentElement = addOption;

                // The aggregator is taken from the personality view model held by
                // PersonalityDistributor. When that is null, this instance does not subscribe here
                // and _eventAggregator keeps whatever the base assigned. The LoggingRecorder
                // setter later publishes through this same field.
                if (PersonalityDistributor._currentPersViewModel != null)
                {
                    IRPMEventAggregator iRPMEventAggregator = PersonalityDistributor._currentPersViewModel._eventAggregator;
                    this._eventAggregator = iRPMEventAggregator;
                    // Subscribing registers this instance on the same aggregator it publishes to,
                    // so it can receive messages sent on that aggregator.
                    iRPMEventAggregator.Subscribe(this);
                }

                _aGCList = new List<string>();
                _aGCList.Add("0 dB");
                _aGCList.Add("6 dB");
                _aGCList.Add("12 dB");

                // Seeds the two method flags from the radio family. XLMobile radios start with
                // method B set and method A cleared, and every other radio starts with method A.
                if (CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    _methodB = true;
                    _methodA = false;
                }
                else
                {
                    _methodA = true;
                    _methodB = false;
                }

                _isAGCEnabled = false;

                // Only the XG25P_Accessory radio clears this extra group of fields.
                // Convert.ToInt32 turns the Radios enum member into its numeric value so it can be
                // compared with the integer RadioID, and the same comparison pattern recurs
                // throughout the class.
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25P_Accessory))
                {
                    _parallelaudiomode = false;
                    _masterVolumeControl = false;
                    _internalALC = false;
                    _externalALC = false;
                    _keypadTones = false;
                    _tones = false;
                    _isAGCEnabled = false;
                    _noiseCancellation = false;
                }

                _dualSpeakerModeList = new List<DualSpeakerModeType>(ToneEncodeOption.EnumToList<DualSpeakerModeType>());
            }
            catch (Exception)
            {
                // Writes an error entry and then a trace-exit entry, both tagged with the CUS
                // screen type and this class name, before the bare throw rethrows. Every step
                // method below except the two Bluetooth mic methods uses this same catch pattern.
                @params = new object[] { "AudioSettingsViewModel()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "AudioSettingsViewModel()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }

        /// <summary>
        /// Resets the shared error-panel record so that errors raised from this screen are
        /// attributed to "Audio Settings" under this view model's Guid. ChildGuid is set to an
        /// empty string and ErrChildObject to null, so no child element is attached. It is virtual,
        /// so a subclass can supply different defaults.
        /// </summary>
        public virtual void SetDefaultErrorFields()
        {
            _errorPanelFields.Element = "Audio Settings";
            _errorPanelFields.Name = "Audio Settings";
            _errorPanelFields.Guid = Guid;
            _errorPanelFields.ChildGuid = "";
            _errorPanelFields.ErrChildObject = null;
        }


        /// <summary>
        /// Raises the external mic gain by one. The guard only accepts -12 through 11, so the
        /// result never exceeds 12: at 11 it becomes 12, and at 12 nothing happens. A value outside
        /// -12..12 written through the ExternalMicGaindB setter is left untouched by both this
        /// method and ExternalMicDown.
        /// </summary>
        public void ExternalMicUp()
        {
            try
            {
                if (CurrentAudioSettingsModel.ExternalMicGaindB < 12 &&
                    CurrentAudioSettingsModel.ExternalMicGaindB >= -12)
                {
                    // The write goes to the model directly, so the property name is raised by hand
                    // right after it to make the view re-read ExternalMicGaindB.
                    CurrentAudioSettingsModel.ExternalMicGaindB = CurrentAudioSettingsModel.ExternalMicGaindB + 1;
                    RaisePropertyChanged("ExternalMicGaindB");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "ExternalMicUp()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "ExternalMicUp()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }
        /// <summary>
        /// Mirror of ExternalMicUp. It accepts -11 through 12 and subtracts one, so 12 goes to 11
        /// and -11 goes to -12, while -12 stays where it is.
        /// </summary>
        public void ExternalMicDown()
        {
            try
            {
                if (CurrentAudioSettingsModel.ExternalMicGaindB <= 12 && CurrentAudioSettingsModel.ExternalMicGaindB > -12)
                {
                    CurrentAudioSettingsModel.ExternalMicGaindB = CurrentAudioSettingsModel.ExternalMicGaindB - 1;
                    RaisePropertyChanged("ExternalMicGaindB");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "ExternalMicDown()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "ExternalMicDown()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }
        /// <summary>
        /// Raises the internal mic gain with the same bounds as the external one: -12 through 11 is
        /// accepted and 12 is the highest result. For example, 11 becomes 12, and a further call
        /// changes nothing.
        /// </summary>
        public void InternalMicUp()
        {
            try
            {
                if (CurrentAudioSettingsModel.InternalMicGaindB < 12 &&
                    CurrentAudioSettingsModel.InternalMicGaindB >= -12)
                {
                    CurrentAudioSettingsModel.InternalMicGaindB = CurrentAudioSettingsModel.InternalMicGaindB + 1;
                    RaisePropertyChanged("InternalMicGaindB");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "InternalMicUp()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "InternalMicUp()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }
        /// <summary>
        /// Lowers the internal mic gain by one within -12..12. Only -11 through 12 is accepted, so
        /// -12 is the lowest result reachable from here.
        /// </summary>
        public void InternalMicDown()
        {
            try
            {
                if (CurrentAudioSettingsModel.InternalMicGaindB <= 12 && CurrentAudioSettingsModel.InternalMicGaindB > -12)
                {
                    CurrentAudioSettingsModel.InternalMicGaindB = CurrentAudioSettingsModel.InternalMicGaindB - 1;
                    RaisePropertyChanged("InternalMicGaindB");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "InternalMicDown()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "InternalMicDown()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }
        /// <summary>
        /// Raises SpeakerMinimumVolume by one, with a ceiling chosen by radio family. IsXLType
        /// radios stop at AUDIOSETTING_SPEAKER_VOLUME_MIN (18) and all others at
        /// AUDIOSETTING_XG_SPEAKER_VOLUME_MIN (40). For example, an IsXLType radio at 17 moves to
        /// 18 and then stops, while another radio at 17 can keep rising to 40. No lower bound is
        /// checked here.
        /// </summary>
        public void SpeakerVolumUp()
        {
            try
            {
                if (CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    if (CurrentAudioSettingsModel.SpeakerMinimumVolume < AUDIOSETTING_SPEAKER_VOLUME_MIN)
                    {
                        CurrentAudioSettingsModel.SpeakerMinimumVolume = CurrentAudioSettingsModel.SpeakerMinimumVolume + 1;
                        RaisePropertyChanged("SpeakerMinimumVolume");
                        // CheckSpeakerVolume is computed from this value, so its notification is
                        // raised alongside the property's own. Writing through the plain
                        // SpeakerMinimumVolume setter raises only SpeakerMinimumVolume.
                        NotifyOfPropertyChange(nameof(CheckSpeakerVolume));
                    }
                }
                else if (CurrentAudioSettingsModel.SpeakerMinimumVolume < AUDIOSETTING_XG_SPEAKER_VOLUME_MIN)
                {
                    CurrentAudioSettingsModel.SpeakerMinimumVolume = CurrentAudioSettingsModel.SpeakerMinimumVolume + 1;
                    RaisePropertyChanged("SpeakerMinimumVolume");
                    NotifyOfPropertyChange(nameof(CheckSpeakerVolume));
                }

            }
            catch (Exception)
            {
                object[] @params = new object[] { "SpeakerVolumUp()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "SpeakerVolumUp()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }
        /// <summary>
        /// Lowers SpeakerMinimumVolume by one down to a floor of 0, with no radio-family check. For
        /// example, 1 becomes 0 and 0 stays 0. Values already below 0 are not changed.
        /// </summary>
        public void SpeakerVolumDown()
        {
            try
            {
                if (CurrentAudioSettingsModel.SpeakerMinimumVolume > 0)
                {
                    CurrentAudioSettingsModel.SpeakerMinimumVolume = CurrentAudioSettingsModel.SpeakerMinimumVolume - 1;
                    RaisePropertyChanged("SpeakerMinimumVolume");
                    // Raised because going below the ceiling can turn CheckSpeakerVolume from true
                    // back to false. For example, an IsXLType radio stepping from 18 to 17 flips
                    // it.
                    NotifyOfPropertyChange(nameof(CheckSpeakerVolume));
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "SpeakerVolumDown()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "SpeakerVolumDown()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }
        /// <summary>
        /// Raises the external ALC level by one within -12..12. Only -12 through 11 is accepted, so
        /// 11 becomes 12 and 12 stays 12.
        /// </summary>
        public void ExternalALCLevelUp()
        {
            try
            {
                if (CurrentAudioSettingsModel.ExternalALCLevel < 12 &&
                    CurrentAudioSettingsModel.ExternalALCLevel >= -12)
                {
                    CurrentAudioSettingsModel.ExternalALCLevel = CurrentAudioSettingsModel.ExternalALCLevel + 1;
                    RaisePropertyChanged("ExternalALCLevel");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "ExternalALCLevelUp()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "ExternalALCLevelUp()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }
        /// <summary>
        /// Lowers the external ALC level by one. Only -11 through 12 is accepted, so the lowest
        /// result is -12.
        /// </summary>
        public void ExternalALCLevelDown()
        {
            try
            {
                if (CurrentAudioSettingsModel.ExternalALCLevel <= 12 && CurrentAudioSettingsModel.ExternalALCLevel > -12)
                {
                    CurrentAudioSettingsModel.ExternalALCLevel = CurrentAudioSettingsModel.ExternalALCLevel - 1;
                    RaisePropertyChanged("ExternalALCLevel");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "ExternalALCLevelDown()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "ExternalALCLevelDown()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }
        /// <summary>
        /// Raises the external ALC maximum gain by one. This range starts at 0 rather than -12: 0
        /// through 11 is accepted, so 0 becomes 1, 11 becomes 12, and 12 stays 12.
        /// </summary>
        public void ExternalALCMaxGainUp()
        {
            try
            {
                if (CurrentAudioSettingsModel.ExternalALCMaxGain < 12 &&
                    CurrentAudioSettingsModel.ExternalALCMaxGain >= 0)
                {
                    CurrentAudioSettingsModel.ExternalALCMaxGain = CurrentAudioSettingsModel.ExternalALCMaxGain + 1;
                    RaisePropertyChanged("ExternalALCMaxGain");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "ExternalALCMaxGainUp()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "ExternalALCMaxGainUp()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }
        /// <summary>
        /// Lowers the external ALC maximum gain by one. Only 1 through 12 is accepted, so 1 becomes
        /// 0 and 0 stays 0.
        /// </summary>
        public void ExternalALCMaxGainDown()
        {
            try
            {
                if (CurrentAudioSettingsModel.ExternalALCMaxGain <= 12 && CurrentAudioSettingsModel.ExternalALCMaxGain > 0)
                {
                    CurrentAudioSettingsModel.ExternalALCMaxGain = CurrentAudioSettingsModel.ExternalALCMaxGain - 1;
                    RaisePropertyChanged("ExternalALCMaxGain");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "ExternalALCMaxGainDown()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "ExternalALCMaxGainDown()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }
        /// <summary>
        /// Raises the internal ALC level by one within -12..12, using the same guard as the
        /// external level: at 11 it reaches 12, and at 12 it stops.
        /// </summary>
        public void InternalALCLevelUp()
        {
            try
            {
                if (CurrentAudioSettingsModel.InternalALCLevel < 12 &&
                    CurrentAudioSettingsModel.InternalALCLevel >= -12)
                {
                    CurrentAudioSettingsModel.InternalALCLevel = CurrentAudioSettingsModel.InternalALCLevel + 1;
                    RaisePropertyChanged("InternalALCLevel");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "InternalALCLevelUp()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "InternalALCLevelUp()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }
        /// <summary>
        /// Lowers the internal ALC level by one. Only -11 through 12 is accepted, so -12 is the
        /// floor.
        /// </summary>
        public void InternalALCLevelDown()
        {
            try
            {
                if (CurrentAudioSettingsModel.InternalALCLevel <= 12 && CurrentAudioSettingsModel.InternalALCLevel > -12)
                {
                    CurrentAudioSettingsModel.InternalALCLevel = CurrentAudioSettingsModel.InternalALCLevel - 1;
                    RaisePropertyChanged("InternalALCLevel");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "InternalALCLevelDown()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "InternalALCLevelDown()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }
        /// <summary>
        /// Raises the internal ALC maximum gain by one within 0..12. A value of 0 moves to 1, and
        /// 12 is left unchanged.
        /// </summary>
        public void InternalALCMaxGainUp()
        {
            try
            {
                if (CurrentAudioSettingsModel.InternalALCMaxGain < 12 &&
                    CurrentAudioSettingsModel.InternalALCMaxGain >= 0)
                {
                    CurrentAudioSettingsModel.InternalALCMaxGain = CurrentAudioSettingsModel.InternalALCMaxGain + 1;
                    RaisePropertyChanged("InternalALCMaxGain");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "InternalALCMaxGainUp()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "InternalALCMaxGainUp()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }
        /// <summary>
        /// Lowers the internal ALC maximum gain by one. Only 1 through 12 is accepted, so the
        /// result never drops below 0.
        /// </summary>
        public void InternalALCMaxGainDown()
        {
            try
            {
                if (CurrentAudioSettingsModel.InternalALCMaxGain <= 12 && CurrentAudioSettingsModel.InternalALCMaxGain > 0)
                {
                    CurrentAudioSettingsModel.InternalALCMaxGain = CurrentAudioSettingsModel.InternalALCMaxGain - 1;
                    RaisePropertyChanged("InternalALCMaxGain");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "InternalALCMaxGainDown()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "InternalALCMaxGainDown()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }

        // Bluetooth
        public void BluetoothALCMaxGainUp()
        {
            // Raises the Bluetooth ALC maximum gain by one within 0..12. Only 0 through 11 is
            // accepted, so 11 becomes 12 and 12 stays 12.
            try
            {
                if (CurrentAudioSettingsModel.BluetoothALCMaxGain < 12 &&
                    CurrentAudioSettingsModel.BluetoothALCMaxGain >= 0)
                {
                    CurrentAudioSettingsModel.BluetoothALCMaxGain = CurrentAudioSettingsModel.BluetoothALCMaxGain + 1;
                    RaisePropertyChanged("BluetoothALCMaxGain");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "BluetoothALCMaxGainUp()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "BluetoothALCMaxGainUp()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }
        /// <summary>
        /// Lowers the Bluetooth ALC maximum gain by one within 0..12. Only 1 through 12 is
        /// accepted, so 0 is the floor.
        /// </summary>
        public void BluetoothALCMaxGainDown()
        {
            try
            {
                if (CurrentAudioSettingsModel.BluetoothALCMaxGain <= 12 &&
                    CurrentAudioSettingsModel.BluetoothALCMaxGain > 0)
                {
                    CurrentAudioSettingsModel.BluetoothALCMaxGain = CurrentAudioSettingsModel.BluetoothALCMaxGain - 1;
                    RaisePropertyChanged("BluetoothALCMaxGain");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "BluetoothALCMaxGainDown()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "BluetoothALCMaxGainDown()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }

        /// <summary>
        /// Raises the Bluetooth mic gain by one. This range is wider than the other gains, at
        /// -16..16: -16 through 15 is accepted, so 15 becomes 16. It has no try/catch, so an
        /// exception here propagates without the log entries the other step methods write.
        /// </summary>
        public void BluetoothMicUp()
        {
            if (CurrentAudioSettingsModel.BluetoothMicGaindB < 16 &&
                    CurrentAudioSettingsModel.BluetoothMicGaindB >= -16)
            {
                CurrentAudioSettingsModel.BluetoothMicGaindB = CurrentAudioSettingsModel.BluetoothMicGaindB + 1;
                RaisePropertyChanged("BluetoothMicGaindB");
            }
        }

        /// <summary>
        /// Lowers the Bluetooth mic gain by one. Only -15 through 16 is accepted, so -15 becomes
        /// -16 and -16 stays. Like BluetoothMicUp, it writes no log entry if something throws.
        /// </summary>
        public void BluetoothMicDown()
        {
            if (CurrentAudioSettingsModel.BluetoothMicGaindB <= 16 && CurrentAudioSettingsModel.BluetoothMicGaindB > -16)
            {
                CurrentAudioSettingsModel.BluetoothMicGaindB = CurrentAudioSettingsModel.BluetoothMicGaindB - 1;
                RaisePropertyChanged("BluetoothMicGaindB");
            }
        }

        /// <summary>
        /// Raises the MicrophoneIn ALC maximum gain by one within 0..12. Only 0 through 11 is
        /// accepted, so the result tops out at 12.
        /// </summary>
        public void MicrophoneInALCMaxGainUp()
        {
            try
            {
                if (CurrentAudioSettingsModel.MicrophoneInALCMaxGain < 12 &&
                    CurrentAudioSettingsModel.MicrophoneInALCMaxGain >= 0)
                {
                    CurrentAudioSettingsModel.MicrophoneInALCMaxGain = CurrentAudioSettingsModel.MicrophoneInALCMaxGain + 1;
                    RaisePropertyChanged("MicrophoneInALCMaxGain");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "MicrophoneInALCMaxGainUp()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "MicrophoneInALCMaxGainUp()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }


        /// <summary>
        /// Lowers the MicrophoneIn ALC maximum gain by one. Only 1 through 12 is accepted, so 0 is
        /// the lowest result.
        /// </summary>
        public void MicrophoneInALCMaxGainDown()
        {
            try
            {
                if (CurrentAudioSettingsModel.MicrophoneInALCMaxGain <= 12 && CurrentAudioSettingsModel.MicrophoneInALCMaxGain > 0)
                {
                    CurrentAudioSettingsModel.MicrophoneInALCMaxGain = CurrentAudioSettingsModel.MicrophoneInALCMaxGain - 1;
                    RaisePropertyChanged("MicrophoneInALCMaxGain");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "MicrophoneInALCMaxGainDown()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "MicrophoneInALCMaxGainDown()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }

        /// <summary>
        /// Raises the MicrophoneIn mic gain by one within -12..12. Only -12 through 11 is accepted,
        /// so 12 is the highest result.
        /// </summary>
        public void MicrophoneInMicUp()
        {
            try
            {
                if (CurrentAudioSettingsModel.MicrophoneInMicGain < 12 &&
                    CurrentAudioSettingsModel.MicrophoneInMicGain >= -12)
                {
                    CurrentAudioSettingsModel.MicrophoneInMicGain = CurrentAudioSettingsModel.MicrophoneInMicGain + 1;
                    RaisePropertyChanged("MicrophoneInMicGain");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "MicrophoneInMicUp()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "MicrophoneInMicUp()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }


        /// <summary>
        /// Lowers the MicrophoneIn mic gain by one. Only -11 through 12 is accepted, so the result
        /// stops at -12.
        /// </summary>
        public void MicrophoneInMicDown()
        {
            try
            {
                if (CurrentAudioSettingsModel.MicrophoneInMicGain <= 12 && CurrentAudioSettingsModel.MicrophoneInMicGain > -12)
                {
                    CurrentAudioSettingsModel.MicrophoneInMicGain = CurrentAudioSettingsModel.MicrophoneInMicGain - 1;
                    RaisePropertyChanged("MicrophoneInMicGain");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "MicrophoneInMicDown()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "MicrophoneInMicDown()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }

        /// <summary>
        /// Raises the USBMicIn ALC maximum gain by one within 0..12, following the same pattern as
        /// the other max-gain methods: 11 becomes 12, and 12 is unchanged.
        /// </summary>
        public void USBMicInALCMaxGainUp()
        {
            try
            {
                if (CurrentAudioSettingsModel.USBMicInALCMaxGain < 12 &&
                    CurrentAudioSettingsModel.USBMicInALCMaxGain >= 0)
                {
                    CurrentAudioSettingsModel.USBMicInALCMaxGain = CurrentAudioSettingsModel.USBMicInALCMaxGain + 1;
                    RaisePropertyChanged("USBMicInALCMaxGain");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "USBMicInALCMaxGainUp()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "USBMicInALCMaxGainUp()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }


        /// <summary>
        /// Lowers the USBMicIn ALC maximum gain by one. Only 1 through 12 is accepted, so the floor
        /// is 0.
        /// </summary>
        public void USBMicInALCMaxGainDown()
        {
            try
            {
                if (CurrentAudioSettingsModel.USBMicInALCMaxGain <= 12 && CurrentAudioSettingsModel.USBMicInALCMaxGain > 0)
                {
                    CurrentAudioSettingsModel.USBMicInALCMaxGain = CurrentAudioSettingsModel.USBMicInALCMaxGain - 1;
                    RaisePropertyChanged("USBMicInALCMaxGain");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "USBMicInALCMaxGainDown()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "USBMicInALCMaxGainDown()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }

        /// <summary>
        /// Raises the USBMicIn mic gain by one within -12..12. Only -12 through 11 is accepted.
        /// </summary>
        public void USBMicInMicUp()
        {
            try
            {
                if (CurrentAudioSettingsModel.USBMicInMicGain < 12 &&
                    CurrentAudioSettingsModel.USBMicInMicGain >= -12)
                {
                    CurrentAudioSettingsModel.USBMicInMicGain = CurrentAudioSettingsModel.USBMicInMicGain + 1;
                    RaisePropertyChanged("USBMicInMicGain");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "USBMicInMicUp()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "USBMicInMicUp()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }


        /// <summary>
        /// Lowers the USBMicIn mic gain by one. Only -11 through 12 is accepted, so -12 is the
        /// lowest value it produces.
        /// </summary>
        public void USBMicInMicDown()
        {
            try
            {
                if (CurrentAudioSettingsModel.USBMicInMicGain <= 12 && CurrentAudioSettingsModel.USBMicInMicGain > -12)
                {
                    CurrentAudioSettingsModel.USBMicInMicGain = CurrentAudioSettingsModel.USBMicInMicGain - 1;
                    RaisePropertyChanged("USBMicInMicGain");
                }
            }
            catch (Exception)
            {
                object[] @params = new object[] { "USBMicInMicDown()", "throw Exception" };
                Logger.Error(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                @params = new object[] { "USBMicInMicDown()" };
                Logger.TraceExitMethod(Logger.ScreenType.CUS, "AudioSettingsViewModel", @params);
                throw;
            }
        }

        #region Properties

        /// <summary>
        /// True once SpeakerMinimumVolume has reached the ceiling used by SpeakerVolumUp: 18 when
        /// Isradiotype (IsXLType) is true and 40 otherwise. Values above the ceiling also give
        /// true. For example, an IsXLType radio at 18 gives true, while a non-IsXLType radio at 18
        /// gives false. The attribute keeps this derived flag out of YAML serialization, as on the
        /// other computed properties.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool CheckSpeakerVolume
        {
            get
            {
                if (this.Isradiotype && CurrentAudioSettingsModel.SpeakerMinimumVolume >= AUDIOSETTING_SPEAKER_VOLUME_MIN)
                {
                    return true;
                }
                else if (!this.Isradiotype && CurrentAudioSettingsModel.SpeakerMinimumVolume >= AUDIOSETTING_XG_SPEAKER_VOLUME_MIN)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Like the other plain properties below, it keeps no state of its own. The getter reads
        /// the model, and the setter writes the model and raises the name with no equality or range
        /// check, so every assignment notifies even when the value has not changed.
        /// </summary>
        public bool Speaker
        {
            get { return CurrentAudioSettingsModel.Speaker; }
            set
            {
                {
                    CurrentAudioSettingsModel.Speaker = value;
                    RaisePropertyChanged("Speaker");
                }
            }
        }

        /// <summary>
        /// Both IsNoiseCancellationTypeEnabled and IsNoiseCancelTypeEnabled read NoiseCancellation
        /// from the model. Their notifications are therefore raised here, after the write, so the
        /// view re-evaluates them against the new value.
        /// </summary>
        public bool NoiseCancellation
        {
            get { return CurrentAudioSettingsModel.NoiseCancellation; }
            set
            {
                {
                    CurrentAudioSettingsModel.NoiseCancellation = value;
                    RaisePropertyChanged("NoiseCancellation");
                    NotifyOfPropertyChange(() => IsNoiseCancellationTypeEnabled);
                    NotifyOfPropertyChange(() => IsNoiseCancelTypeEnabled);
                }

            }
        }

        /// <summary>
        /// IsPttInfoIcon falls back to the Ptt value for radios that are not XLMobile, so it is
        /// re-raised whenever Ptt changes.
        /// </summary>
        public bool Ptt
        {
            get { return CurrentAudioSettingsModel.Ptt; }
            set
            {
                {
                    CurrentAudioSettingsModel.Ptt = value;
                    RaisePropertyChanged("Ptt");
                    NotifyOfPropertyChange(() => IsPttInfoIcon);
                }

            }
        }
        /// <summary>
        /// RadioAndAccessory and AccessoryOnly are kept mutually exclusive. Setting either one true
        /// clears the other and raises the other's name as well. Setting one false leaves the other
        /// alone, so both can end up false.
        /// </summary>
        public bool RadioAndAccessory
        {
            get { return CurrentAudioSettingsModel.RadioAndAccessory; }
            set
            {
                {
                    CurrentAudioSettingsModel.RadioAndAccessory = value;

                    if (value == true)
                    {
                        CurrentAudioSettingsModel.AccessoryOnly = false;
                        RaisePropertyChanged("AccessoryOnly");
                    }


                    RaisePropertyChanged("RadioAndAccessory");
                }

            }
        }
        /// <summary>
        /// The counterpart of RadioAndAccessory. For example, setting AccessoryOnly true while
        /// RadioAndAccessory is true gives AccessoryOnly true and RadioAndAccessory false, and both
        /// names are raised.
        /// </summary>
        public bool AccessoryOnly
        {
            get { return CurrentAudioSettingsModel.AccessoryOnly; }
            set
            {
                {
                    CurrentAudioSettingsModel.AccessoryOnly = value;


                    if (value == true)
                    {
                        CurrentAudioSettingsModel.RadioAndAccessory = false;
                        RaisePropertyChanged("RadioAndAccessory");
                    }


                    RaisePropertyChanged("AccessoryOnly");
                }

            }
        }

        public bool Tones
        {
            get { return CurrentAudioSettingsModel.Tones; }
            set
            {
                {
                    CurrentAudioSettingsModel.Tones = value;
                    RaisePropertyChanged("Tones");
                }
            }
        }

        public bool KeypadTones
        {
            get { return CurrentAudioSettingsModel.KeypadTones; }
            set
            {
                {
                    CurrentAudioSettingsModel.KeypadTones = value;
                    RaisePropertyChanged("KeypadTones");
                }
            }
        }



        /// <summary>
        /// The model stores this flag as an integer. The getter treats any non-zero value as true,
        /// and the setter writes back exactly 1 or 0, so a stored 2 reads as true and becomes 1
        /// once it is set again. The setter also raises IsAGCLevelEnabled alongside it.
        /// </summary>
        public bool ExternalALC
        {
            get { return (CurrentAudioSettingsModel.ExternalALC != 0) ? true : false; }
            set
            {
                {
                    CurrentAudioSettingsModel.ExternalALC = (value == true) ? 1 : 0;
                    RaisePropertyChanged("ExternalALC");
                    NotifyOfPropertyChange(() => IsAGCLevelEnabled);
                }

            }
        }
        /// <summary>
        /// The setter stores any integer as given. The -12..12 bounds apply only to the Up/Down
        /// step methods, so a value written here outside that range cannot be stepped.
        /// </summary>
        public int ExternalMicGaindB
        {
            get { return CurrentAudioSettingsModel.ExternalMicGaindB; }
            set
            {
                {
                    CurrentAudioSettingsModel.ExternalMicGaindB = value;
                    RaisePropertyChanged("ExternalMicGaindB");
                }

            }
        }
        /// <summary>
        /// Stored without range checks. The step methods keep values within -12..12 only when they
        /// start inside that range.
        /// </summary>
        public int ExternalALCLevel
        {
            get { return CurrentAudioSettingsModel.ExternalALCLevel; }
            set
            {
                {
                    CurrentAudioSettingsModel.ExternalALCLevel = value;
                    RaisePropertyChanged("ExternalALCLevel");
                }

            }
        }
        /// <summary>
        /// Stored without range checks. The step methods work within 0..12.
        /// </summary>
        public int ExternalALCMaxGain
        {
            get { return CurrentAudioSettingsModel.ExternalALCMaxGain; }
            set
            {
                {
                    CurrentAudioSettingsModel.ExternalALCMaxGain = value;
                    RaisePropertyChanged("ExternalALCMaxGain");
                }

            }
        }
        public int InternalALCLevel
        {
            get { return CurrentAudioSettingsModel.InternalALCLevel; }
            set
            {
                {
                    CurrentAudioSettingsModel.InternalALCLevel = value;
                    RaisePropertyChanged("InternalALCLevel");
                }

            }
        }
        public int InternalALCMaxGain
        {
            get { return CurrentAudioSettingsModel.InternalALCMaxGain; }
            set
            {
                {
                    CurrentAudioSettingsModel.InternalALCMaxGain = value;
                    RaisePropertyChanged("InternalALCMaxGain");
                }

            }
        }
        /// <summary>
        /// IsAGCLevelEnabled is re-raised on every change, the same as in the ExternalALC setter.
        /// </summary>
        public bool InternalALC
        {
            get { return CurrentAudioSettingsModel.InternalALC; }
            set
            {
                {
                    CurrentAudioSettingsModel.InternalALC = value;
                    RaisePropertyChanged("InternalALC");
                    NotifyOfPropertyChange(() => IsAGCLevelEnabled);
                }

            }
        }
        public int InternalMicGaindB
        {
            get { return CurrentAudioSettingsModel.InternalMicGaindB; }
            set
            {
                {
                    CurrentAudioSettingsModel.InternalMicGaindB = value;
                    RaisePropertyChanged("InternalMicGaindB");
                }

            }
        }
        /// <summary>
        /// The setter writes the value unclamped and raises only SpeakerMinimumVolume.
        /// CheckSpeakerVolume is refreshed by SpeakerVolumUp and SpeakerVolumDown.
        /// </summary>
        public int SpeakerMinimumVolume
        {
            get { return CurrentAudioSettingsModel.SpeakerMinimumVolume; }
            set
            {
                {
                    CurrentAudioSettingsModel.SpeakerMinimumVolume = value;
                    RaisePropertyChanged("SpeakerMinimumVolume");
                }

            }
        }

        public bool MasterVolumeControl
        {
            get { return CurrentAudioSettingsModel.MasterVolumeControl; }
            set
            {
                {
                    CurrentAudioSettingsModel.MasterVolumeControl = value;
                    RaisePropertyChanged("MasterVolumeControl");
                }

            }
        }

        public bool ParallelAudioMode
        {
            get { return CurrentAudioSettingsModel.ParallelAudioMode; }
            set
            {
                {
                    CurrentAudioSettingsModel.ParallelAudioMode = value;
                    RaisePropertyChanged("ParallelAudioMode");
                }

            }
        }
        /// <summary>
        /// After the model is updated and the name is raised, this view model publishes itself on
        /// the event aggregator, so anything subscribed there is told about the change. The publish
        /// needs _eventAggregator to have been assigned, either by the base or in the parameterless
        /// constructor.
        /// </summary>
        public bool LoggingRecorder
        {
            get { return CurrentAudioSettingsModel.LoggingRecorder; }
            set
            {
                CurrentAudioSettingsModel.LoggingRecorder = value;
                RaisePropertyChanged("LoggingRecorder");
                this._eventAggregator.Publish(this);
            }
        }

        /// <summary>
        /// True only for the XG25P_Accessory radio or for radios that IsXLMobile reports. Every
        /// other radio ID gives false.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsLoggingRecorderEnabled
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P_Accessory) && !CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    return false;

                return true;
            }
        }


        /// <summary>
        /// Joins three translated entries, by their keys, with line breaks and a comma. Each
        /// Translate result is turned into text with ToString before concatenation.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowLoggingTooltip
        {
            get { return (Translate.Translate("Enfor")).ToString() + "\n"
                    + (Translate.Translate("ID_XL_185M_200M")).ToString() + ", " + "\n"
                    + (Translate.Translate("ID_XG100M_CH100")).ToString(); }
        }

        /// <summary>
        /// The comparer attribute registers this property under its label for personality
        /// comparison. MethodA and MethodB are two views of a single model boolean,
        /// NoiseCancellationTypeAB: A reads true when it is false, and B reads true when it is
        /// true.
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Noise Cancellation Type Method A", 3)]
        public bool MethodA
        {
            get
            {
                if (CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    // For XLMobile radios, reading either getter writes true into
                    // NoiseCancellationTypeAB before returning. As a result, MethodA always reads
                    // false and MethodB always reads true for those radios, whatever was stored
                    // before.
                    CurrentAudioSettingsModel.NoiseCancellationTypeAB = true;
                }
                return (CurrentAudioSettingsModel.NoiseCancellationTypeAB == false) ? true : false;
            }
            set
            {
                // Setting A true stores false in the model flag, and setting A false stores true.
                // In either case, the value MethodB reads changes to the opposite of A.
                if (value == true)
                {
                    CurrentAudioSettingsModel.NoiseCancellationTypeAB = false;
                }
                else
                {
                    CurrentAudioSettingsModel.NoiseCancellationTypeAB = true;
                }
                _methodA = value;

                // MethodB is raised only when A is switched on. Switching A off flips the model
                // flag too, but only MethodA is raised.
                if (value == true)
                {
                    _methodB = false;
                    RaisePropertyChanged("MethodB");
                }


                RaisePropertyChanged("MethodA");
            }
        }

        /// <summary>
        /// Inverse of MethodA over the same model flag. Setting B true stores true, which makes
        /// MethodA read false, and in that case MethodA is raised as well.
        /// </summary>
        [Jalvelin.PersonalityComparer.ModelComparer.CompareProperty("Noise Cancellation Type Method B", 4)]
        public bool MethodB
        {
            get
            {
                // The same XLMobile override as in MethodA, so reading either property pins the
                // flag to true for those radios.
                if (CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    CurrentAudioSettingsModel.NoiseCancellationTypeAB = true;
                }
                return (CurrentAudioSettingsModel.NoiseCancellationTypeAB == false) ? false : true;
            }
            set
            {
                // Setting B false stores false in the model flag, which makes MethodA read true.
                // MethodA is raised only when B is switched on.
                if (value == true)
                {
                    CurrentAudioSettingsModel.NoiseCancellationTypeAB = true;
                }
                else
                {
                    CurrentAudioSettingsModel.NoiseCancellationTypeAB = false;
                }
                _methodB = value;

                if (value == true)
                {
                    _methodA = false;
                    RaisePropertyChanged("MethodA");
                }

                RaisePropertyChanged("MethodB");
            }
        }

        public bool NoiseSuppression
        {
            get { return CurrentAudioSettingsModel.NoiseSuppression; }
            set
            {
                {
                    CurrentAudioSettingsModel.NoiseSuppression = value;
                    RaisePropertyChanged("NoiseSuppression");
                }

            }
        }

        public bool VoiceAssistMode
        {
            get { return CurrentAudioSettingsModel.VoiceAssistMode; }
            set
            {
                {
                    CurrentAudioSettingsModel.VoiceAssistMode = value;
                    RaisePropertyChanged("VoiceAssistMode");
                }

            }
        }

        /// <summary>
        /// True only when the NoiseCancellation checkbox on the model is set and the radio matches
        /// one of the listed IDs or IsXLPortable. The NoiseCancellation setter re-raises it. For
        /// example, an XG100M radio gives true with the checkbox set and false without it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsNoiseCancellationTypeEnabled
        {
            get
            {
                // The checkbox is tested first, so radios outside the list give false whether or
                // not it is checked.
                if (CurrentAudioSettingsModel.NoiseCancellation)
                {
                    if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLPortable) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25P_Accessory) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLMobile) ||
                        CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio) ||
                        CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    {
                        return true;
                    }
                }

                return false;
            }
        }


        /// <summary>
        /// Depends only on the radio ID, with no checkbox involved. It is true for XG25P_Accessory,
        /// any IsXLType radio, or the listed XLPortable, XG100M, XLMobile and ID_XG100P_Radio IDs,
        /// and false for everything else.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsNoiseCancellationEnabled
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25P_Accessory)
                || CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)
                || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLPortable)
                || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG100M)
                || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XLMobile)
                || CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.ID_XG100P_Radio))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True for every radio that is outside the listed IDs and not IsXLPortable. For radios
        /// inside that set, it is true only while NoiseCancellation is checked. So the type choice
        /// stays open on radios outside the set and follows the checkbox on those inside it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsNoiseCancelTypeEnabled
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLPortable) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P_Accessory) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobile) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) &&
                    !CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return true;
                }

                // Reaches the model through the NoiseCancellation property. The setter of that
                // property re-raises this flag.
                if (NoiseCancellation)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Reports whether the radio belongs to the same set of IDs that IsNoiseCancelTypeEnabled
        /// and IsNoiseCancellationTypeEnabled treat specially. It is false when the radio is
        /// outside all listed IDs and is not IsXLPortable, and true otherwise.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsNoiseCancelTypeRadio
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLPortable) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P_Accessory) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobile) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) &&
                    !CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// True only for the seven listed radio IDs: XLPortable, XG100M, ID_XG100P_Radio, XLMobile,
        /// ID_XL200_Radio, XLMobilePlus and XG100V. Unlike several other flags, it does not consult
        /// IsXLType or IsXLPortable.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsNoiseSuppressionEnabled
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLPortable) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobile) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL200_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobilePlus) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100V)
                    )
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// True only for five radio IDs: XLPortable, XG100M, XLMobile, ID_XG100P_Radio and XG100V.
        /// Any other ID gives false.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsVoiceAssistModeEnabled
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLPortable) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobile) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100V))
                {

                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Combines the radio check with the AGC checkbox: both IsAGCEnabledRadio and IsAGCEnabled
        /// must be true. It is re-raised by the setters of IsAGCEnabled, ExternalALC and
        /// InternalALC.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsAGCLevelEnabled
        {
            get { return (IsAGCEnabledRadio && IsAGCEnabled) ? true : false; }
        }
        /// <summary>
        /// Passes IsExtALCEnabled through unchanged, so it depends only on the radio ID and not on
        /// the ExternalALC checkbox.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsExtALCGainEnabled
        {
            get { return (IsExtALCEnabled) ? true : false; }
        }
        /// <summary>
        /// Passes IsIntALCEnabled through unchanged, so it depends only on the radio ID.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsIntALCGainEnabled
        {
            get { return (IsIntALCEnabled) ? true : false; }
        }

        /// <summary>
        /// A null or empty selection is stored as "0", not as an empty value. The other five
        /// audio-offset setters below fall back to "0 dB" instead. "0" is one of the
        /// CustomizableAudioList entries.
        /// </summary>
        public string AnalogExt
        {
            get { return CurrentAudioSettingsModel.AnalogExt; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0";
                }

                {
                    CurrentAudioSettingsModel.AnalogExt = value;
                    RaisePropertyChanged("AnalogExt");
                }

            }
        }
        /// <summary>
        /// A null or empty selection is replaced with "0 dB" before it is stored and raised.
        /// </summary>
        public string AnalogSpeaker
        {
            get { return CurrentAudioSettingsModel.AnalogSpeaker; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0 dB";
                }

                {
                    CurrentAudioSettingsModel.AnalogSpeaker = value;
                    RaisePropertyChanged("AnalogSpeaker");
                }

            }
        }
        /// <summary>
        /// Same pattern as AnalogSpeaker: null or empty input becomes "0 dB", and any other string
        /// is stored unchanged.
        /// </summary>
        public string P25Ext
        {
            get { return CurrentAudioSettingsModel.P25Ext; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0 dB";
                }

                {
                    CurrentAudioSettingsModel.P25Ext = value;
                    RaisePropertyChanged("P25Ext");
                }

            }
        }
        /// <summary>
        /// Null or empty input becomes "0 dB". Nothing checks the value against a list of allowed
        /// strings.
        /// </summary>
        public string P25Speaker
        {
            get { return CurrentAudioSettingsModel.P25Speaker; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0 dB";
                }

                {
                    CurrentAudioSettingsModel.P25Speaker = value;
                    RaisePropertyChanged("P25Speaker");
                }

            }
        }
        /// <summary>
        /// Null or empty input becomes "0 dB" before the model is written.
        /// </summary>
        public string ProvoiceExt
        {
            get { return CurrentAudioSettingsModel.ProvoiceExt; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0 dB";
                }

                {
                    CurrentAudioSettingsModel.ProvoiceExt = value;
                    RaisePropertyChanged("ProvoiceExt");
                }

            }
        }
        /// <summary>
        /// Null or empty input becomes "0 dB". The replacement happens on the value parameter, so
        /// the substituted text is what the model and the notification see.
        /// </summary>
        public string ProvoiceSpeaker
        {
            get { return CurrentAudioSettingsModel.ProvoiceSpeaker; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "0 dB";
                }

                {
                    CurrentAudioSettingsModel.ProvoiceSpeaker = value;
                    RaisePropertyChanged("ProvoiceSpeaker");
                }

            }
        }

        /// <summary>
        /// Returns a new list of 25 strings, from "-12" to "12" in steps of one, on every read.
        /// Because the list object changes each time, callers that hold or compare the reference
        /// see a different list per read.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public List<string> CustomizableAudioList
        {
            get
            {
                _customizableAudioList = new List<string>();
                _customizableAudioList.Add("-12");
                _customizableAudioList.Add("-11");
                _customizableAudioList.Add("-10");
                _customizableAudioList.Add("-9");
                _customizableAudioList.Add("-8");
                _customizableAudioList.Add("-7");
                _customizableAudioList.Add("-6");
                _customizableAudioList.Add("-5");
                _customizableAudioList.Add("-4");
                _customizableAudioList.Add("-3");
                _customizableAudioList.Add("-2");
                _customizableAudioList.Add("-1");
                _customizableAudioList.Add("0");
                _customizableAudioList.Add("1");
                _customizableAudioList.Add("2");
                _customizableAudioList.Add("3");
                _customizableAudioList.Add("4");
                _customizableAudioList.Add("5");
                _customizableAudioList.Add("6");
                _customizableAudioList.Add("7");
                _customizableAudioList.Add("8");
                _customizableAudioList.Add("9");
                _customizableAudioList.Add("10");
                _customizableAudioList.Add("11");
                _customizableAudioList.Add("12");

                return _customizableAudioList;
            }
        }


        /// <summary>
        /// True only for the eleven listed radio IDs. The checks use exact ID equality, with no
        /// IsXLType or IsXLPortable family helper.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsAnalogExtEnabled
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLPortable) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P_Accessory) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL200_Radio) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobilePlus) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100V) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL185PMobile) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobile) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLBase_XG100P) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLBase_XG100M))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Uses the same ID list as IsAnalogExtEnabled minus XLMobilePlus, giving ten IDs. So an
        /// XLMobilePlus radio gets the external analog control but not the speaker one.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsAnalogSpeakerEnabled
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLPortable) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P_Accessory) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL200_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100V) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL185PMobile) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobile) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLBase_XG100P) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLBase_XG100M))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Uses the same eleven IDs as IsAnalogExtEnabled, so the two flags always agree.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsP25ExtEnabled
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLPortable) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P_Accessory) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL200_Radio) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobilePlus) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100V) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL185PMobile) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobile) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLBase_XG100P) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLBase_XG100M))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Uses the same ten IDs as IsAnalogSpeakerEnabled, again without XLMobilePlus.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsP25SpeakerEnabled
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLPortable) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P_Accessory) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL200_Radio) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100V) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL185PMobile) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobile) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLBase_XG100P) &&
                CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLBase_XG100M))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Uses nine IDs: the analog list without XG25P_Accessory and XG100V. XLMobilePlus remains
        /// in the list.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsProvoiceExtEnabled
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLPortable) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL200_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobilePlus) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobile) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL185PMobile) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLBase_XG100P) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLBase_XG100M)
                    )
                {
                    return false;
                }
                return true;
            }
        }


        /// <summary>
        /// Uses eight IDs: IsProvoiceExtEnabled's list further without XLMobilePlus.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsProvoiceSpeakerEnabled
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLPortable) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL200_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobile) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL185PMobile) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLBase_XG100P) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLBase_XG100M)
                    )
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// True for any IsXLType radio and for the eleven listed IDs, which include
        /// XG25P_Accessory. It feeds IsAGCLevelEnabled together with the AGC checkbox.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsAGCEnabledRadio
        {
            get
            {
                if (!(CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL200_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobilePlus) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100V) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL185PMobile) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLBase_XG100P) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLBase_XG100M) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLPortable)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobile)
                    && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P_Accessory)
                    )
                {

                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// True only for IsXLType radios. IsBluetoothALCGainEnabled returns this same value.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsBluetoothALCEnabled
        {
            get
            {
                if (!(CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// True for IsXLPortable radios and for the single extra ID_XL185P_Radio. Every other radio
        /// gives false.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsExtALCEnabled
        {
            get
            {
                if (!(CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL185P_Radio)))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// True for IsXLType radios and for XG25P_Accessory. This is the same condition that
        /// IsSupportedRadioType tests.
        /// </summary>
        public bool IsIntALCEnabled
        {
            get
            {
                if (!(CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)) &&
                    (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P_Accessory)))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Builds its text from three translated keys joined by line breaks and a comma. The keys
        /// are passed to Translate exactly as written.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string IntALCRadioTooltip
        {
            get { return (Translate.Translate("Enfor")).ToString() + "\n" + (Translate.Translate("ID_XL_Radio")).ToString() + ", " + "\n"
                        + (Translate.Translate("ID_XG100M_CH100")).ToString();                        }
        }
        /// <summary>
        /// Like the other tooltips, this is recomputed on each read. It joins the translated
        /// entries for five keys, with commas and line breaks in fixed places.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string NoiseCancelRadioTooltip
        {
            get
            {
                return (Translate.Translate("Enfor")).ToString()
                    + "\n" + (Translate.Translate("XG_75P")).ToString() + ", " + (Translate.Translate("XG_75PE")).ToString() + ", " + "\n"
                    + (Translate.Translate("ID_XG100M_CH100")).ToString() + ", " + "\n"
                    + (Translate.Translate("ID_XL_Radio")).ToString();
            }
        }
        /// <summary>
        /// Differs from NoiseCancelRadioTooltip only in its last translated key.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string NoiseCancelTypeRadioTooltip
        {
            get
            {
                return (Translate.Translate("Enfor")).ToString() + "\n"
                    + (Translate.Translate("XG_75P")).ToString() + ", " + (Translate.Translate("XG_75PE")).ToString() + ", " + "\n"
                    + (Translate.Translate("ID_XG100M_CH100")).ToString() + ", " + "\n"
                    + (Translate.Translate("ID_XL_RadioHideXL200M")).ToString();
            }
        }
        /// <summary>
        /// Fixed English text that is not passed through Translate, unlike the tooltips around it.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string NoiseCancelTypeTooltip
        {
            get { return "Enabled if 'Noise Cancellation' is Checked"; }
        }
        /// <summary>
        /// Joins the translated entries for six keys across four lines.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string NoiseSupRadioTooltip
        {
            get { return (Translate.Translate("Enfor")).ToString() + "\n"
                    + (Translate.Translate("XG_15P")).ToString() + ", " + (Translate.Translate("XG_75P")).ToString() + ", " + "\n"
                    + (Translate.Translate("XG_25M")).ToString() + ", " + (Translate.Translate("XG_75M")).ToString() + ", " + "\n"
                    + (Translate.Translate("XG_75PE")).ToString(); }
        }
        /// <summary>
        /// The separator before the final key is ",\n " with a leading space, so the last line
        /// starts with a space.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string VoiceAssistRadioTooltip
        {
            get
            {
                return (Translate.Translate("Enfor")).ToString()
                    + "\n" + (Translate.Translate("XG_15P")).ToString() + ", " + (Translate.Translate("XG_75P")).ToString() + ",\n " + (Translate.Translate("XG_75PE")).ToString();
            }
        }
        /// <summary>
        /// The longest of the tooltips: seven keys after the leading entry, spread over six lines.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string AnalogExtRadioTooltip
        {
            get
            {
                return (Translate.Translate("Enfor")).ToString() + "\n"
                    + (Translate.Translate("XG_15P")).ToString() + ", " + (Translate.Translate("XG_25P")).ToString() + ", " + "\n"
                    + (Translate.Translate("XG_75P")).ToString() + ", " + (Translate.Translate("XG_75PE")).ToString() + ", " + "\n"
                    + (Translate.Translate("XG_25M")).ToString() + ", " + (Translate.Translate("XG_75M")).ToString() + ", " + "\n"
                    + (Translate.Translate("ID_XG100M_CH721")).ToString() + ", " + "\n"
                    + (Translate.Translate("ID_XG100M_CH100")).ToString();
            }
        }
        /// <summary>
        /// Same layout as AnalogExtRadioTooltip but with a different key set, reflecting the
        /// shorter speaker list.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string AnalogSpeakerRadioTooltip
        {
            get
            {
                return (Translate.Translate("Enfor")).ToString() + "\n"
                    + (Translate.Translate("XG_15P")).ToString() + ", " + (Translate.Translate("XG_25P")).ToString() + ", " + "\n"
                    + (Translate.Translate("XG_75P")).ToString() + ", " + (Translate.Translate("XG_75PE")).ToString() + ", " + "\n"
                    + (Translate.Translate("XG_75M")).ToString() + ", " + (Translate.Translate("ID_XG100M_CH721")).ToString() + ", " + "\n"
                    + (Translate.Translate("ID_XG100M_CH100")).ToString();
            }
        }

        /// <summary>
        /// Some separators here are "," with no following space, so the spacing between entries
        /// varies within the text.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ProvoiceExtRadioTooltip
        {
            get
            {
                return (Translate.Translate("Enfor")).ToString() + "\n"
                    + (Translate.Translate("XG_25P")).ToString() + ", " + (Translate.Translate("XG_75P")).ToString() + ",\n"
                    + (Translate.Translate("XG_75PE")).ToString() + "," + (Translate.Translate("XG_25M")).ToString() + ", " + "\n"
                    + (Translate.Translate("XG_75M")).ToString() + "," + (Translate.Translate("ID_XG100M_CH721")).ToString();
            }
        }
        /// <summary>
        /// Joins five translated keys after the leading entry across three lines.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ProvoiceSpeakerTooltip
        {
            get
            {
                return (Translate.Translate("Enfor")).ToString() + "\n"
                    + (Translate.Translate("XG_25P")).ToString() + ", " + (Translate.Translate("XG_75P")).ToString() + ",\n"
                    + (Translate.Translate("XG_75PE")).ToString() + ", "
                    + (Translate.Translate("XG_75M")).ToString() + ", " + "\n"
                    + (Translate.Translate("ID_XG100M_CH721")).ToString();
            }
        }

        /// <summary>
        /// Lists seven translated keys after the leading entry, ending with the same key that
        /// NoiseCancelRadioTooltip ends with.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string AGCTooltip
        {
            get
            {
                return (Translate.Translate("Enfor")).ToString() + "\n"
                    + (Translate.Translate("XG_15P")).ToString() + ", " + (Translate.Translate("XG_25P")).ToString() + ", " + "\n"
                    + (Translate.Translate("XG_75P")).ToString() + ", " + (Translate.Translate("XG_75PE")).ToString() + ", " + "\n"
                    + (Translate.Translate("XG_25M")).ToString() + ", " + (Translate.Translate("XG_75M")).ToString() + ", " + "\n"
                    + (Translate.Translate("ID_XG100M_CH721")).ToString() + ", " + "\n"
                    + (Translate.Translate("ID_XL_Radio")).ToString();
            }
        }

        /// <summary>
        /// Fixed English text, not translated.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ALCTooltip
        {
            get { return "Enabled if 'ALC' is Checked"; }
        }

        /// <summary>
        /// Returns the same IsXLType result as Isradiotype and several other flags below.
        /// </summary>
        public bool IsDaytona
        {
            get { return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID); }
        }

        /// <summary>
        /// Returns the list built in the constructor, so the same object is returned on every read.
        /// </summary>
        public List<string> AGCList
        {
            get
            {
                return _aGCList;
            }
        }

        /// <summary>
        /// Stores whatever string it is given. Nothing checks that the value is one of the AGCList
        /// entries.
        /// </summary>
        public string AGC
        {
            get { return CurrentAudioSettingsModel.AGC; }
            set
            {
                CurrentAudioSettingsModel.AGC = value;
                RaisePropertyChanged("AGC");
            }
        }

        /// <summary>
        /// The AGC checkbox. Changing it also raises IsAGCLevelEnabled, which combines this value
        /// with IsAGCEnabledRadio.
        /// </summary>
        public bool IsAGCEnabled
        {
            get { return CurrentAudioSettingsModel.IsAGCEnabled; }
            set
            {
                CurrentAudioSettingsModel.IsAGCEnabled = value;
                RaisePropertyChanged("IsAGCEnabled");
                NotifyOfPropertyChange(() => IsAGCLevelEnabled);
            }
        }

        /// <summary>
        /// This flag and the two below each return IsXLType for the active RadioID, so the three
        /// always agree.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSpeakerEnabled
        {
            get { return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID); }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsTonesEnabled 
        {
            get { return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID); }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsKeypadTonesEnabled
        {
            get { return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID); }
        }

        /// <summary>
        /// This flag and IsRAccessorynabled both return IsXLPortable for the active RadioID.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPTTEnabled
        {
            get { return CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID); }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsRAccessorynabled
        {
            get { return CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID); }
        }

        /// <summary>
        /// This flag and IsExtMicGainEnabled both return IsXLType, just like IsSpeakerEnabled.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsExternanabled
        {
            get { return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID); }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsExtMicGainEnabled
        {
            get { return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID); }
        }


        /// <summary>
        /// True for IsXLType radios and the eleven listed IDs. It governs the same
        /// SpeakerMinimumVolume value that the step methods adjust.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMinVolumeEnabled 
        {
            get
            {
                if (!(CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID)) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XG100P_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100M) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.ID_XL200_Radio) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobilePlus) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG100V) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P_Accessory) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XL185PMobile) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLMobile) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLPortable) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLBase_XG100P) &&
                    CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XLBase_XG100M))
                    return false;

                return true;
            }
        }
        /// <summary>
        /// True only for the XG25P_Accessory radio.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsMasterVolumeColntrolEnable
        {
            get
            {
                return (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID == Convert.ToInt32(Radios.XG25P_Accessory) ? true : false);
            }
        }

        /// <summary>
        /// True for XG25P_Accessory or IsXLMobile radios, the same condition as
        /// IsLoggingRecorderEnabled.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsParallelAudioModeEnabled
        {
            get
            {
                if (CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P_Accessory) &&
                    !CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Two translated entries separated by a line break.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowAudioEnableTooltip
        {
            get { return (Translate.Translate("Enfor")).ToString() + "\n" + (Translate.Translate("ID_XL_Radio")).ToString() ; }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowIntALCMaxGainTooltip
        {
            get { return (Translate.Translate("Enfor")).ToString()
                    + "\n" + (Translate.Translate("ID_XL_RadioHideXL200M")).ToString(); }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowCH100Tooltip
        {
            get { return (Translate.Translate("Enfor")).ToString()
                    + "\n" + (Translate.Translate("ID_XG100M_CH100")).ToString(); }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowCH100200MTooltip
        {
            get { return (Translate.Translate("Enfor")).ToString() + "\n"
                    + (Translate.Translate("ID_XG100M_CH100")).ToString() + ", " + "\n"
                    + (Translate.Translate("ID_XL_185M_200M")).ToString(); }
        }
        /// <summary>
        /// True for IsXLType radios or XG25P_Accessory, and false for every other radio.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsSupportedRadioType
        {
            get
            {
                if (!(CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID))
                && CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID != Convert.ToInt32(Radios.XG25P_Accessory))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// CheckSpeakerVolume uses this to choose between the 18 and 40 thresholds, matching the
        /// IsXLType test in SpeakerVolumUp.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool Isradiotype
        {
            get
            {
                return CommonFunctionalities.IsXLType(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID);
            }
        }

        /// <summary>
        /// Raises only its own name. None of the derived flags read BluetoothALC.
        /// </summary>
        public bool BluetoothALC
        {
            get { return CurrentAudioSettingsModel.BluetoothALC; }
            set
            {
                {
                    CurrentAudioSettingsModel.BluetoothALC = value;
                    RaisePropertyChanged("BluetoothALC");
                }
            }
        }

        /// <summary>
        /// Stored without range checks. The Up/Down methods work within 0..12.
        /// </summary>
        public int BluetoothALCMaxGain
        {
            get { return CurrentAudioSettingsModel.BluetoothALCMaxGain; }
            set
            {
                {
                    CurrentAudioSettingsModel.BluetoothALCMaxGain = value;
                    RaisePropertyChanged("BluetoothALCMaxGain");
                }
            }
        }

        /// <summary>
        /// Stored without range checks. The Up/Down methods work within -16..16.
        /// </summary>
        public int BluetoothMicGaindB
        {
            get { return CurrentAudioSettingsModel.BluetoothMicGaindB; }
            set
            {
                {
                    CurrentAudioSettingsModel.BluetoothMicGaindB = value;
                    RaisePropertyChanged("BluetoothMicGaindB");
                }
            }
        }

        /// <summary>
        /// Returns the radio-only IsBluetoothALCEnabled result, so it ignores the BluetoothALC
        /// checkbox.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsBluetoothALCGainEnabled 
        {
            get { return IsBluetoothALCEnabled; }
        }
       
        /// <summary>
        /// Read-only access to the model that backs every property. The reference cannot be
        /// replaced after construction.
        /// </summary>
        public AudioSettingsModel CurrentAudioSettingsModel
        {
            get { return _currentAudioSettingsModel; }
        }

        /// <summary>
        /// Has the same content as ShowIntALCMaxGainTooltip.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowXLPortableEnabledTooltip
        {
            get { return (Translate.Translate("Enfor")).ToString()
                    + "\n" + (Translate.Translate("ID_XL_RadioHideXL200M")).ToString(); }
        }

        /// <summary>
        /// Plain proxy. Like the other toggles, it raises its name on every assignment.
        /// </summary>
        public bool MasterMode
        {
            get { return CurrentAudioSettingsModel.MasterMode; }
            set
            {
                {
                    CurrentAudioSettingsModel.MasterMode = value;
                    RaisePropertyChanged("MasterMode");
                }

            }
        }
        /// <summary>
        /// Two translated entries separated by a line break. The second key also appears in
        /// ShowLoggingTooltip.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowXLMobileEnabledTooltip
        {
            get { return (Translate.Translate("Enfor")).ToString()
                    + "\n" + (Translate.Translate("ID_XL_185M_200M")).ToString(); }
        }
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsXLMobile
        {
            get { return CommonFunctionalities.IsXLMobile(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID); }
        }

        /// <summary>
        /// XLMobile radios always get true. Other radios mirror the model's Ptt value, which is why
        /// the Ptt setter raises this property.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Never)]
        public bool IsPttInfoIcon
        {
            get
            {
                if (IsXLMobile == true)
                {
                    return true;
                }
                return CurrentAudioSettingsModel.Ptt;
            }
        }

        /// <summary>
        /// This and the two toggles below pass straight through to the model and raise only their
        /// own names.
        /// </summary>
        public bool InternalSpeaker
        {
            get { return CurrentAudioSettingsModel.InternalSpeaker; }
            set
            {
                CurrentAudioSettingsModel.InternalSpeaker = value;
                RaisePropertyChanged("InternalSpeaker");
            }
        }

        public bool EchoReductionwithXLPortablePTT
        {
            get { return CurrentAudioSettingsModel.EchoReductionwithXLPortablePTT; }
            set
            {
                CurrentAudioSettingsModel.EchoReductionwithXLPortablePTT = value;
                RaisePropertyChanged("EchoReductionwithXLPortablePTT");
            }
        }

        public bool AccessoryEchoSuppression
        {
            get { return CurrentAudioSettingsModel.AccessoryEchoSuppression; }
            set
            {
                CurrentAudioSettingsModel.AccessoryEchoSuppression = value;
                RaisePropertyChanged("AccessoryEchoSuppression");
            }
        }

        /// <summary>
        /// The MicrophoneIn group pairs this ALC toggle with a max gain of 0..12 and a mic gain of
        /// -12..12, both stepped by the methods above.
        /// </summary>
        public bool MicrophoneInALC
        {
            get { return CurrentAudioSettingsModel.MicrophoneInALC; }
            set
            {
                CurrentAudioSettingsModel.MicrophoneInALC = value;
                RaisePropertyChanged("MicrophoneInALC");
            }
        }

        /// <summary>
        /// Stored without range checks. The step methods work within 0..12.
        /// </summary>
        public int MicrophoneInALCMaxGain
        {
            get { return CurrentAudioSettingsModel.MicrophoneInALCMaxGain; }
            set
            {
                CurrentAudioSettingsModel.MicrophoneInALCMaxGain = value;
                RaisePropertyChanged("MicrophoneInALCMaxGain");
            }
        }

        /// <summary>
        /// Stored without range checks. The step methods work within -12..12.
        /// </summary>
        public int MicrophoneInMicGain
        {
            get { return CurrentAudioSettingsModel.MicrophoneInMicGain; }
            set
            {
                CurrentAudioSettingsModel.MicrophoneInMicGain = value;
                RaisePropertyChanged("MicrophoneInMicGain");
            }
        }

        /// <summary>
        /// The USBMicIn group mirrors the MicrophoneIn group: a toggle, a max gain of 0..12 and a
        /// mic gain of -12..12.
        /// </summary>
        public bool USBMicInALC
        {
            get { return CurrentAudioSettingsModel.USBMicInALC; }
            set
            {
                CurrentAudioSettingsModel.USBMicInALC = value;
                RaisePropertyChanged("USBMicInALC");
            }
        }
        /// <summary>
        /// Stored without range checks. The step methods work within 0..12.
        /// </summary>
        public int USBMicInALCMaxGain
        {
            get { return CurrentAudioSettingsModel.USBMicInALCMaxGain; }
            set
            {
                CurrentAudioSettingsModel.USBMicInALCMaxGain = value;
                RaisePropertyChanged("USBMicInALCMaxGain");
            }
        }

        /// <summary>
        /// Stored without range checks. The step methods work within -12..12.
        /// </summary>
        public int USBMicInMicGain
        {
            get { return CurrentAudioSettingsModel.USBMicInMicGain; }
            set
            {
                CurrentAudioSettingsModel.USBMicInMicGain = value;
                RaisePropertyChanged("USBMicInMicGain");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Never)]
        public string ShowXLPTootip
        {
            // Returns whatever bRule.XLPortableRadioTooltip produces, rather than building the
            // text here.
            get { return bRule.XLPortableRadioTooltip(); }
        }

        /// <summary>
        /// Plain proxy to the model flag.
        /// </summary>
        public bool BackMicEnable
        {
            get { return CurrentAudioSettingsModel.BackMicEnable; }
            set
            {
                CurrentAudioSettingsModel.BackMicEnable = value;
                RaisePropertyChanged("BackMicEnable");
            }
        }
        /// <summary>
        /// Returns the list built in the constructor, so the same object is returned on every read.
        /// </summary>
        public List<DualSpeakerModeType> DualSpeakerModeList
        {
            get { return this._dualSpeakerModeList; }
        }

        /// <summary>
        /// Returns IsXLPortable for the active RadioID, the same as IsPTTEnabled and
        /// IsRAccessorynabled.
        /// </summary>
        public bool IsXLPortable
        {
            get { return CommonFunctionalities.IsXLPortable(CurrentPersonalityModel.PersonalitySynopsisModel.ActiveRadioTypeBandSplit.RadioID); }
        }

        /// <summary>
        /// Stores the chosen DualSpeakerModeType on the model. Nothing checks that the value is in
        /// DualSpeakerModeList.
        /// </summary>
        public DualSpeakerModeType SelectedSpeakerMode
        {
            get
            {
                return CurrentAudioSettingsModel.SelectedSpeakerMode;
            }
            set
            {
                CurrentAudioSettingsModel.SelectedSpeakerMode = value;
                RaisePropertyChanged("SelectedSpeakerMode");
            }

        }
        /// <summary>
        /// Only defers to the base deactivation. The subscription made in the parameterless
        /// constructor is not undone here.
        /// </summary>
        public override void ViewModelDeactivate()
        {
            base.ViewModelDeactivate();
        }
        #endregion
    }
}
