namespace RPM2_UtilityControl
{
    /// <summary>
    /// Input limits and tooltip texts the set views bind with x:Static (P25 conventional channel
    /// sets): the name lengths the models validate and the digits of the RSSI delay (5 to 300)
    /// and voting threshold fields.
    /// </summary>
    public static class ViewConstants
    {
        public const int MaxShareableChannelSetNameLength = 16;
        public const int MaxP25ChannelShortNameLength = 8;
        public const int MaxP25ChannelLongNameLength = 16;
        public const int MaxP25VotingThreshold = 3;
        public const int MaxP25RSSIDelayTimeLength = 3;
        public const string VoiceAdvanceInformation = "Voice announcement played when this channel is selected.";
        public const string PowerLevelTool = "Transmit power level of the channel.";
        public const string SQModeInfo = "Squelch mode of the channel.";
        public const string IntelligentLightingInformation = "Display lighting used while on this channel.";
    }
}
