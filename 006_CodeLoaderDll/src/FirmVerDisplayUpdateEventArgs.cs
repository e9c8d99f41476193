/*
 * Carries a status message and a read percentage to handlers of a firmware-version display update.
 */
using System;

namespace CodeLoaderDll
{
    public class FirmVerDisplayUpdateEventArgs : EventArgs
    {
        public short readPercent;
        public string msgToDispaly;
        public FirmVerDisplayUpdateEventArgs(string message, short percentage)
        {
            this.msgToDispaly = message;
            this.readPercent = percentage;
        }
    }
}
