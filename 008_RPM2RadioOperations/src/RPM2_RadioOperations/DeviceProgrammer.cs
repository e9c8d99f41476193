using System;
using TorteMex.TALMENEX.RPM.XG100P.RadioComms;
using VoiceAnnunciation;

namespace RPM2_RadioOperations
{
    /// <summary>
    /// The engines that work one USB radio: the XG programming engine and the voice-annunciation engine.
    /// </summary>
    public class DeviceProgrammer : IDisposable
    {
        public XGProgrammingEngine ProgEngine { get; set; }
        public VAProgrammingEngine VAProgEngine { get; set; }

        public void Dispose()
        {
            if (ProgEngine != null) ProgEngine.Dispose();
            if (VAProgEngine != null) VAProgEngine.Dispose();
            ProgEngine = null;
            VAProgEngine = null;
        }
    }
}
