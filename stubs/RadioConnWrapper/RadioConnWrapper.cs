// Stands in for the native RadioConnWrapper (the COM-cable radio protocol of the original
// mixed-mode ManagedRadioConn.dll, a device), whose code is absent. Memory helpers work for real;
// every radio operation is a plain stand-in that finds no radio on the port and answers with
// the resource key "UnableCommRadio".
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

[assembly: InternalsVisibleTo("ManagedRadioConn")]

/// <summary>The native connection object (56 bytes in the original); opaque here.</summary>
public struct RadioConnWrapper
{
}

internal static unsafe class Module1
{
    /// <summary>operator new.</summary>
    public static void* @new(uint size) => (void*)Marshal.AllocHGlobal((int)size);

    /// <summary>Sized operator delete.</summary>
    public static void delete(void* p, uint size)
    {
        if (p != null) Marshal.FreeHGlobal((IntPtr)p);
    }

    public static RadioConnWrapper* ConstructRadioConnWrapper(RadioConnWrapper* w) => w;

    /// <summary>The destructor; no port is ever open, so there is nothing to release.</summary>
    public static void DestructRadioConnWrapper(RadioConnWrapper* w) { }

    /// <summary>No port is ever open, so closing always succeeds.</summary>
    public static int CloseRadioConnection(RadioConnWrapper* w) => 1;

    public static int InitializeConnection(RadioConnWrapper* w, sbyte* port, int readInfo, sbyte* msg, int msgSize) => NoRadio(msg, msgSize);
    public static int GetRadioInfo(RadioConnWrapper* w, sbyte* port, int readAll, sbyte* msg, int msgSize) => NoRadio(msg, msgSize);
    public static int ReadRadioPersonality(RadioConnWrapper* w, sbyte* port, sbyte* path, int exitMode, sbyte* msg, int msgSize) => NoRadio(msg, msgSize);
    public static int WriteRadioPersonality(RadioConnWrapper* w, sbyte* port, sbyte* path, sbyte* persName, sbyte* license, sbyte* msg, int msgSize) => NoRadio(msg, msgSize);
    public static int LoadEncryptionModule(RadioConnWrapper* w, sbyte* port, sbyte* file, sbyte* msg, int msgSize) => NoRadio(msg, msgSize);
    public static int JumpToApplicationCode(RadioConnWrapper* w, sbyte* port) => 0;
    public static int ValidateCOMPort(RadioConnWrapper* w, sbyte* port, int readInfo, int format, sbyte* msg, int msgSize) => NoRadio(msg, msgSize);
    public static int GetAudioInfo(RadioConnWrapper* w, sbyte* port, sbyte* msg, int msgSize) => NoRadio(msg, msgSize);
    public static int ExtractAudioConfigFile(RadioConnWrapper* w, sbyte* path, int last, sbyte* port, sbyte* msg, int msgSize) => NoRadio(msg, msgSize);
    public static int ProgramVA(RadioConnWrapper* w, sbyte* file, sbyte* port, sbyte* msg, int msgSize) => NoRadio(msg, msgSize);
    public static int RemoveAudioFile(RadioConnWrapper* w, sbyte* file, sbyte* port, sbyte* msg, int msgSize) => NoRadio(msg, msgSize);
    public static int FormatFlashDrive(RadioConnWrapper* w, sbyte* port, sbyte* msg, int msgSize) => NoRadio(msg, msgSize);

    /// <summary>Writes the "no radio answered" key into the caller's buffer and fails.</summary>
    private static int NoRadio(sbyte* msg, int msgSize)
    {
        byte[] text = Encoding.ASCII.GetBytes("UnableCommRadio\0");
        Marshal.Copy(text, 0, (IntPtr)msg, Math.Min(text.Length, msgSize));
        return 0;
    }
}
