/*
 * Reads, writes and copies fields of several native record layouts at fixed byte offsets, and
 * manages a growable array of 12-byte KeyEventsIndexData elements. Pointers are stored and read as
 * 32-bit ints, so every layout here assumes 4-byte pointers. The copy routines move each field in
 * turn, sending be fields through CStringAssign and copying everything else directly. The array
 * code keeps three words (start, used end and capacity end): lgg allocates through lgl, lgh works
 * out a grown capacity, and lgq or lgy copy element ranges. The frequency helpers test inclusive
 * ranges and map a transmit frequency to a receive frequency by a fixed offset.
 */
using System.Windows;
using System.Windows.Media.Effects;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using be = ATL.be;
using IAtlStringMgr = ATL.IAtlStringMgr;
using ms = std.ms;
using mt = std.mt;
using mu = std.mu;
using mv = std.mv;
using mw = std.mw;
using my = std.my;
using eg = std.eg;
using forward_iterator_tag = std.forward_iterator_tag;
using random_access_iterator_tag = std.random_access_iterator_tag;
using _General_ptr_iterator_tag = std._General_ptr_iterator_tag;
using _Iterator_base0 = std._Iterator_base0;
using KeyEventsIndexData = CVoiceAnnunciation.KeyEventsIndexData;

internal sealed partial class Module1
{
    /// <summary>
    /// Reads the int at +144, the last field that ldd copies. ldc writes the same slot.
    /// </summary>
    internal unsafe static int ldb(CDisplaySettings* b)
    {
        return *(int*)((byte*)b + 144);
    }

    internal unsafe static void ldc(CDisplaySettings* b, int FBOutofrange)
    {
        *(int*)((byte*)b + 144) = FBOutofrange;
    }

    /// <summary>
    /// Field-by-field copy of every setting from +4 through +144; be fields go through CStringAssign and the
    /// rest are plain copies. A field added to the layout must be added here as well. Returns b so
    /// calls can be chained.
    /// </summary>
    internal unsafe static CDisplaySettings* ldd(CDisplaySettings* b, CDisplaySettings* source)
    {
        // Fields are copied in ascending offset order. Any offset that is neither listed nor
        // covered by a wider field, such as 9 to 15 or 41 to 47, is left untouched in b.
        CStringAssign((be*)((byte*)b + 4), (be*)((byte*)source + 4));
        *((byte*)b + 8) = *((byte*)source + 8);
        *(double*)((byte*)b + 16) = *(double*)((byte*)source + 16);
        *((byte*)b + 24) = *((byte*)source + 24);
        *((byte*)b + 25) = *((byte*)source + 25);
        CStringAssign((be*)((byte*)b + 28), (be*)((byte*)source + 28));
        *(int*)((byte*)b + 32) = *(int*)((byte*)source + 32);
        CStringAssign((be*)((byte*)b + 36), (be*)((byte*)source + 36));
        *((byte*)b + 40) = *((byte*)source + 40);
        *(double*)((byte*)b + 48) = *(double*)((byte*)source + 48);
        CStringAssign((be*)((byte*)b + 56), (be*)((byte*)source + 56));
        CStringAssign((be*)((byte*)b + 60), (be*)((byte*)source + 60));
        CStringAssign((be*)((byte*)b + 64), (be*)((byte*)source + 64));
        CStringAssign((be*)((byte*)b + 68), (be*)((byte*)source + 68));
        CStringAssign((be*)((byte*)b + 72), (be*)((byte*)source + 72));
        CStringAssign((be*)((byte*)b + 76), (be*)((byte*)source + 76));
        CStringAssign((be*)((byte*)b + 80), (be*)((byte*)source + 80));
        *(int*)((byte*)b + 84) = *(int*)((byte*)source + 84);
        *(double*)((byte*)b + 88) = *(double*)((byte*)source + 88);
        *(double*)((byte*)b + 96) = *(double*)((byte*)source + 96);
        *(double*)((byte*)b + 104) = *(double*)((byte*)source + 104);
        *(double*)((byte*)b + 112) = *(double*)((byte*)source + 112);
        *(double*)((byte*)b + 120) = *(double*)((byte*)source + 120);
        *(double*)((byte*)b + 128) = *(double*)((byte*)source + 128);
        *(int*)((byte*)b + 136) = *(int*)((byte*)source + 136);
        *(int*)((byte*)b + 140) = *(int*)((byte*)source + 140);
        *(int*)((byte*)b + 144) = *(int*)((byte*)source + 144);
        return b;
    }

