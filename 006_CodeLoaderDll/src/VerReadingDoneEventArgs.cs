/*
 * Carries whether version reading finished successfully to the event's handlers.
 */
using System;

namespace CodeLoaderDll
{
    public class VerReadingDoneEventArgs : EventArgs
    {
        public bool successful;

        public VerReadingDoneEventArgs(bool success)
        {
            successful = success;
        }
    }
}
