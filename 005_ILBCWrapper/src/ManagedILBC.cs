/*
 * Wraps a native iLBC codec object so managed code can encode WAV files to iLBC and decode them
 * back. The constructor allocates and builds the native object, Encode and Decode both go through
 * Transcode to call the native file routines, and Dispose destroys and frees that object.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace ILBCWrapper {
    public class ManagedILBC : System.IDisposable {
        private unsafe CILBCEncodeDecode* pILBC;
        public unsafe ManagedILBC() {
            CILBCEncodeDecode* memory = (CILBCEncodeDecode*)Module1.@new(6496u);
            // If construction throws, finally frees the raw allocation; on success, ownership
            // passes to pILBC.
            bool success = false;
            CILBCEncodeDecode* codec;
            try {
                if (memory != null) {
                    codec = Module1.ConstructILBCEncodeDecode(memory);
                } else {
                    codec = null;
                }
                success = true;
            } finally {
                if (!success) {
                    Module1.delete(memory);
                }
            }
            pILBC = codec;
        }
        /// <summary>
        /// Encodes the WAV file to "NAME.ILBC" (name upper-cased) in the same folder; returns that
        /// path, or null when the codec fails.
        /// </summary>
        public string Encode(string strFileName) {
            return Transcode(strFileName, Path.GetFileNameWithoutExtension(strFileName).ToUpper() + ".ILBC", true);
        }
        /// <summary>Decodes the iLBC file to a .WAV beside it; returns that path, or null on failure.</summary>
        public string Decode(string strFileName) {
            return Transcode(strFileName, Path.GetFileNameWithoutExtension(strFileName) + ".WAV", false);
        }
        private unsafe string Transcode(string source, string targetName, bool encode) {
            // The output always lands in the source's folder, e.g. encoding "C:\a\b.wav" gives
            // "C:\a\B.ILBC".
            string target = Path.Combine(Path.GetDirectoryName(source), targetName);
            IntPtr src = Marshal.StringToHGlobalAnsi(source);
            IntPtr dst = Marshal.StringToHGlobalAnsi(target);
            try {
                // The native routines return 0 for success, and any other code becomes a null
                // result.
                int rc = encode ? Module1.EncodeFile(pILBC, (sbyte*)src, (sbyte*)dst)
                                : Module1.DecodeFile(pILBC, (sbyte*)src, (sbyte*)dst);
                return rc == 0 ? target : null;
            } finally {
                // Both ANSI copies are freed in finally, so they are released even if the native
                // call throws.
                Marshal.FreeHGlobal(src);
                Marshal.FreeHGlobal(dst);
            }
        }
        private unsafe void ReleaseNative() {
            CILBCEncodeDecode* codec = pILBC;
            if (codec != null) {
                Module1.DestroyILBCEncodeDecode(codec);
                Module1.delete(codec);
                // Clearing the pointer makes later calls do nothing, so repeated disposal never
                // destroys the codec twice.
                pILBC = null;
            }
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                ReleaseNative();
            }
        }
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
