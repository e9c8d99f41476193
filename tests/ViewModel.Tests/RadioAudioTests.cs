using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Utilities;
using RPM2_ViewModel;
using VoiceAnnunciationUtilities;

namespace ViewModel.Tests
{
    /// <summary>The "select all" box over the voice clips to program into a radio.</summary>
    [TestClass]
    public class RadioAudioTests
    {
        /// <summary>Ticking "select all" before a voice file is chosen leaves later single ticks counted.</summary>
        [TestMethod]
        public void SingleTickCountsAfterSelectAllWithNoFile()
        {
            Translator.Translate = new ResxTranslationProvider(RPM2_Utilities.Properties.Resources.ResourceManager);
            var radio = new RadioOperationViewModel();
            radio.AudioFileAllChecked();
            radio.SelectedVACFile = new VACFileInfo();
            radio.SelectedVACFile.AudioFiles.Add(new VoiceDataProgramInfo { IsChecked = true });
            radio.SelectedVACFile.AudioFiles.Add(new VoiceDataProgramInfo());
            radio.AudioFileChecked();
            Assert.IsNull(radio.IsAllProgramAudioChecked);
        }
    }
}
