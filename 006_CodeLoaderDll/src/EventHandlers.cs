/*
 * Signatures for the code loader's events: programming begun, done and aborted, version reading
 * begun and done, and firmware version display updates, each taking the sender and its own
 * argument class.
 */
namespace CodeLoaderDll
{
    public delegate void ProgrammingBegunEventHandler(object sender, ProgrammingBegunEventArgs args);
    public delegate void ProgrammingDoneEventHandler(object sender, ProgrammingDoneEventArgs args);
    public delegate void ProgrammingAbortEventHandler(object sender, ProgrammingAbortEventArgs args);
    public delegate void VerReadingBegunEventHandler(object sender, VerReadingBegunEventArgs args);
    public delegate void VerReadingDoneEventHandler(object sender, VerReadingDoneEventArgs args);
    public delegate void FirmVerDisplayUpdateEventHandler(object sender, FirmVerDisplayUpdateEventArgs args);
}