    /// <summary>
    /// The eight getter/setter pairs from lde/ldf to lds/ldt each own one byte, from +4 up to +11
    /// in order. lec copies this same byte run.
    /// </summary>
    internal unsafe static byte lde(CAccessoryDevice* b)
    {
        return *((byte*)b + 4);
    }

    internal unsafe static void ldf(CAccessoryDevice* b, byte val)
    {
        *((byte*)b + 4) = val;
    }

    internal unsafe static byte ldg(CAccessoryDevice* b)
    {
        return *((byte*)b + 5);
    }

    internal unsafe static void ldh(CAccessoryDevice* b, byte val)
    {
        *((byte*)b + 5) = val;
    }

    internal unsafe static byte ldi(CAccessoryDevice* b)
    {
        return *((byte*)b + 6);
    }

    internal unsafe static void ldj(CAccessoryDevice* b, byte val)
    {
        *((byte*)b + 6) = val;
    }

    internal unsafe static byte ldk(CAccessoryDevice* b)
    {
        return *((byte*)b + 7);
    }

    internal unsafe static void ldl(CAccessoryDevice* b, byte val)
    {
        *((byte*)b + 7) = val;
    }

    internal unsafe static byte ldm(CAccessoryDevice* b)
    {
        return *((byte*)b + 8);
    }

    internal unsafe static void ldn(CAccessoryDevice* b, byte val)
    {
        *((byte*)b + 8) = val;
    }

    internal unsafe static byte ldo(CAccessoryDevice* b)
    {
        return *((byte*)b + 9);
    }

    internal unsafe static void ldp(CAccessoryDevice* b, byte val)
    {
        *((byte*)b + 9) = val;
    }

    internal unsafe static byte ldq(CAccessoryDevice* b)
    {
        return *((byte*)b + 10);
    }

    internal unsafe static void ldr(CAccessoryDevice* b, byte val)
    {
        *((byte*)b + 10) = val;
    }

    internal unsafe static byte lds(CAccessoryDevice* b)
    {
        return *((byte*)b + 11);
    }

    internal unsafe static void ldt(CAccessoryDevice* b, byte val)
    {
        *((byte*)b + 11) = val;
    }

    /// <summary>
    /// Any nonzero byte at +12 reads as true. The setter ldv stores the bool directly, so a value
    /// written through it round-trips unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ldu(CAccessoryDevice* b)
    {
        return *((byte*)b + 12) != 0;
    }

    internal unsafe static void ldv(CAccessoryDevice* b, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(bool*)((byte*)b + 12) = value;
    }

    /// <summary>
    /// The int at +16 is reinterpreted as uint, so values above int.MaxValue survive ldx followed
    /// by ldw through the casts.
    /// </summary>
    internal unsafe static uint ldw(CAccessoryDevice* b)
    {
        return (uint)*(int*)((byte*)b + 16);
    }

