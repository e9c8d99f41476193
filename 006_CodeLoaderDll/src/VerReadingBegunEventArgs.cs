/*
 * Carries the name of the port on which version reading has started.
 */
using System;

namespace CodeLoaderDll
{
    public class VerReadingBegunEventArgs : EventArgs
    {
        public string portName;

        public VerReadingBegunEventArgs(string prtName)
        {
            portName = prtName;
        }
    }
}
