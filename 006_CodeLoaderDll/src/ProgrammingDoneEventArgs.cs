/*
 * Carries whether programming finished successfully to the event's handlers.
 */
using System;

namespace CodeLoaderDll
{
    public class ProgrammingDoneEventArgs : EventArgs
    {
        public bool successful;

        public ProgrammingDoneEventArgs(bool success)
        {
            successful = success;
        }
    }
}
