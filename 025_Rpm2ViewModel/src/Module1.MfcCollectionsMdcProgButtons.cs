/*
 * Reads and writes the fields of native MFC-style objects by adding fixed byte offsets to the
 * pointer it is given. Each field has a small getter or setter that uses the field's native width
 * (byte, ushort, int or double). Copy helpers take a destination and a source, copy every field
 * they know in address order, and return the destination. Strings are never copied as raw pointers
 * but always passed to CStringAssign. No state is kept on the managed side: every value lives in
 * the native memory the caller passes in, and pointers are dereferenced without checks, so each
 * must refer to a live object of the named type.
 */
using System;

using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Forwards to the int overload by keeping the bit pattern of the unsigned value. In C#'s
    /// default unchecked context, a value above int.MaxValue arrives negative; for example,
    /// 3000000000 becomes -1294967296.
    /// </summary>
    internal unsafe static CArchive* ksc(CArchive* b, uint u)
    {
        return ksc(b, (int)u);
    }

    /// <summary>
    /// Reads the 32-bit value at offset 12 of the list. This is the same slot that ksp and kss read
    /// from a CObList.
    /// </summary>
    internal unsafe static int ksd(CStringList* b)
    {
        return *(int*)((nint)b + 12);
    }

    /// <summary>
    /// The array types here keep their 32-bit count at offset 8, one slot earlier than the lists.
    /// kse, ksh, ksj and ksl all read that slot for their own array type.
    /// </summary>
    internal unsafe static int kse(CByteArray* b)
    {
        return *(int*)((nint)b + 8);
    }

    /// <summary>
    /// Does the same read as ksj, so both return the same int at offset 8 for the same CObArray.
    /// </summary>
    internal unsafe static int ksh(CObArray* b)
    {
        return *(int*)((nint)b + 8);
    }

    internal unsafe static int ksj(CObArray* b)
    {
        return *(int*)((nint)b + 8);
    }

    /// <summary>
    /// Appends by writing at the index equal to the current count and leaves CStringArraySetAtGrow
    /// to grow the array. With three elements, the new string lands at index 3 and 3 is returned,
    /// so the result is the new element's index, not the new size.
    /// </summary>
    internal unsafe static int ksk(CStringArray* b, ATL.be* newElement)
    {
        // The count is taken before the call, so any change SetAtGrow makes to offset 8 does not
        // alter the value returned.
        int d = *(int*)((nint)b + 8);
        CStringArraySetAtGrow(b, d, newElement);
        return d;
    }

    internal unsafe static int ksl(CStringArray* b)
    {
        return *(int*)((nint)b + 8);
    }

    /// <summary>
    /// Tests only bit 0 of the 32-bit word at offset 24: a word of 7 gives 1 and a word of 6 gives
    /// 0.
    /// </summary>
    internal unsafe static int ksm(CArchive* b)
    {
        return *(int*)((nint)b + 24) & 1;
    }

    /// <summary>
    /// Gives the complement of ksm over the same bit. The word is inverted first and then masked,
    /// so a word of 6 gives 1 and a word of 7 gives 0.
    /// </summary>
    internal unsafe static int ksn(CArchive* b)
    {
        return ~(*(int*)((nint)b + 24)) & 1;
    }

    /// <summary>
    /// Returns its argument unchanged; no cast or pointer adjustment is made.
    /// </summary>
    internal unsafe static CObject* kso(CObject* b)
    {
        return b;
    }

    /// <summary>
    /// Reads the same int at offset 12 as kss, so the two return identical values for one list.
    /// </summary>
    internal unsafe static int ksp(CObList* b)
    {
        return *(int*)((nint)b + 12);
    }

    internal unsafe static void DeleteObject(void* p)
    {
        delete(p);
    }

    internal unsafe static void ksr(CObject* b)
    {

    }

    internal unsafe static int kss(CObList* b)
    {
        return *(int*)((nint)b + 12);
    }

    /// <summary>
    /// Turns a failing HRESULT into an MFC exception. One specific code goes to
    /// AfxThrowMemoryException; every other value is passed unchanged to AfxThrowOleException.
    /// </summary>
    internal static void kst(int hr)
    {
        // The constant is above int.MaxValue, so it is cast unchecked to compare with the signed
        // hr. Its top bit is set, which makes the int negative.
        if (hr == unchecked((int)2147942414))
        {
            AfxThrowMemoryException();
        }
        // The MFC throw helpers throw rather than return, so this call is reached only for codes
        // other than the one tested above.
        AfxThrowOleException(hr);
    }

    /// <summary>
    /// Zeroes the first eleven bytes of the record at their native widths: an int, an int, a short
    /// and a byte. It returns the same pointer so the result can be used directly. Byte 11 and
    /// everything after it are not written.
    /// </summary>
    internal unsafe static VoteScanParams* ksw(VoteScanParams* b)
    {
        *(int*)(b) = 0;
        *(int*)((nint)b + 4) = 0;
        *(short*)((nint)b + 8) = 0;
        *(sbyte*)((nint)b + 10) = 0;
        return b;
    }

    internal unsafe static double ksx(CRadioFreqRange* b)
    {
        // The stored int is read as unsigned before dividing by HzPerMHz. A value with the top bit
        // set therefore counts as a large positive number; for example, -1 is divided as
        // 4294967295. ksx reads offset 8.
        return (uint)(*(int*)((nint)b + 8)) / HzPerMHz;
    }

     /// <summary>
     /// Applies the same unsigned conversion as ksx, but to the field at offset 4.
     /// </summary>
     internal unsafe static double ksy(CRadioFreqRange* b)
    {
        return (uint)(*(int*)((nint)b + 4)) / HzPerMHz;
    }

    /// <summary>
    /// Plain byte read at offset 24, paired with ktg below; neither applies a range check.
    /// </summary>
    internal unsafe static byte ktf(CPreferredSystemTableEntry* b)
    {
        return *(byte*)((nint)b + 24);
    }

    internal unsafe static void ktg(CPreferredSystemTableEntry* b, byte val)
    {
        *(byte*)((nint)b + 24) = val;
    }

    /// <summary>
    /// Any nonzero byte at offset 4 reads as true. The U1 marshaling keeps the return to one byte
    /// for native callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool kti(CSecurityPolicy* b)
    {
        return *(byte*)((nint)b + 4) != 0;
    }

    /// <summary>
    /// Writing through a bool pointer stores 0 or 1 in the single byte at offset 4. A value read by
    /// kti and written back here therefore turns any other nonzero byte into 1.
    /// </summary>
    internal unsafe static void ktj(CSecurityPolicy* b, [MarshalAs(UnmanagedType.U1)] bool val)
    {
        *(bool*)((nint)b + 4) = val;
    }

    /// <summary>
    /// Same test as kti, applied to the byte at offset 5.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ktk(CSecurityPolicy* b)
    {
        return *(byte*)((nint)b + 5) != 0;
    }

    internal unsafe static void ktl(CSecurityPolicy* b, [MarshalAs(UnmanagedType.U1)] bool val)
    {
        *(bool*)((nint)b + 5) = val;
    }

    /// <summary>
    /// Same test as kti, applied to the byte at offset 6.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ktm(CSecurityPolicy* b)
    {
        return *(byte*)((nint)b + 6) != 0;
    }

    internal unsafe static void ktn(CSecurityPolicy* b, [MarshalAs(UnmanagedType.U1)] bool val)
    {
        *(bool*)((nint)b + 6) = val;
    }

    /// <summary>
    /// Same test as kti, applied to the byte at offset 7.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool kto(CSecurityPolicy* b)
    {
        return *(byte*)((nint)b + 7) != 0;
    }

    internal unsafe static void ktp(CSecurityPolicy* b, [MarshalAs(UnmanagedType.U1)] bool val)
    {
        *(bool*)((nint)b + 7) = val;
    }

    /// <summary>
    /// Copies the five single bytes at offsets 4 through 8 one at a time. Offset 8 has no getter or
    /// setter here but is still carried over, and offset 0 keeps the destination's own value.
    /// </summary>
    internal unsafe static CSecurityPolicy* ktq(CSecurityPolicy* b, CSecurityPolicy* source)
    {
        *(byte*)((nint)b + 4) = *(byte*)((nint)source + 4);
        *(byte*)((nint)b + 5) = *(byte*)((nint)source + 5);
        *(byte*)((nint)b + 6) = *(byte*)((nint)source + 6);
        *(byte*)((nint)b + 7) = *(byte*)((nint)source + 7);
        *(byte*)((nint)b + 8) = *(byte*)((nint)source + 8);
        return b;
    }

    /// <summary>
    /// The CSndcpOpts accessors use an int at 4, a byte at 8, a ushort at 10, a string at 12 and a
    /// ushort at 16. Each getter and setter uses the matching width.
    /// </summary>
    internal unsafe static int ktr(CSndcpOpts* b)
    {
        return *(int*)((nint)b + 4);
    }

    internal unsafe static void kts(CSndcpOpts* b, int use)
    {
        *(int*)((nint)b + 4) = use;
    }

    internal unsafe static byte ktt(CSndcpOpts* b)
    {
        return *(byte*)((nint)b + 8);
    }

    internal unsafe static void ktu(CSndcpOpts* b, byte ver)
    {
        *(byte*)((nint)b + 8) = ver;
    }

    internal unsafe static ushort ktv(CSndcpOpts* b)
    {
        return *(ushort*)((nint)b + 10);
    }

    internal unsafe static void ktw(CSndcpOpts* b, ushort tmr)
    {
        *(ushort*)((nint)b + 10) = tmr;
    }

    /// <summary>
    /// The string field is assigned through CStringAssign rather than by writing the pointer, so the native
    /// string keeps its own buffer handling.
    /// </summary>
    internal unsafe static void kty(CSndcpOpts* b, ATL.be* str)
    {
        CStringAssign((ATL.be*)((nint)b + 12), str);
    }

    internal unsafe static ushort ktz(CSndcpOpts* b)
    {
        return *(ushort*)((nint)b + 16);
    }

    internal unsafe static void kua(CSndcpOpts* b, ushort p25DataRetryTimeOut)
    {
        *(ushort*)((nint)b + 16) = p25DataRetryTimeOut;
    }

    /// <summary>
    /// Copies each field at its native width; the string at offset 12 goes through CStringAssign so the two
    /// records do not share one buffer.
    /// </summary>
    internal unsafe static CSndcpOpts* kuc(CSndcpOpts* b, CSndcpOpts* source)
    {
        *(int*)((nint)b + 4) = *(int*)((nint)source + 4);
        *(byte*)((nint)b + 8) = *(byte*)((nint)source + 8);
        *(ushort*)((nint)b + 10) = *(ushort*)((nint)source + 10);
        CStringAssign((ATL.be*)((nint)b + 12), (ATL.be*)((nint)source + 12));
        *(ushort*)((nint)b + 16) = *(ushort*)((nint)source + 16);
        return b;
    }

    /// <summary>
    /// Casts the raw int at offset 4 to the enum without checking that it is a defined member, so
    /// any stored number comes back as an enum value.
    /// </summary>
    internal unsafe static CMdcAliasRecord.displayType kud(CMdcAliasRecord* b)
    {
        return (CMdcAliasRecord.displayType)(*(int*)((nint)b + 4));
    }
        
    internal unsafe static void kue(CMdcAliasRecord* b, CMdcAliasRecord.displayType typ)
    {
        *(int*)((nint)b + 4) = (int)typ;
    }

    /// <summary>
    /// The ushort at offset 16 sits after the two string slots at 8 and 12 that kum copies.
    /// </summary>
    internal unsafe static ushort kuj(CMdcAliasRecord* b)
    {
        return *(ushort*)((nint)b + 16);
    }

    internal unsafe static void kuk(CMdcAliasRecord* b, ushort id)
    {
        *(ushort*)((nint)b + 16) = id;
    }

    /// <summary>
    /// Both strings at offsets 8 and 12 are copied through CStringAssign; the display type and the id are
    /// plain value copies.
    /// </summary>
    internal unsafe static CMdcAliasRecord* kum(CMdcAliasRecord* b, CMdcAliasRecord* source)
    {
        *(int*)((nint)b + 4) = *(int*)((nint)source + 4);
        CStringAssign((ATL.be*)((nint)b + 8), (ATL.be*)((nint)source + 8));
        CStringAssign((ATL.be*)((nint)b + 12), (ATL.be*)((nint)source + 12));
        *(ushort*)((nint)b + 16) = *(ushort*)((nint)source + 16);
        return b;
    }

    /// <summary>
    /// Reads all four bytes at offset 4 but returns only the low byte, while kuo writes the full
    /// int. A stored 261 therefore reads back as 5.
    /// </summary>
    internal unsafe static byte kun(CMdcOpts* b)
    {
        return (byte)(*(int*)((nint)b + 4));
    }

    internal unsafe static void kuo(CMdcOpts* b, CMdcOpts.sideToneType tone)
    {
        *(int*)((nint)b + 4) = (int)tone;
    }

    /// <summary>
    /// Byte read at offset 8, the counterpart of kuq.
    /// </summary>
    internal unsafe static byte kup(CMdcOpts* b)
    {
        return *(byte*)((nint)b + 8);
    }

    /// <summary>
    /// The enum is narrowed to one signed byte in the default unchecked context, keeping only its
    /// low eight bits. A value of 200 is stored as a bit pattern that kup returns as 200, but 300
    /// comes back as 44.
    /// </summary>
    internal unsafe static void kuq(CMdcOpts* b, CMdcOpts.triggerType trigger)
    {
        *(sbyte*)((nint)b + 8) = (sbyte)(int)trigger;
    }

    /// <summary>
    /// The ushort fields at 10, 12 and 14 are read and written whole, with no range limits.
    /// </summary>
    internal unsafe static ushort kur(CMdcOpts* b)
    {
        return *(ushort*)((nint)b + 10);
    }

    internal unsafe static void kus(CMdcOpts* b, ushort time)
    {
        *(ushort*)((nint)b + 10) = time;
    }

    internal unsafe static ushort kut(CMdcOpts* b)
    {
        return *(ushort*)((nint)b + 12);
    }

    internal unsafe static void kuu(CMdcOpts* b, ushort time)
    {
        *(ushort*)((nint)b + 12) = time;
    }

    internal unsafe static ushort kuv(CMdcOpts* b)
    {
        return *(ushort*)((nint)b + 14);
    }

    internal unsafe static void kuw(CMdcOpts* b, ushort val)
    {
        *(ushort*)((nint)b + 14) = val;
    }

    /// <summary>
    /// Bytes 25 to 27 follow the flag byte at 24 used by kvp and kvq; each accessor touches only
    /// its own byte.
    /// </summary>
    internal unsafe static byte kux(CMdcOpts* b)
    {
        return *(byte*)((nint)b + 25);
    }

    internal unsafe static void kuy(CMdcOpts* b, byte tone)
    {
        *(byte*)((nint)b + 25) = tone;
    }

    internal unsafe static byte kuz(CMdcOpts* b)
    {
        return *(byte*)((nint)b + 26);
    }

    internal unsafe static void kva(CMdcOpts* b, byte en)
    {
        *(byte*)((nint)b + 26) = en;
    }

    internal unsafe static byte kvb(CMdcOpts* b)
    {
        return *(byte*)((nint)b + 27);
    }

    internal unsafe static void kvc(CMdcOpts* b, byte tone)
    {
        *(byte*)((nint)b + 27) = tone;
    }

    /// <summary>
    /// Offset 16 holds a second trigger byte. kve narrows its enum the same way kuq does, so the
    /// same truncation applies.
    /// </summary>
    internal unsafe static byte kvd(CMdcOpts* b)
    {
        return *(byte*)((nint)b + 16);
    }

    internal unsafe static void kve(CMdcOpts* b, CMdcOpts.triggerType trigger)
    {
        *(sbyte*)((nint)b + 16) = (sbyte)(int)trigger;
    }

    internal unsafe static ushort kvf(CMdcOpts* b)
    {
        return *(ushort*)((nint)b + 18);
    }

    internal unsafe static void kvg(CMdcOpts* b, ushort time)
    {
        *(ushort*)((nint)b + 18) = time;
    }

    /// <summary>
    /// The bytes at 20 through 23 sit between the ushort at 18 and the flag at 24; each is stored
    /// exactly as given.
    /// </summary>
    internal unsafe static byte kvh(CMdcOpts* b)
    {
        return *(byte*)((nint)b + 20);
    }

    internal unsafe static void kvi(CMdcOpts* b, byte time)
    {
        *(byte*)((nint)b + 20) = time;
    }

    internal unsafe static byte kvj(CMdcOpts* b)
    {
        return *(byte*)((nint)b + 21);
    }

    internal unsafe static void kvk(CMdcOpts* b, byte val)
    {
        *(byte*)((nint)b + 21) = val;
    }

    internal unsafe static byte kvl(CMdcOpts* b)
    {
        return *(byte*)((nint)b + 22);
    }

    internal unsafe static void kvm(CMdcOpts* b, byte en)
    {
        *(byte*)((nint)b + 22) = en;
    }

    internal unsafe static byte kvn(CMdcOpts* b)
    {
        return *(byte*)((nint)b + 23);
    }

    internal unsafe static void kvo(CMdcOpts* b, byte en)
    {
        *(byte*)((nint)b + 23) = en;
    }

    /// <summary>
    /// Any nonzero byte at offset 24 reads as true, while kvq always writes 0 or 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool kvp(CMdcOpts* b)
    {
        return *(byte*)((nint)b + 24) != 0;
    }

    internal unsafe static void kvq(CMdcOpts* b, [MarshalAs(UnmanagedType.U1)] bool en)
    {
        *(bool*)((nint)b + 24) = en;
    }

    /// <summary>
    /// Reads the int at offset 40; no setter or copy in this file writes that slot.
    /// </summary>
    internal unsafe static int kvr(CMdcOpts* b)
    {
        return *(int*)((nint)b + 40);
    }

    /// <summary>
    /// CStealthModeOpts is handled here as eleven independent bytes at offsets 4 through 14, each
    /// with one getter and one setter and no validation.
    /// </summary>
    internal unsafe static byte kvs(CStealthModeOpts* b)
    {
        return *(byte*)((nint)b + 4);
    }

    internal unsafe static void kvt(CStealthModeOpts* b, byte stealthmode)
    {
        *(byte*)((nint)b + 4) = stealthmode;
    }

    internal unsafe static byte kvu(CStealthModeOpts* b)
    {
        return *(byte*)((nint)b + 5);
    }

    internal unsafe static void kvv(CStealthModeOpts* b, byte lcd)
    {
        *(byte*)((nint)b + 5) = lcd;
    }

    internal unsafe static byte kvw(CStealthModeOpts* b)
    {
        return *(byte*)((nint)b + 6);
    }

    internal unsafe static void kvx(CStealthModeOpts* b, byte led)
    {
        *(byte*)((nint)b + 6) = led;
    }

    internal unsafe static byte kvy(CStealthModeOpts* b)
    {
        return *(byte*)((nint)b + 7);
    }

    internal unsafe static void kvz(CStealthModeOpts* b, byte backlight)
    {
        *(byte*)((nint)b + 7) = backlight;
    }

    internal unsafe static byte kwa(CStealthModeOpts* b)
    {
        return *(byte*)((nint)b + 8);
    }

    internal unsafe static void kwb(CStealthModeOpts* b, byte sidealerttones)
    {
        *(byte*)((nint)b + 8) = sidealerttones;
    }

    internal unsafe static byte kwc(CStealthModeOpts* b)
    {
        return *(byte*)((nint)b + 9);
    }

    internal unsafe static void kwd(CStealthModeOpts* b, byte mobilemainaudiopath)
    {
        *(byte*)((nint)b + 9) = mobilemainaudiopath;
    }

    internal unsafe static byte kwe(CStealthModeOpts* b)
    {
        return *(byte*)((nint)b + 10);
    }

    internal unsafe static void kwf(CStealthModeOpts* b, byte mobileheadsetaudio)
    {
        *(byte*)((nint)b + 10) = mobileheadsetaudio;
    }

    internal unsafe static byte kwg(CStealthModeOpts* b)
    {
        return *(byte*)((nint)b + 11);
    }

    internal unsafe static void kwh(CStealthModeOpts* b, byte voiceannunciation)
    {
        *(byte*)((nint)b + 11) = voiceannunciation;
    }

    internal unsafe static byte kwi(CStealthModeOpts* b)
    {
        return *(byte*)((nint)b + 12);
    }

    internal unsafe static void kwj(CStealthModeOpts* b, byte changrpknob)
    {
        *(byte*)((nint)b + 12) = changrpknob;
    }

    internal unsafe static byte kwk(CStealthModeOpts* b)
    {
        return *(byte*)((nint)b + 13);
    }

    internal unsafe static void kwl(CStealthModeOpts* b, byte topdisplay)
    {
        *(byte*)((nint)b + 13) = topdisplay;
    }

    internal unsafe static byte kwm(CStealthModeOpts* b)
    {
        return *(byte*)((nint)b + 14);
    }

    internal unsafe static void kwn(CStealthModeOpts* b, byte topdisplaybrightness)
    {
        *(byte*)((nint)b + 14) = topdisplaybrightness;
    }

    /// <summary>
    /// Copies all eleven bytes at offsets 4 to 14 in address order. Offset 0 and anything past 14
    /// are left as the destination's own.
    /// </summary>
    internal unsafe static CStealthModeOpts* kwo(CStealthModeOpts* b, CStealthModeOpts* source)
    {
        *(byte*)((nint)b + 4) = *(byte*)((nint)source + 4);
        *(byte*)((nint)b + 5) = *(byte*)((nint)source + 5);
        *(byte*)((nint)b + 6) = *(byte*)((nint)source + 6);
        *(byte*)((nint)b + 7) = *(byte*)((nint)source + 7);
        *(byte*)((nint)b + 8) = *(byte*)((nint)source + 8);
        *(byte*)((nint)b + 9) = *(byte*)((nint)source + 9);
        *(byte*)((nint)b + 10) = *(byte*)((nint)source + 10);
        *(byte*)((nint)b + 11) = *(byte*)((nint)source + 11);
        *(byte*)((nint)b + 12) = *(byte*)((nint)source + 12);
        *(byte*)((nint)b + 13) = *(byte*)((nint)source + 13);
        *(byte*)((nint)b + 14) = *(byte*)((nint)source + 14);
        return b;
    }

    /// <summary>
    /// CProgButtons holds three doubles at 16, 32 and 48, each eight bytes wide. The byte fields
    /// begin at 68, after the string slots at 56, 60 and 64.
    /// </summary>
    internal unsafe static double kwv(CProgButtons* b)
    {
        return *(double*)((nint)b + 16);
    }

    internal unsafe static void kww(CProgButtons* b, double val)
    {
        *(double*)((nint)b + 16) = val;
    }

    internal unsafe static double kxb(CProgButtons* b)
    {
        return *(double*)((nint)b + 32);
    }

    internal unsafe static void kxc(CProgButtons* b, double val)
    {
        *(double*)((nint)b + 32) = val;
    }

    internal unsafe static double kxh(CProgButtons* b)
    {
        return *(double*)((nint)b + 48);
    }

    internal unsafe static void kxi(CProgButtons* b, double val)
    {
        *(double*)((nint)b + 48) = val;
    }

    /// <summary>
    /// The four bytes at 68 through 71 are contiguous and each has its own getter and setter.
    /// </summary>
    internal unsafe static byte kxp(CProgButtons* b)
    {
        return *(byte*)((nint)b + 68);
    }

    internal unsafe static void kxq(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 68) = val;
    }

    internal unsafe static byte kxr(CProgButtons* b)
    {
        return *(byte*)((nint)b + 69);
    }

    internal unsafe static void kxs(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 69) = val;
    }

    internal unsafe static byte kxt(CProgButtons* b)
    {
        return *(byte*)((nint)b +70);
    }

    internal unsafe static void kxu(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 70) = val;
    }

    internal unsafe static byte kxv(CProgButtons* b)
    {
        return *(byte*)((nint)b +71);
    }

    internal unsafe static void kxw(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 71) = val;
    }

    /// <summary>
    /// The bytes at 84 to 86 follow the string slots at 72, 76 and 80; the bytes at 92 to 94 follow
    /// the slot at 88.
    /// </summary>
    internal unsafe static byte kyd(CProgButtons* b)
    {
        return *(byte*)((nint)b + 84);
    }

    internal unsafe static void kye(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 84) = val;
    }

    internal unsafe static byte kyf(CProgButtons* b)
    {
        return *(byte*)((nint)b + 85);
    }

    internal unsafe static void kyg(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 85) = val;
    }

    internal unsafe static byte kyh(CProgButtons* b)
    {
        return *(byte*)((nint)b + 86);
    }

    internal unsafe static void kyi(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 86) = val;
    }

    internal unsafe static byte kyl(CProgButtons* b)
    {
        return *(byte*)((nint)b + 92);
    }

    internal unsafe static void kym(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 92) = val;
    }

    internal unsafe static byte kyn(CProgButtons* b)
    {
        return *(byte*)((nint)b + 93);
    }

    internal unsafe static void kyo(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 93) = val;
    }

    internal unsafe static byte kyp(CProgButtons* b)
    {
        return *(byte*)((nint)b + 94);
    }

    internal unsafe static void kyq(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 94) = val;
    }

    /// <summary>
    /// From offset 104 on, the record alternates a string slot and a byte four bytes apart. Each
    /// byte accessor from here on reads the byte just after a string that lbb copies; for example,
    /// the string at 104 is followed by the byte at 108.
    /// </summary>
    internal unsafe static byte kyv(CProgButtons* b)
    {
        return *(byte*)((nint)b + 108);
    }

    internal unsafe static void kyw(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 108) = val;
    }

    internal unsafe static byte kyz(CProgButtons* b)
    {
        return *(byte*)((nint)b + 116);
    }

    internal unsafe static void kza(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 116) = val;
    }

    internal unsafe static byte kzd(CProgButtons* b)
    {
        return *(byte*)((nint)b + 124);
    }

    internal unsafe static void kze(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 124) = val;
    }

    internal unsafe static byte kzh(CProgButtons* b)
    {
        return *(byte*)((nint)b + 132);
    }

    internal unsafe static void kzi(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 132) = val;
    }

    internal unsafe static byte kzl(CProgButtons* b)
    {
        return *(byte*)((nint)b + 140);
    }

    internal unsafe static void kzm(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 140) = val;
    }

    internal unsafe static byte kzp(CProgButtons* b)
    {
        return *(byte*)((nint)b + 148);
    }

    internal unsafe static void kzq(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 148) = val;
    }

    internal unsafe static byte kzt(CProgButtons* b)
    {
        return *(byte*)((nint)b + 156);
    }

    internal unsafe static void kzu(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 156) = val;
    }

    internal unsafe static byte kzx(CProgButtons* b)
    {
        return *(byte*)((nint)b + 164);
    }

    internal unsafe static void kzy(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 164) = val;
    }

    internal unsafe static byte lab(CProgButtons* b)
    {
        return *(byte*)((nint)b + 172);
    }

    internal unsafe static void lac(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 172) = val;
    }

    internal unsafe static byte laf(CProgButtons* b)
    {
        return *(byte*)((nint)b + 180);
    }

    internal unsafe static void lag(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 180) = val;
    }

    internal unsafe static byte laj(CProgButtons* b)
    {
        return *(byte*)((nint)b + 188);
    }

    internal unsafe static void lak(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 188) = val;
    }

    internal unsafe static byte lan(CProgButtons* b)
    {
        return *(byte*)((nint)b + 196);
    }

    internal unsafe static void lao(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 196) = val;
    }

    internal unsafe static byte lar(CProgButtons* b)
    {
        return *(byte*)((nint)b + 204);
    }

    internal unsafe static void las(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 204) = val;
    }

    internal unsafe static byte lav(CProgButtons* b)
    {
        return *(byte*)((nint)b + 212);
    }

    internal unsafe static void law(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 212) = val;
    }

    internal unsafe static byte laz(CProgButtons* b)
    {
        return *(byte*)((nint)b + 220);
    }

    internal unsafe static void lba(CProgButtons* b, byte val)
    {
        *(byte*)((nint)b + 220) = val;
    }

    /// <summary>
    /// Copies every field of the record: strings through CStringAssign, doubles and bytes by value. Some
    /// bytes copied here, such as offset 100, have no accessor in this file.
    /// </summary>
    internal unsafe static CProgButtons* lbb(CProgButtons* b, CProgButtons* source)
    {
        // The strings at 4, 8 and 12 lie four bytes apart, so each string slot is pointer-sized
        // and the double at 16 follows the third one directly.
        CStringAssign((ATL.be*)((nint)b + 4), (ATL.be*)((nint)source + 4));
        CStringAssign((ATL.be*)((nint)b + 8), (ATL.be*)((nint)source + 8));
        CStringAssign((ATL.be*)((nint)b + 12), (ATL.be*)((nint)source + 12));
        *(double*)((nint)b + 16) = *(double*)((nint)source + 16);
        CStringAssign((ATL.be*)((nint)b + 24), (ATL.be*)((nint)source + 24));
        CStringAssign((ATL.be*)((nint)b + 28), (ATL.be*)((nint)source + 28));
        *(double*)((nint)b + 32) = *(double*)((nint)source + 32);
        CStringAssign((ATL.be*)((nint)b + 40), (ATL.be*)((nint)source + 40));
        CStringAssign((ATL.be*)((nint)b + 44), (ATL.be*)((nint)source + 44));
        *(double*)((nint)b + 48) = *(double*)((nint)source + 48);
        CStringAssign((ATL.be*)((nint)b + 56), (ATL.be*)((nint)source + 56));
        CStringAssign((ATL.be*)((nint)b + 60), (ATL.be*)((nint)source + 60));
        CStringAssign((ATL.be*)((nint)b + 64), (ATL.be*)((nint)source + 64));
        *(byte*)((nint)b + 68) = *(byte*)((nint)source + 68);
        *(byte*)((nint)b + 69) = *(byte*)((nint)source + 69);
        *(byte*)((nint)b + 70) = *(byte*)((nint)source + 70);
        *(byte*)((nint)b + 71) = *(byte*)((nint)source + 71);
        CStringAssign((ATL.be*)((nint)b + 72), (ATL.be*)((nint)source + 72));
        CStringAssign((ATL.be*)((nint)b + 76), (ATL.be*)((nint)source + 76));
        CStringAssign((ATL.be*)((nint)b + 80), (ATL.be*)((nint)source + 80));
        *(byte*)((nint)b + 84) = *(byte*)((nint)source + 84);
        *(byte*)((nint)b + 85) = *(byte*)((nint)source + 85);
        *(byte*)((nint)b + 86) = *(byte*)((nint)source + 86);
        CStringAssign((ATL.be*)((nint)b + 88), (ATL.be*)((nint)source + 88));
        *(byte*)((nint)b + 92) = *(byte*)((nint)source + 92);
        *(byte*)((nint)b + 93) = *(byte*)((nint)source + 93);
        *(byte*)((nint)b + 94) = *(byte*)((nint)source + 94);
        CStringAssign((ATL.be*)((nint)b + 96), (ATL.be*)((nint)source + 96));
        *(byte*)((nint)b + 100) = *(byte*)((nint)source + 100);
        CStringAssign((ATL.be*)((nint)b + 104), (ATL.be*)((nint)source + 104));
        *(byte*)((nint)b + 108) = *(byte*)((nint)source + 108);
        CStringAssign((ATL.be*)((nint)b + 112), (ATL.be*)((nint)source + 112));
        *(byte*)((nint)b + 116) = *(byte*)((nint)source + 116);
        CStringAssign((ATL.be*)((nint)b + 120), (ATL.be*)((nint)source + 120));
        *(byte*)((nint)b + 124) = *(byte*)((nint)source + 124);
        CStringAssign((ATL.be*)((nint)b + 128), (ATL.be*)((nint)source + 128));
        *(byte*)((nint)b + 132) = *(byte*)((nint)source + 132);
        CStringAssign((ATL.be*)((nint)b + 136), (ATL.be*)((nint)source + 136));
        *(byte*)((nint)b + 140) = *(byte*)((nint)source + 140);
        CStringAssign((ATL.be*)((nint)b + 144), (ATL.be*)((nint)source + 144));
        *(byte*)((nint)b + 148) = *(byte*)((nint)source + 148);
        CStringAssign((ATL.be*)((nint)b + 152), (ATL.be*)((nint)source + 152));
        *(byte*)((nint)b + 156) = *(byte*)((nint)source + 156);
        CStringAssign((ATL.be*)((nint)b + 160), (ATL.be*)((nint)source + 160));
        *(byte*)((nint)b + 164) = *(byte*)((nint)source + 164);
        CStringAssign((ATL.be*)((nint)b + 168), (ATL.be*)((nint)source + 168));
        *(byte*)((nint)b + 172) = *(byte*)((nint)source + 172);
        CStringAssign((ATL.be*)((nint)b + 176), (ATL.be*)((nint)source + 176));
        *(byte*)((nint)b + 180) = *(byte*)((nint)source + 180);
        CStringAssign((ATL.be*)((nint)b + 184), (ATL.be*)((nint)source + 184));
        *(byte*)((nint)b + 188) = *(byte*)((nint)source + 188);
        CStringAssign((ATL.be*)((nint)b + 192), (ATL.be*)((nint)source + 192));
        *(byte*)((nint)b + 196) = *(byte*)((nint)source + 196);
        CStringAssign((ATL.be*)((nint)b + 200), (ATL.be*)((nint)source + 200));
        *(byte*)((nint)b + 204) = *(byte*)((nint)source + 204);
        CStringAssign((ATL.be*)((nint)b + 208), (ATL.be*)((nint)source + 208));
        *(byte*)((nint)b + 212) = *(byte*)((nint)source + 212);
        CStringAssign((ATL.be*)((nint)b + 216), (ATL.be*)((nint)source + 216));
        *(byte*)((nint)b + 220) = *(byte*)((nint)source + 220);
        // Returns the destination so the call can be chained like a native assignment.
        return b;
    }

    /// <summary>
    /// The CDisplaySettings accessors are not in address order: bytes at 8, 24 and 25, a double at
    /// 16, an int at 32, a byte at 40 and a double at 48.
    /// </summary>
    internal unsafe static byte lbe(CDisplaySettings* b)
    {
        return *(byte*)((nint)b + 8);
    }

    internal unsafe static void lbf(CDisplaySettings* b, byte name)
    {
        *(byte*)((nint)b + 8) = name;
    }

    internal unsafe static byte lbg(CDisplaySettings* b)
    {
        return *(byte*)((nint)b + 24);
    }

    internal unsafe static void lbh(CDisplaySettings* b, byte name)
    {
        *(byte*)((nint)b + 24) = name;
    }

    internal unsafe static byte lbi(CDisplaySettings* b)
    {
        return *(byte*)((nint)b + 25);
    }

    internal unsafe static void lbj(CDisplaySettings* b, byte name)
    {
        *(byte*)((nint)b + 25) = name;
    }

    /// <summary>
    /// The int at 32 starts after the two bytes at 24 and 25 and is read and written at full 32-bit
    /// width.
    /// </summary>
    internal unsafe static int lbm(CDisplaySettings* b)
    {
        return *(int*)((nint)b + 32);
    }

    internal unsafe static void lbn(CDisplaySettings* b, int name)
    {
        *(int*)((nint)b + 32) = name;
    }

    internal unsafe static double lbo(CDisplaySettings* b)
    {
        return *(double*)((nint)b + 16);
    }

    internal unsafe static void lbp(CDisplaySettings* b, double name)
    {
        *(double*)((nint)b + 16) = name;
    }

    internal unsafe static byte lbs(CDisplaySettings* b)
    {
        return *(byte*)((nint)b + 40);
    }

    internal unsafe static void lbt(CDisplaySettings* b, byte name)
    {
        *(byte*)((nint)b + 40) = name;
    }

    internal unsafe static double lbu(CDisplaySettings* b)
    {
        return *(double*)((nint)b + 48);
    }

    internal unsafe static void lbv(CDisplaySettings* b, double name)
    {
        *(double*)((nint)b + 48) = name;
    }

    /// <summary>
    /// The int at 84 sits just below the run of doubles from 88 to 128, which are spaced eight
    /// bytes apart.
    /// </summary>
    internal unsafe static int lcj(CDisplaySettings* b)
    {
        return *(int*)((nint)b + 84);
    }

    internal unsafe static void lck(CDisplaySettings* b, int hidesystems)
    {
        *(int*)((nint)b + 84) = hidesystems;
    }

    /// <summary>
    /// Each double accessor from here to 128 reads or writes eight bytes, so neighbouring fields do
    /// not overlap.
    /// </summary>
    internal unsafe static double lcl(CDisplaySettings* b)
    {
        return *(double*)((nint)b + 88);
    }

    internal unsafe static void lcm(CDisplaySettings* b, double name)
    {
        *(double*)((nint)b + 88) = name;
    }

    internal unsafe static double lcn(CDisplaySettings* b)
    {
        return *(double*)((nint)b + 96);
    }

    internal unsafe static void lco(CDisplaySettings* b, double name)
    {
        *(double*)((nint)b + 96) = name;
    }

    internal unsafe static double lcp(CDisplaySettings* b)
    {
        return *(double*)((nint)b + 104);
    }

    internal unsafe static void lcq(CDisplaySettings* b, double name)
    {
        *(double*)((nint)b + 104) = name;
    }

    internal unsafe static double lcr(CDisplaySettings* b)
    {
        return *(double*)((nint)b + 112);
    }

    internal unsafe static void lcs(CDisplaySettings* b, double name)
    {
        *(double*)((nint)b + 112) = name;
    }

    internal unsafe static double lct(CDisplaySettings* b)
    {
        return *(double*)((nint)b + 120);
    }

    internal unsafe static void lcu(CDisplaySettings* b, double name)
    {
        *(double*)((nint)b + 120) = name;
    }

    internal unsafe static double lcv(CDisplaySettings* b)
    {
        return *(double*)((nint)b + 128);
    }

    internal unsafe static void lcw(CDisplaySettings* b, double name)
    {
        *(double*)((nint)b + 128) = name;
    }

    /// <summary>
    /// Two ints at 136 and 140 close the fields used here; their setters store the full 32 bits of
    /// the value given.
    /// </summary>
    internal unsafe static int lcx(CDisplaySettings* b)
    {
        return *(int*)((nint)b + 136);
    }

    internal unsafe static void lcy(CDisplaySettings* b, int switchSysGrp)
    {
        *(int*)((nint)b + 136) = switchSysGrp;
    }

    internal unsafe static int lcz(CDisplaySettings* b)
    {
        return *(int*)((nint)b + 140);
    }

    internal unsafe static void lda(CDisplaySettings* b, int followNFPA)
    {
        *(int*)((nint)b + 140) = followNFPA;
    }
}
