// Stands in for the member functions of the absent native personality library that the
// decompiled personality conversion code calls. The personality and option objects live only in
// that library, so every function that would reach one reports that the library is absent. The
// plain memory helpers (CCommonMethods) work for real.
using System;
using System.Runtime.InteropServices;

internal static class Absent
{
    internal static NotSupportedException Library() => new NotSupportedException("The native personality library is not available.");
}

public unsafe partial struct CPersonality
{
    public void* GetOption(CRuntimeClass* optionId) => throw Absent.Library();
    public void* GetOption<TOption>(TOption optionNumber) where TOption : struct, Enum => throw Absent.Library();
    public void SetOption(CObject* option) => throw Absent.Library();
    public void* GetDataPtr(FieldID field) => throw Absent.Library();
    public void SetData(CObject* data) => throw Absent.Library();
    public int GetRadioType() => throw Absent.Library();
}

public unsafe partial struct CType99Opts
{
    public CT99* GetData(int index) => throw Absent.Library();
    public void SetData(int table, CT99* data) => throw Absent.Library();
    public CType99Opts* Initialize() => throw Absent.Library();
}

public unsafe partial struct CT99 { public CT99* Initialize() => throw Absent.Library(); }
public unsafe partial struct CNetworkOpts { public CNetworkOpts* Initialize() => throw Absent.Library(); }
public unsafe partial struct CDualCtrlOpts { public CDualCtrlOpts* Initialize() => throw Absent.Library(); }
public unsafe partial struct CMandown { public CMandown* Initialize() => throw Absent.Library(); }
public unsafe partial struct CAccessoryDevice { public CAccessoryDevice* Initialize() => throw Absent.Library(); }
public unsafe partial struct CCustomMenuoptions { public CCustomMenuoptions* Initialize() => throw Absent.Library(); }
public unsafe partial struct CHazardModeOpts { public CHazardModeOpts* Initialize() => throw Absent.Library(); }
public unsafe partial struct CSupervisoryOpts { public static CSupervisoryOpts* Construct(CSupervisoryOpts* b) => throw Absent.Library(); }
public unsafe partial struct CSystemScanOpts { public static CSystemScanOpts* Construct(CSystemScanOpts* b) => throw Absent.Library(); }
public unsafe partial struct CTimerOpts { public static CTimerOpts* Construct(CTimerOpts* b) => throw Absent.Library(); }
public unsafe partial struct CProSoundOpts { public static CProSoundOpts* Construct(CProSoundOpts* b, int radioType, int mode) => throw Absent.Library(); }

/// <summary>Option access by option number on a native personality.</summary>
public static unsafe class CPersonalityNative
{
    public static void* getOption(CPersonality* personality, uint option) => throw Absent.Library();
    public static void setOption(CPersonality* personality, CObject* option) => throw Absent.Library();
}

/// <summary>The runtime classes that identify option blocks in a native personality.</summary>
public static unsafe class OptionIDs
{
    public static CRuntimeClass* GetConvScanOptionID() => throw Absent.Library();
    public static CRuntimeClass* GetProScanOptionID() => throw Absent.Library();
    public static CRuntimeClass* GetScanOptionID() => throw Absent.Library();
    public static CRuntimeClass* GetSecurityPolicyOptionID() => throw Absent.Library();
    public static CRuntimeClass* GetStealthModeOptionID() => throw Absent.Library();
}

/// <summary>Reads and writes of single native fields, and zeroed native blocks.</summary>
public static unsafe class CCommonMethods
{
    public static byte ReadByte(IntPtr* field) => *(byte*)field;
    public static void WriteByte(IntPtr* field, byte value) => *(byte*)field = value;
    public static void WriteByte(IntPtr* field, bool value) => *(byte*)field = value ? (byte)1 : (byte)0;
    public static int Read32BitInt(int* field) => *field;
    public static void Write32BitInt(int* field, int value) => *field = value;
    public static void* createStructureAndGetPointer(int size)
    {
        byte* block = (byte*)Marshal.AllocHGlobal(size);
        for (int i = 0; i < size; i++)
            block[i] = 0;
        return block;
    }
}
