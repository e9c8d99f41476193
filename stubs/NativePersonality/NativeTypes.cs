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

    // The same limits (Hz) under the names the view models read them by.
    public uint TxLower => mtxfrMin;
    public uint TxUpper => mtxfrMax;
    public uint RxLower => mrxfrMin;
    public uint RxUpper => mrxfrMax;
    public uint m_Tx_Low => mtxfrMin;
    public uint m_Tx_High => mtxfrMax;
    public uint m_Rx_Low => mrxfrMin;
    public uint m_Rx_High => mrxfrMax;
    public uint loFreqHz => mtxfrMin;
    public uint hiFreqHz => mtxfrMax;
    public uint loFreqHz2 => mrxfrMin;
    public uint hiFreqHz2 => mrxfrMax;
    public uint dblMinTxFreq => mtxfrMin;
    public uint dblMaxTxFreq => mtxfrMax;
    public uint dblMinRxFreq => mrxfrMin;
    public uint dblMaxRxFreq => mrxfrMax;
}

/// <summary>The native personality; read only through accessors.</summary>
public partial struct CPersonality { }

/// <summary>The native alert options; read only through accessors.</summary>
public struct CAlertOpts { }
