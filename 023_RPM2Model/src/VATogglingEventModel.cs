/*
 * Holds one voice-announcement toggling event: a key-event string, the chosen audio entry and a
 * list of available audio entries. SelectedVAName builds the text the personality comparer sees
 * for the chosen entry, and that text is never written to YAML.
 */
using Jalvelin.PersonalityComparer.ModelComparer;
using System;
using System.Collections.ObjectModel;
using VoiceAnnunciationUtilities;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System.Yaml.Serialization;

namespace RPM2_Model
{
    public class VATogglingEventModel : ChildDataElementModel
    {

        private string _keyEvents;
        private ObservableCollection<VoiceDataProgramInfo> _audioDataList;

        private VoiceDataProgramInfo _audioData;

        public VATogglingEventModel()
        {
            ElementName = "Voice Annunciation Settings";
        }

        public ObservableCollection<VoiceDataProgramInfo> AudioDataList
        {
            get
            {
                // The list is created on first read, so callers never get null unless null is
                // assigned through the setter.
                if (_audioDataList == null)
                {
                    _audioDataList = new ObservableCollection<VoiceDataProgramInfo>();
                }
                return _audioDataList;
            }
            set
            {
                _audioDataList = value;
            }
        }

        [CompareProperty("Key Events", 1)]
        public string KeyEvents
        {
            get
            {
                return _keyEvents;
            }
            set
            {
                _keyEvents = value;
            }
        }

        public VoiceDataProgramInfo Audiodata
        {
            get
            {
                return _audioData;
            }
            set
            {
                _audioData = value;
            }
        }

        [CompareProperty("Audio File", 3)]
        [YamlSerialize(YamlSerializeMethod.Never)]
        public string SelectedVAName
        {
            get
            {
                if (_audioData != null)
                {
                    // Index and name are joined by a space, so index 3 and name Chime give "3
                    // Chime"; with no entry chosen the comparer sees an empty string.
                    return _audioData.Index + " " + _audioData.Name;
                }
                return string.Empty;
            }
        }
    }
}
