namespace RPM2_ViewModel
{
    /// <summary>
    /// Conventional channel controls whose enabling BusinessRules.EnableConventionalSetControls decides by band split.
    /// </summary>
    public enum SetControlsID
    {
        TalkballBackLight,
        FixedPower,
        CallSelectAlternatingTone,
        ChannelExtData,
        AVMReserved,
        ChannelFixedPower,
        VoiceMode,
        ChannelNPSPAC
    }
}
