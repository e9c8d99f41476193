// Stands in for the native personality library linked into the original mixed-mode assemblies
// (024, 025), whose code is absent: plain declarations of the native structs their decompiled code
// holds pointers to. Only the fields the managed code reads are declared.

/// <summary>A band split: transmit and receive limits in Hz, after the object header at +0.</summary>
public struct CRadioFreqRange
{
    private int header;
    public uint mtxfrMin;
    public uint mtxfrMax;
    public uint mrxfrMin;
    public uint mrxfrMax;
}

/// <summary>The native personality; read only through accessors.</summary>
public struct CPersonality { }

/// <summary>The native alert options; read only through accessors.</summary>
public struct CAlertOpts { }
