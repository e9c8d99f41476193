/*
 * Callback type that shows a user message and takes the answer back through the ref flag.
 */
namespace RPM2_RadioOperations
{
    public delegate void FormatFlashWarningDelegate(string userMessage, ref bool response);   
}
