/*
 * Wraps a ManagedILBC instance so callers can encode or decode a file by path and get the
 * wrapper's string result back.
 */
using System;
using ILBCWrapper;


namespace VoiceAnnunciationUtilities
{
    public class ILBCEncodeDecode
    {
        private ManagedILBC _ilbc;

        public ILBCEncodeDecode()
        {
            // If construction throws, the error is swallowed and _ilbc stays null, so Encode and
            // Dencode then fail.
            try
            {
                _ilbc = new ManagedILBC();
            }
            catch (Exception)
            {
            }
        }

        public string Encode(string strFileName)
        {
            return _ilbc.Encode(strFileName);
        }

        public string Dencode(string strFileName)
        {
            return _ilbc.Decode(strFileName);
        }
    }
}