    internal unsafe static void ldx(CAccessoryDevice* b, uint value)
    {
        *(int*)((byte*)b + 16) = (int)value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ldy(CAccessoryDevice* b)
    {
        return *((byte*)b + 20) != 0;
    }

    internal unsafe static void ldz(CAccessoryDevice* b, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(bool*)((byte*)b + 20) = value;
    }

    /// <summary>
    /// Copies bytes +4 to +12, the word at +16, the flag at +20 and the be field at +24 through
    /// CStringAssign. Returns b.
    /// </summary>
    internal unsafe static CAccessoryDevice* lec(CAccessoryDevice* b, CAccessoryDevice* source)
    {
        *((byte*)b + 4) = *((byte*)source + 4);
        *((byte*)b + 5) = *((byte*)source + 5);
        *((byte*)b + 6) = *((byte*)source + 6);
        *((byte*)b + 7) = *((byte*)source + 7);
        *((byte*)b + 8) = *((byte*)source + 8);
        *((byte*)b + 9) = *((byte*)source + 9);
        *((byte*)b + 10) = *((byte*)source + 10);
        *((byte*)b + 11) = *((byte*)source + 11);
        *((byte*)b + 12) = *((byte*)source + 12);
        *(int*)((byte*)b + 16) = *(int*)((byte*)source + 16);
        *((byte*)b + 20) = *((byte*)source + 20);
        // The be field at +24 is the only one not copied bytewise, and there is no accessor pair
        // for it in this group.
        CStringAssign((be*)((byte*)b + 24), (be*)((byte*)source + 24));
        return b;
    }

    /// <summary>
    /// Four getter/setter pairs cover bytes +4 to +7, exactly the bytes that lem copies.
    /// </summary>
    internal unsafe static byte lee(CMandown* b)
    {
        return *((byte*)b + 4);
    }

    internal unsafe static void lef(CMandown* b, byte val)
    {
        *((byte*)b + 4) = val;
    }

    internal unsafe static byte leg(CMandown* b)
    {
        return *((byte*)b + 5);
    }

    internal unsafe static void leh(CMandown* b, byte val)
    {
        *((byte*)b + 5) = val;
    }

    internal unsafe static byte lei(CMandown* b)
    {
        return *((byte*)b + 6);
    }

    internal unsafe static void lej(CMandown* b, byte val)
    {
        *((byte*)b + 6) = val;
    }

    internal unsafe static byte lek(CMandown* b)
    {
        return *((byte*)b + 7);
    }

    internal unsafe static void lel(CMandown* b, byte val)
    {
        *((byte*)b + 7) = val;
    }

    internal unsafe static CMandown* lem(CMandown* b, CMandown* source)
    {
        *((byte*)b + 4) = *((byte*)source + 4);
        *((byte*)b + 5) = *((byte*)source + 5);
        *((byte*)b + 6) = *((byte*)source + 6);
        *((byte*)b + 7) = *((byte*)source + 7);
        return b;
    }

    internal unsafe static void leo(KeyEventsIndexData* b, CArchive* ar)
    {
        // Bit 0 of the archive flag word at +24 picks the direction: clear calls kjv and set calls
        // ReadString, each handling the +4 and then the +8 field in that fixed order, so both directions
        // see the fields in the same sequence.
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            // Each call returns the archive it was given, so the second call is chained onto the
            // result of the first.
            kjv(kjv(ar, (be*)((byte*)b + 4)), (be*)((byte*)b + 8));
        }
        else
        {
            ReadString(ReadString(ar, (be*)((byte*)b + 4)), (be*)((byte*)b + 8));
        }
    }

    /// <summary>
    /// Flags live at +16, +17 and +18, plain bytes at +19 to +21 and a uint at +24. lfi copies this
    /// same block after the array at +4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool lep(CVoiceAnnunciation* b)
    {
        return *((byte*)b + 16) != 0;
    }

