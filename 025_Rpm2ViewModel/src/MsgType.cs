namespace RPM2_ViewModel
{
    /// <summary>
    /// Kinds of canned message.
    /// </summary>
    public enum MsgType
    {
        cannedMsg,
        formMsg,
        replyMsg
    }
}
