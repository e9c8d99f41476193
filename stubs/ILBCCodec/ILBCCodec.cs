// Stands in for the native iLBC codec (class CILBCEncodeDecode and the CRT of the original
// mixed-mode ILBCWrapper.dll), whose code is absent. Memory helpers work for real; the codec
// itself is a plain stand-in: every encode/decode fails with "iLBC codec not available".
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: InternalsVisibleTo("ILBCWrapper")]

/// <summary>The native codec object (6496 bytes in the original); opaque here.</summary>
internal struct CILBCEncodeDecode
{
}

internal static unsafe class Module1
{
    /// <summary>operator new.</summary>
    public static void* @new(uint size) => (void*)Marshal.AllocHGlobal((int)size);

    /// <summary>operator delete.</summary>
    public static void delete(void* p)
    {
        if (p != null) Marshal.FreeHGlobal((IntPtr)p);
    }

    /// <summary>CILBCEncodeDecode constructor.</summary>
    public static CILBCEncodeDecode* ConstructILBCEncodeDecode(CILBCEncodeDecode* p) => p;

    /// <summary>CILBCEncodeDecode destructor: nothing held.</summary>
    public static void DestroyILBCEncodeDecode(CILBCEncodeDecode* p)
    {
    }

    /// <summary>Encodes an 8 kHz 16-bit mono WAV into an iLBC file; 0 on success.</summary>
    public static int EncodeFile(CILBCEncodeDecode* p, sbyte* wavPath, sbyte* ilbcPath) => Unavailable(wavPath);

    /// <summary>Decodes an iLBC file into a WAV file; 0 on success.</summary>
    public static int DecodeFile(CILBCEncodeDecode* p, sbyte* ilbcPath, sbyte* wavPath) => Unavailable(ilbcPath);

    private static int Unavailable(sbyte* path)
    {
        Console.Error.WriteLine("iLBC codec not available in this build: " + new string(path) + " was not converted.");
        return -1;
    }
}
