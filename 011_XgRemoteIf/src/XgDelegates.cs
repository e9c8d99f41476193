/*
 * Declares the callback signatures XgConnection raises for text output, acknowledged or finished
 * transfers, and awaiting messages.
 */
namespace XgRemoteIf
{
    public delegate void XgAsciiOutputEventHandler(XgAsciiOutput transfer);

    public delegate void XgInfoHandler(string debug);

    /// <summary>
    /// XgConnection raises this with a null transfer argument.
    /// </summary>
    public delegate void XgSaMessageEventHandler(XgTransfer transfer);

    public delegate void XgTransferCompleteHandler(XgTransfer transfer);

    public delegate void XgTransferStatusHandler(XgTransfer transfer);
}
