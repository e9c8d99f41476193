/*
 * Declares delegate types for screen-refresh callbacks, which take the _isXLMobile flag or a
 * RadioViewEnum, and for start/stop notifications of read and radio operations. It also declares
 * an unsafe radio-extraction callback that takes a raw CPersonality pointer and reports through a
 * ref bool.
 */
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    public delegate void SirenScreenUpdateDelegate(bool _isXLMobile);
    public delegate void RadioScreenUpdateDelegate(RadioViewEnum radioViewEnum);
    public delegate void OptionScreenUpdateDelegate(bool _isXLMobile);
    public delegate void StatusScreenUpdateDelegate(bool _isXLMobile);


    public delegate void ReadOperationChangedDelegate(bool isStarted);

    public unsafe delegate void RadioExtractedDelegate(CPersonality* doc, Radios radioName, ref bool status);

    public delegate void RadioOperationChangedDelegate(object operation, bool isStarted);
}
