/*
 * Carries the name of the port on which programming has started.
 */
using System;

namespace CodeLoaderDll
{
    public class ProgrammingBegunEventArgs : EventArgs
    {
        public string portName;

        public ProgrammingBegunEventArgs(string prtName)
        {
            portName = prtName;
        }
    }
}