    internal unsafe static void leq(CVoiceAnnunciation* b, [MarshalAs(UnmanagedType.U1)] bool val)
    {
        *(bool*)((byte*)b + 16) = val;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ler(CVoiceAnnunciation* b)
    {
        return *((byte*)b + 17) != 0;
    }

    internal unsafe static void les(CVoiceAnnunciation* b, [MarshalAs(UnmanagedType.U1)] bool val)
    {
        *(bool*)((byte*)b + 17) = val;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool leu(CVoiceAnnunciation* b)
    {
        return *((byte*)b + 18) != 0;
    }

    internal unsafe static void lev(CVoiceAnnunciation* b, [MarshalAs(UnmanagedType.U1)] bool val)
    {
        *(bool*)((byte*)b + 18) = val;
    }

    internal unsafe static byte lew(CVoiceAnnunciation* b)
    {
        return *((byte*)b + 19);
    }

    internal unsafe static void lex(CVoiceAnnunciation* b, byte val)
    {
        *((byte*)b + 19) = val;
    }

    internal unsafe static byte ley(CVoiceAnnunciation* b)
    {
        return *((byte*)b + 20);
    }

    internal unsafe static void lez(CVoiceAnnunciation* b, byte val)
    {
        *((byte*)b + 20) = val;
    }

    internal unsafe static byte lfa(CVoiceAnnunciation* b)
    {
        return *((byte*)b + 21);
    }

    internal unsafe static void lfb(CVoiceAnnunciation* b, byte val)
    {
        *((byte*)b + 21) = val;
    }

    internal unsafe static uint lfc(CVoiceAnnunciation* b)
    {
        return (uint)*(int*)((byte*)b + 24);
    }

    internal unsafe static void lfd(CVoiceAnnunciation* b, uint val)
    {
        *(int*)((byte*)b + 24) = (int)val;
    }

    internal unsafe static CVoiceAnnunciation* lfi(CVoiceAnnunciation* b, CVoiceAnnunciation* source)
    {
        // The array at +4 goes through lfj, which skips the copy when both pointers are the same.
        // The scalar fields and the two be fields at +28 and +32 follow.
        lfj((ms*)((byte*)b + 4), (ms*)((byte*)source + 4));
        *((byte*)b + 16) = *((byte*)source + 16);
        *((byte*)b + 17) = *((byte*)source + 17);
        *((byte*)b + 18) = *((byte*)source + 18);
        *((byte*)b + 19) = *((byte*)source + 19);
        *((byte*)b + 20) = *((byte*)source + 20);
        *((byte*)b + 21) = *((byte*)source + 21);
        *(int*)((byte*)b + 24) = *(int*)((byte*)source + 24);
        CStringAssign((be*)((byte*)b + 28), (be*)((byte*)source + 28));
        CStringAssign((be*)((byte*)b + 32), (be*)((byte*)source + 32));
        return b;
    }

    /// <summary>
    /// Only the used part of _Right is copied. Its word at +0 is passed as the range start and its
    /// word at +4 as the range end, and lgd receives b as the destination.
    /// </summary>
    internal unsafe static ms* lfj(ms* b, ms* _Right)
    {
        if (b != _Right)
        {
            lgd(b, (KeyEventsIndexData*)*(int*)_Right, (KeyEventsIndexData*)*(int*)((byte*)_Right + 4), default(forward_iterator_tag));
        }
        return b;
    }

    /// <summary>
    /// lfk and sab both return the address of the slot at +4. lfl and sac return the slot at +0,
    /// and lfq and saf return the slot at +8. Callers can update these slots in place through the
    /// returned pointer.
    /// </summary>
    internal unsafe static KeyEventsIndexData** lfk(mt* b)
    {
        return (KeyEventsIndexData**)((byte*)b + 4);
    }

    internal unsafe static KeyEventsIndexData** lfl(mt* b)
    {
        return (KeyEventsIndexData**)b;
    }

    /// <summary>
    /// lfm, sad, lfr, sag, lfp, sae, lfw and sah only reinterpret their argument's address as
    /// another pointer type; no data is read.
    /// </summary>
    internal unsafe static mu* lfm(mt* b)
    {
        return (mu*)b;
    }

    /// <summary>
    /// lfn, lfs, both lfz overloads, lgb, lgm and lrh have empty bodies, so calling them has no
    /// effect.
    /// </summary>
    internal unsafe static void lfn(mt* b, mu* _Al)
    {
    }

    internal unsafe static mu* lfp(mv* b)
    {
        return (mu*)b;
    }

    internal unsafe static KeyEventsIndexData** lfq(mt* b)
    {
        return (KeyEventsIndexData**)((byte*)b + 8);
    }

    internal unsafe static KeyEventsIndexData** sab(mt* b)
    {
        return (KeyEventsIndexData**)((byte*)b + 4);
    }

    internal unsafe static KeyEventsIndexData** sac(mt* b)
    {
        return (KeyEventsIndexData**)b;
    }

    internal unsafe static mw* lfr(mt* b)
    {
        return (mw*)b;
    }

    internal unsafe static mu* sad(mt* b)
    {
        return (mu*)b;
    }

    internal unsafe static void lfs(mt* b)
    {
    }

    /// <summary>
    /// Capacity in elements is (capacity end at +8 minus start at +0) / 12. For example, a 120-byte
    /// span gives 10.
    /// </summary>
    internal unsafe static uint lfu(ms* b)
    {
        return (uint)((*(int*)((byte*)b + 8) - *(int*)b) / 12);
    }

    internal unsafe static mw* lfw(mv* b)
    {
        return (mw*)b;
    }

    internal unsafe static mu* sae(mv* b)
    {
        return (mu*)b;
    }

    internal unsafe static KeyEventsIndexData** saf(mt* b)
    {
        return (KeyEventsIndexData**)((byte*)b + 8);
    }

    internal unsafe static mw* sag(mt* b)
    {
        return (mw*)b;
    }

    internal unsafe static mw* sah(mv* b)
    {
        return (mw*)b;
    }

    /// <summary>
    /// lfx, lgc, lgr, lhb and lhj all return their pointer argument unchanged.
    /// </summary>
    internal unsafe static ms* lfx(ms* _Val)
    {
        return _Val;
    }

    internal unsafe static void lfy(ms* b, KeyEventsIndexData* _First, KeyEventsIndexData* _Last)
    {
        lgd(b, _First, _Last, default(forward_iterator_tag));
    }

    internal unsafe static void lfz(mu* _Left, mu* _Right)
    {
    }

    internal unsafe static void lgb(KeyEventsIndexData** _First, KeyEventsIndexData** _Last)
    {
    }

    internal unsafe static KeyEventsIndexData* lgc(KeyEventsIndexData* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static void lfz(mu* left, mu* right, eg tag)
    {
    }

    /// <summary>
    /// The three words are zeroed first, so on the false path for a zero capacity b is left as an
    /// empty array with no storage.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool lgg(ms* b, uint _Newcapacity)
    {
        *(int*)b = 0;
        *(int*)((byte*)b + 4) = 0;
        *(int*)((byte*)b + 8) = 0;
        if (_Newcapacity == 0)
        {
            return false;
        }
        // 357913941 is the largest count whose 12-byte size still fits in 32 bits, since 357913941
        // × 12 = 4,294,967,292. Larger requests go to lgf before lgl is called.
        if (_Newcapacity > 357913941)
        {
            lgf();
        }
        // The start and used-end words both point at the new storage, so size is zero. The
        // capacity end is storage + n × 12; for n = 5 that is 60 bytes past the start.
        KeyEventsIndexData* storage = lgl((mu*)b, _Newcapacity);
        *(int*)b = (int)storage;
        *(int*)((byte*)b + 4) = (int)storage;
        *(int*)((byte*)b + 8) = (int)_Newcapacity * 12 + (int)storage;
        return true;
    }

    /// <summary>
    /// The growth policy adds half of the current capacity. With capacity 10, half is 5 and grown
    /// is 15. A request for 12 returns 15, and a request for 20 returns 20 because grown is too
    /// small.
    /// </summary>
    internal unsafe static uint lgh(ms* b, uint _Newsize)
    {
        uint capacity = (uint)((*(int*)((byte*)b + 8) - *(int*)b) / 12);
        uint half = capacity >> 1;
        // This check asks whether capacity + half would pass the maximum count without performing
        // that addition. When it would, the requested size is returned as is.
        if (capacity > 357913941u - half)
        {
            return _Newsize;
        }
        uint grown = half + capacity;
        uint result;
        if (grown >= _Newsize)
        {
            result = grown;
        }
        else
        {
            result = _Newsize;
        }
        return result;
    }

    /// <summary>
    /// lgi and lgk both report the same maximum element count that lgg, lgh and lgl enforce.
    /// </summary>
    internal unsafe static uint lgi(ms* b)
    {
        return 357913941u;
    }

    /// <summary>
    /// Size in elements is (used end at +4 minus start at +0) / 12, whereas lfu measures to the
    /// capacity end at +8.
    /// </summary>
    internal unsafe static uint lgj(ms* b)
    {
        return (uint)((*(int*)((byte*)b + 4) - *(int*)b) / 12);
    }

    internal unsafe static uint lgk(mu* allocator)
    {
        return 357913941u;
    }

    internal unsafe static KeyEventsIndexData* lgl(mu* b, uint _Count)
    {
        // For counts above the maximum, _Count * 12 can wrap around in uint. The next test
        // replaces the result with uint.MaxValue rather than using the wrapped value.
        uint size = _Count * 12;
        if (357913941 < _Count)
        {
            size = uint.MaxValue;
        }
        void* memory;
        // The allocation routine depends on the byte size. For example, 400 elements is 4800 bytes
        // and goes to kms, 10 elements is 120 bytes and goes to @new, and 0 elements returns null
        // without allocating.
        if (size >= 4096)
        {
            memory = kms(size);
        }
        else if (size != 0)
        {
            memory = @new(size);
        }
        else
        {
            memory = null;
        }
        return (KeyEventsIndexData*)memory;
    }

    internal unsafe static void lgm(KeyEventsIndexData** first, KeyEventsIndexData** last, eg tag)
    {
    }

    /// <summary>
    /// lgn, lgt, lgv and lha all divide a byte distance by the 12-byte element size; a 36-byte gap
    /// gives 3. lgv and lha first read the addresses stored in the two slots.
    /// </summary>
    internal unsafe static int lgn(KeyEventsIndexData* _First, KeyEventsIndexData* _Last)
    {
        return (int)(((byte*)_Last - (byte*)_First) / 12);
    }

    /// <summary>
    /// b itself is passed to lgu as the allocator argument.
    /// </summary>
    internal unsafe static KeyEventsIndexData* lgo(ms* b, KeyEventsIndexData* _First, KeyEventsIndexData* _Last, KeyEventsIndexData* _Dest)
    {
        return lgu(_First, _Last, _Dest, (mu*)b);
    }

    /// <summary>
    /// _Off is scaled by 12, so an offset of 2 lands 24 bytes further on, and a negative offset
    /// moves backward.
    /// </summary>
    internal unsafe static KeyEventsIndexData* lgp(KeyEventsIndexData* _First, int _Off)
    {
        return (KeyEventsIndexData*)((byte*)_First + _Off * 12);
    }

    internal unsafe static KeyEventsIndexData* lgq(KeyEventsIndexData* _First, KeyEventsIndexData* _Last, KeyEventsIndexData* _Dest)
    {
        KeyEventsIndexData* target = _Dest;
        KeyEventsIndexData* current = _First;
        if (_First != _Last)
        {
            // The byte distance from _Dest to _First is fixed, so target + offset always addresses
            // the current source element. Both be fields are therefore read from the same element.
            int offset = (int)((byte*)_First - (byte*)_Dest);
            do
            {
                CStringAssign((be*)((byte*)target + 4), (be*)((byte*)target + offset + 4));
                CStringAssign((be*)((byte*)target + 8), (be*)((byte*)current + 8));
                target = (KeyEventsIndexData*)((byte*)target + 12);
                current = (KeyEventsIndexData*)((byte*)current + 12);
            }
            while (current != _Last);
        }
        // Returns one past the last element written, or _Dest unchanged when the range is empty.
        return target;
    }

    internal unsafe static KeyEventsIndexData* lgr(KeyEventsIndexData* _Ptr)
    {
        return _Ptr;
    }

    internal unsafe static int lgt(KeyEventsIndexData* _First, KeyEventsIndexData* _Last, random_access_iterator_tag __unnamed002)
    {
        return (int)(((byte*)_Last - (byte*)_First) / 12);
    }

    internal unsafe static int lgv(KeyEventsIndexData** _First, KeyEventsIndexData** _Last)
    {
        return (*(int*)_Last - *(int*)_First) / 12;
    }

    /// <summary>
    /// lgw and lhe move the pointer stored in the slot by _Off elements, writing it back as a
    /// 32-bit int.
    /// </summary>
    internal unsafe static void lgw(KeyEventsIndexData** _Where, int _Off)
    {
        *(int*)_Where = *(int*)_Where + _Off * 12;
    }

    internal unsafe static KeyEventsIndexData* lgy(KeyEventsIndexData* _First, KeyEventsIndexData* _Last, KeyEventsIndexData* _Dest, _General_ptr_iterator_tag __unnamed003)
    {
        if (_First != _Last)
        {
            // The cursor sits on the +8 field of the current source element, so cursor − 4 is its
            // +4 field. The loop stops once cursor − 8 reaches _Last.
            byte* cursor = (byte*)_First + 8;
            do
            {
                CStringAssign((be*)((byte*)_Dest + 4), (be*)(cursor - 4));
                CStringAssign((be*)((byte*)_Dest + 8), (be*)cursor);
                _Dest = (KeyEventsIndexData*)((byte*)_Dest + 12);
                cursor += 12;
            }
            while (cursor - 8 != (byte*)_Last);
        }
        return _Dest;
    }

    internal unsafe static KeyEventsIndexData* lgz(KeyEventsIndexData* b, KeyEventsIndexData* source)
    {
        CStringAssign((be*)((byte*)b + 4), (be*)((byte*)source + 4));
        CStringAssign((be*)((byte*)b + 8), (be*)((byte*)source + 8));
        return b;
    }

    internal unsafe static int lha(KeyEventsIndexData** _First, KeyEventsIndexData** _Last, random_access_iterator_tag __unnamed002)
    {
        return (*(int*)_Last - *(int*)_First) / 12;
    }

    internal unsafe static KeyEventsIndexData* lhb(KeyEventsIndexData* _Src, int __unnamed001)
    {
        return _Src;
    }

    internal unsafe static void lhd(KeyEventsIndexData** _It, KeyEventsIndexData* _UIt)
    {
        *(int*)_It = (int)_UIt;
    }

    internal unsafe static void lhe(KeyEventsIndexData** _Where, int _Off, random_access_iterator_tag __unnamed002)
    {
        *(int*)_Where = *(int*)_Where + _Off * 12;
    }

    /// <summary>
    /// Copies the word at +4 into +0 and returns it, so both words then hold the same position.
    /// </summary>
    internal unsafe static KeyEventsIndexData* lhf(my* b)
    {
        int position = *(int*)((byte*)b + 4);
        *(int*)b = position;
        return (KeyEventsIndexData*)position;
    }

    /// <summary>
    /// Both position words start at _Dest, and the allocator pointer is kept at +8. Returns b.
    /// </summary>
    internal unsafe static my* lhh(my* b, KeyEventsIndexData* _Dest, mu* _Al_)
    {
        *(int*)b = (int)_Dest;
        *(int*)((byte*)b + 4) = (int)_Dest;
        *(int*)((byte*)b + 8) = (int)_Al_;
        return b;
    }

    internal unsafe static KeyEventsIndexData* lhj(KeyEventsIndexData* _Arg)
    {
        return _Arg;
    }

    internal unsafe static IAtlStringMgr* lio()
    {
        return AfxGetStringManager();
    }

    /// <summary>
    /// ljp reads +4, ljr reads +12 and ljq reads +16. The word at +8 has no getter here but is used
    /// by the range tests and by lrk and lrl.
    /// </summary>
    internal unsafe static uint ljp(CRadioFreqRange* b)
    {
        return (uint)*(int*)((byte*)b + 4);
    }

    internal unsafe static uint ljq(CRadioFreqRange* b)
    {
        return (uint)*(int*)((byte*)b + 16);
    }

    internal unsafe static uint ljr(CRadioFreqRange* b)
    {
        return (uint)*(int*)((byte*)b + 12);
    }

    internal unsafe static int ljy(CRadioBandsplitDefinition* b)
    {
        return *(int*)((byte*)b + 20);
    }

    /// <summary>
    /// Looks up an element of the list at +8, the same list lol appends to. The element pointer is
    /// read from +8 of the found node, and the method returns null when no node is found.
    /// </summary>
    internal unsafe static CRadioFreqRange* ljz(CRadioBandsplitDefinition* b, int idx)
    {
        __POSITION* node = ObListFindIndex((CObList*)((byte*)b + 8), idx);
        if (node != null)
        {
            return (CRadioFreqRange*)*(int*)((byte*)node + 8);
        }
        return null;
    }

    internal unsafe static int lkb(CRadioBandsplitDefinition* b)
    {
        return *(int*)((byte*)b + 4);
    }

    /// <summary>
    /// A null position is passed to AfxThrowInvalidArgException before the slot at +8 of the node
    /// is addressed.
    /// </summary>
    internal unsafe static CObject** lkc(CObList* b, __POSITION* position)
    {
        if (position == null)
        {
            AfxThrowInvalidArgException();
        }
        return (CObject**)((byte*)position + 8);
    }

    /// <summary>
    /// The receive frequency equals the transmit frequency unchanged, and the method reports
    /// success with 1.
    /// </summary>
    internal unsafe static int lmy(CRadioFreqRange* b, double InputTxfreq, double* OuputRxfreq)
    {
        *OuputRxfreq = InputTxfreq;
        return 1;
    }

    internal unsafe static void lol(CRadioBandsplitDefinition* b, CRadioFreqRange* split)
    {
        ObListAddTail((CObList*)((byte*)b + 8), (CObject*)split);
    }

    /// <summary>
    /// The current count at +8 is used as the insert index, so the new element goes at the end. For
    /// example, with 3 elements it is stored at index 3 and 3 is returned.
    /// </summary>
    internal unsafe static int ObArrayAdd(CObArray* b, CObject* newElement)
    {
        int count = *(int*)((byte*)b + 8);
        ObArraySetAtGrow(b, count, newElement);
        return count;
    }

    internal unsafe static void lps(CObArray* b)
    {
        qsn(b, 0, -1);
    }

    internal unsafe static void lrh(_Iterator_base0* b, void* owner)
    {
    }

    /// <summary>
    /// Two ranges are equal only when all four words at +4, +8, +12 and +16 match. lrl copies the
    /// same four words.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool lrk(CRadioFreqRange* b, CRadioFreqRange* fr)
    {
        return ((*(int*)((byte*)b + 8) == *(int*)((byte*)fr + 8) && *(int*)((byte*)b + 4) == *(int*)((byte*)fr + 4) && *(int*)((byte*)b + 16) == *(int*)((byte*)fr + 16) && *(int*)((byte*)b + 12) == *(int*)((byte*)fr + 12)) ? 1 : 0) != 0;
    }

    internal unsafe static CRadioFreqRange* lrl(CRadioFreqRange* b, CRadioFreqRange* fr)
    {
        *(int*)((byte*)b + 8) = *(int*)((byte*)fr + 8);
        *(int*)((byte*)b + 4) = *(int*)((byte*)fr + 4);
        *(int*)((byte*)b + 16) = *(int*)((byte*)fr + 16);
        *(int*)((byte*)b + 12) = *(int*)((byte*)fr + 12);
        return b;
    }

    /// <summary>
    /// Inclusive test against the bounds at +4 (low) and +8 (high). The double overload compares
    /// against those bounds divided by HzPerMHz.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool lrm(CRadioFreqRange* b, uint freq)
    {
        return ((freq <= (uint)*(int*)((byte*)b + 8) && freq >= (uint)*(int*)((byte*)b + 4)) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool lrm(CRadioFreqRange* b, double freq)
    {
        return ((freq <= (uint)*(int*)((byte*)b + 8) / HzPerMHz && freq >= (uint)*(int*)((byte*)b + 4) / HzPerMHz) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Inclusive test against the second pair of bounds, +12 (low) and +16 (high), which the double
    /// overload likewise divides by HzPerMHz.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool lrn(CRadioFreqRange* b, uint freq)
    {
        return ((freq <= (uint)*(int*)((byte*)b + 16) && freq >= (uint)*(int*)((byte*)b + 12)) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool lrn(CRadioFreqRange* b, double freq)
    {
        return ((freq <= (uint)*(int*)((byte*)b + 16) / HzPerMHz && freq >= (uint)*(int*)((byte*)b + 12) / HzPerMHz) ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsFreqIn700Bandsplit(double freq, [MarshalAs(UnmanagedType.U1)] bool tx)
    {
        // The frequency is scaled by HzPerMHz and truncated to uint. Only inputs below 999.0 reach
        // the uint overload; anything from 999.0 up returns false.
        uint scaled = (uint)(HzPerMHz * freq);
        if (freq < 999.0)
        {
            return IsFreqIn700Bandsplit(scaled, tx);
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsFreqIn800Bandsplit(double freq, ushort radioId, [MarshalAs(UnmanagedType.U1)] bool tx)
    {
        uint scaled = (uint)(HzPerMHz * freq);
        if (freq < 999.0)
        {
            return IsFreqIn800Bandsplit(scaled, radioId, tx);
        }
        return false;
    }

    /// <summary>
    /// Receive is transmit minus 30.0, so 800.0 maps to 770.0, and the method always returns 1.
    /// </summary>
    internal unsafe static int lrv(CFrequencyRange_ECLIPSE_SUB_BAND_ECLIPSE_700_HI_TYPE* b, double dInputTxfreq, double* dOuputRxfreq)
    {
        *dOuputRxfreq = dInputTxfreq - 30.0;
        return 1;
    }

    /// <summary>
    /// Receive is transmit plus 45.0, so 806.0 maps to 851.0.
    /// </summary>
    internal unsafe static int lrx(CFrequencyRange_ECLIPSE_SUB_BAND_ECLIPSE_800_HI_TYPE* b, double dInputTxfreq, double* dOuputRxfreq)
    {
        *dOuputRxfreq = dInputTxfreq + 45.0;
        return 1;
    }

    internal unsafe static int lrz(CFrequencyRange_ECLIPSE_SUB_BAND_ECLIPSE_900_TYPE* b, double dInputTxfreq, double* dOuputRxfreq)
    {
        // Receive is tried as transmit plus 39.0. If that passes the upper bound at +8 scaled by
        // HzPerMHz, receive falls back to the transmit value. For example, with a scaled bound of
        // 940, 896.0 gives 935.0 and 905.0 gives 905.0.
        double shifted = dInputTxfreq + 39.0;
        *dOuputRxfreq = shifted;
        if (shifted > (uint)*(int*)((byte*)b + 8) / HzPerMHz)
        {
            *dOuputRxfreq = dInputTxfreq;
        }
        return 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool lsb(CFrequencyRange_Daytona_SUB_BAND_ECLIPSE_UHF* b, double txfreq)
    {
        // Inclusive range from 378.0 to 470.0. Note that 470.0 also passes lsc.
        if (txfreq >= 378.0 && txfreq <= 470.0)
        {
            return true;
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool lsc(CFrequencyRange_Daytona_SUB_BAND_ECLIPSE_UHF* b, double txfreq)
    {
        if (txfreq >= 470.0 && txfreq <= 512.0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Values from 470.0 up to but not including 473.0 are returned unchanged; every other value is
    /// lowered by 3.0. For example, 471.0 gives 471.0, 480.0 gives 477.0 and 400.0 gives 397.0.
    /// </summary>
    internal unsafe static double lsd(CFrequencyRange_Daytona_SUB_BAND_ECLIPSE_UHF* b, double txfreq)
    {
        if (txfreq >= 470.0 && txfreq < 473.0)
        {
            return txfreq;
        }
        return txfreq - 3.0;
    }
}
