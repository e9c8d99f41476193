/*
 * Callback that closes a task with progress args and reporter, final status, connection type,
 * radio name and completion message.
 */
using System;
using RPM2_Utilities;

namespace RPM2_RadioOperations
{
    public delegate void StatusEndDelegate(RadioTaskAsyncExProgress args, IProgress<RadioTaskAsyncExProgress> progress,
       RadioTaskProgress.ProgressStatusEnum procState, RadioConnType radioType, string radioName,
       string completionMessage);  
}
