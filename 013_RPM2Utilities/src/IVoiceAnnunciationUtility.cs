using System.Collections.ObjectModel;

namespace RPM2_Utilities
{
    /// <summary>
    /// Interface for Voice Annunciation Utility
    /// </summary>
    public interface IVoiceAnnunciationUtility
    {
        /// <summary>
        /// Property that holds the voice annunciation audio files
        /// </summary>
        ObservableCollection<VoiceAnnunciationUtilities.VoiceDataProgramInfo> IAudioFiles { get; }
    }
}
