using System;
using System.Runtime.InteropServices;

namespace ILBCWrapper {
    public class ManagedILBC : System.IDisposable {
        private unsafe CILBCEncodeDecode* pILBC;
        public unsafe ManagedILBC() {
            CILBCEncodeDecode* s = (CILBCEncodeDecode*)Module1.@new(6496u);
            bool success = false;
            CILBCEncodeDecode* t;
            try {
                if (s != null) {
                    t = Module1.eg(s);
                } else {
                    t = null;
                }
                success = true;
            } finally {
                // If construction throws, the raw allocation is freed here; on success pILBC owns
                // it.
                if (!success) {
                    Module1.delete((void*)s);
                }
            }
            pILBC = t;
        }
        private unsafe void ReleaseNative() {
            CILBCEncodeDecode* s = pILBC;
            if (s != null) {
                Module1.ef(s);
                Module1.delete((void*)s);
                // Cleared so a repeated Dispose skips freeing the engine twice.
                pILBC = null;
            }
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            // The native engine is released only when disposing is true.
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
