/*
 * Reads and writes single fields of native system records by adding fixed byte offsets to a raw
 * pointer and reinterpreting the bytes there as byte, bool, ushort, short, int, uint, float,
 * double or enum. The fields below offset 152 are reached through CSystem pointers. From 152
 * upward, CTrunkSystem, CConvSystem and CP25ConvSystem each give the same offsets to different
 * fields, and CExtAddSystem and CP25TrkSystem add fields from 272. The record type of the pointer
 * therefore decides what a given offset means, and no method here checks the type or checks b for
 * null. Beyond these accessors, hmq copies a conventional record field by field, and
 * DeleteGmcSystem tears a record down before optionally releasing it.
 */
using RPM2_ViewModel;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Chooses between two byte tables: any nonzero mob reads at 48 + 2 * which, and zero reads at
    /// 58 + 2 * which. The enum value is used directly as an index with a two-byte stride and is
    /// not range-checked. For example, a which with value 3 reads offset 54 when mob is 1 and
    /// offset 64 when mob is 0.
    /// </summary>
    internal static unsafe byte hcc(CSystem* b, XG100Bandsplits which, int mob)
    {
        byte g;
        if (mob != 0)
        {
            g = *((byte*)b + (int)which * 2 + 48L);
        }
        else
        {
            g = *((byte*)b + (int)which * 2 + 58L);
        }
        return g;
    }

    /// <summary>
    /// Writes val to the same slot that hcc reads for the same which and mob. A value stored with
    /// mob = 0 is therefore only seen by hcc with mob = 0, and any nonzero mob, not only 1, selects
    /// the 48-based table.
    /// </summary>
    internal static unsafe void hcd(CSystem* b, XG100Bandsplits which, byte val, int mob)
    {
        if (mob != 0)
        {
            *((byte*)b + (int)which * 2 + 48L) = val;
        }
        else
        {
            *((byte*)b + (int)which * 2 + 58L) = val;
        }
    }

    /// <summary>
    /// The eight bytes at 96 are read as a double with no conversion or validation, and hcp writes
    /// them back the same way.
    /// </summary>
    internal static unsafe double hco(CSystem* b)
    {
        return *(double*)((byte*)b + 96L);
    }

    internal static unsafe void hcp(CSystem* b, double val)
    {
        *(double*)((byte*)b + 96L) = val;
    }

    /// <summary>
    /// This is a byte test, so any nonzero value counts as true; a stored 2, for example, reads as
    /// true. Because hct stores a C# bool, the byte holds 0 or 1 after it has been written through
    /// hct.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool hcs(CSystem* b)
    {
        return *((byte*)b + 108L) != 0;
    }

    internal static unsafe void hct(CSystem* b, [MarshalAs(UnmanagedType.U1)] bool val)
    {
        *(bool*)((byte*)b + 108L) = val;
    }

    /// <summary>
    /// The 32 bits at 112 are stored as int and handed out as uint. In the default unchecked
    /// context the casts keep the bit pattern, so a stored -1 reads as 4294967295, and hcv writes
    /// 4294967295 back as -1. The other uint accessors below use the same pair of casts.
    /// </summary>
    internal static unsafe uint hcu(CSystem* b)
    {
        return (uint)(*(int*)((byte*)b + 112L));
    }

    internal static unsafe void hcv(CSystem* b, uint val)
    {
        *(int*)((byte*)b + 112L) = (int)val;
    }

    /// <summary>
    /// This second uint sits directly after the one at 112, so the two pairs hcu/hcv and hcw/hcx
    /// fill offsets 112 through 119.
    /// </summary>
    internal static unsafe uint hcw(CSystem* b)
    {
        return (uint)(*(int*)((byte*)b + 116L));
    }

    internal static unsafe void hcx(CSystem* b, uint val)
    {
        *(int*)((byte*)b + 116L) = (int)val;
    }

    /// <summary>
    /// Each field of the group at 128–148 lies 32 bytes past its counterpart in the group at
    /// 96–116: double 128 and 96, bool 140 and 108, uint 144 and 112, uint 148 and 116.
    /// </summary>
    internal static unsafe double hda(CSystem* b)
    {
        return *(double*)((byte*)b + 128L);
    }

    internal static unsafe void hdb(CSystem* b, double val)
    {
        *(double*)((byte*)b + 128L) = val;
    }

    /// <summary>
    /// This follows the same nonzero-is-true rule as hcs, applied to the byte at 140.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool hde(CSystem* b)
    {
        return *((byte*)b + 140L) != 0;
    }

    internal static unsafe void hdf(CSystem* b, [MarshalAs(UnmanagedType.U1)] bool val)
    {
        *(bool*)((byte*)b + 140L) = val;
    }

    /// <summary>
    /// This uses the same bit-preserving uint and int casts as hcu, on the int at 144; hdi/hdj do
    /// the same for 148.
    /// </summary>
    internal static unsafe uint hdg(CSystem* b)
    {
        return (uint)(*(int*)((byte*)b + 144L));
    }

    internal static unsafe void hdh(CSystem* b, uint val)
    {
        *(int*)((byte*)b + 144L) = (int)val;
    }

    internal static unsafe uint hdi(CSystem* b)
    {
        return (uint)(*(int*)((byte*)b + 148L));
    }

    internal static unsafe void hdj(CSystem* b, uint val)
    {
        *(int*)((byte*)b + 148L) = (int)val;
    }

    /// <summary>
    /// Offsets from here on are taken from a CTrunkSystem pointer. CConvSystem and CP25ConvSystem
    /// put different fields at 152 and above, so passing the wrong record type reads unrelated
    /// bytes without any error.
    /// </summary>
    internal static unsafe byte hdl(CTrunkSystem* b)
    {
        return *((byte*)b + 153L);
    }

    internal static unsafe void hdm(CTrunkSystem* b, byte emerAudio)
    {
        *((byte*)b + 153L) = emerAudio;
    }

    /// <summary>
    /// Offsets 152–155 are four single-byte fields, reached in order 152 through 155 by hdn, hdl,
    /// hdp and hdr.
    /// </summary>
    internal static unsafe byte hdn(CTrunkSystem* b)
    {
        return *((byte*)b + 152L);
    }

    internal static unsafe void hdo(CTrunkSystem* b, byte val)
    {
        *((byte*)b + 152L) = val;
    }

    internal static unsafe byte hdp(CTrunkSystem* b)
    {
        return *((byte*)b + 154L);
    }

    internal static unsafe void hdq(CTrunkSystem* b, byte emerDis)
    {
        *((byte*)b + 154L) = emerDis;
    }

    internal static unsafe byte hdr(CTrunkSystem* b)
    {
        return *((byte*)b + 155L);
    }

    internal static unsafe void hds(CTrunkSystem* b, byte power)
    {
        *((byte*)b + 155L) = power;
    }

    /// <summary>
    /// Three ushort fields sit back to back at 156, 158 and 160, directly after the four byte
    /// fields.
    /// </summary>
    internal static unsafe ushort hdt(CTrunkSystem* b)
    {
        return *(ushort*)((byte*)b + 156L);
    }

    internal static unsafe void hdu(CTrunkSystem* b, ushort fsChan)
    {
        *(ushort*)((byte*)b + 156L) = fsChan;
    }

    internal static unsafe ushort hdv(CTrunkSystem* b)
    {
        return *(ushort*)((byte*)b + 158L);
    }

    internal static unsafe void hdw(CTrunkSystem* b, ushort unit)
    {
        *(ushort*)((byte*)b + 158L) = unit;
    }

    internal static unsafe ushort hdx(CTrunkSystem* b)
    {
        return *(ushort*)((byte*)b + 160L);
    }

    internal static unsafe void hdy(CTrunkSystem* b, ushort site)
    {
        *(ushort*)((byte*)b + 160L) = site;
    }

    /// <summary>
    /// Returns the int at 196, which heq also reads as the position to write into the string array
    /// at 188. None of these methods writes offset 196.
    /// </summary>
    internal static unsafe int hen(CTrunkSystem* b)
    {
        return *(int*)((byte*)b + 196L);
    }

    /// <summary>
    /// The CStringArray lives inside the record at offset 188: its address is b + 188, not a
    /// pointer loaded from there. That address, index and a count of 1 are passed to qrz.
    /// </summary>
    internal static unsafe void hep(CTrunkSystem* b, int index)
    {
        qrz((CStringArray*)((byte*)b + 188L), index, 1);
    }

    /// <summary>
    /// Stores sys into the embedded array at 188 through CStringArraySetAtGrow, at the position
    /// held in the int at 196. That int is read on every call, so changing it between calls changes
    /// which slot receives the string.
    /// </summary>
    internal static unsafe void heq(CTrunkSystem* b, ATL.be* sys)
    {
        CStringArraySetAtGrow((CStringArray*)((byte*)b + 188L), *(int*)((byte*)b + 196L), sys);
    }

    /// <summary>
    /// Two adjacent single-byte fields follow, at 212 (her/hes) and 213 (het/heu).
    /// </summary>
    internal static unsafe byte her(CTrunkSystem* b)
    {
        return *((byte*)b + 212L);
    }

    internal static unsafe void hes(CTrunkSystem* b, byte scanAll)
    {
        *((byte*)b + 212L) = scanAll;
    }

    internal static unsafe byte het(CTrunkSystem* b)
    {
        return *((byte*)b + 213L);
    }

    internal static unsafe void heu(CTrunkSystem* b, byte proSound)
    {
        *((byte*)b + 213L) = proSound;
    }

    /// <summary>
    /// A byte at 224 is followed by a ushort at 226 (hfe/hff).
    /// </summary>
    internal static unsafe byte hfc(CTrunkSystem* b)
    {
        return *((byte*)b + 224L);
    }

    internal static unsafe void hfd(CTrunkSystem* b, byte tx)
    {
        *((byte*)b + 224L) = tx;
    }

    internal static unsafe ushort hfe(CTrunkSystem* b)
    {
        return *(ushort*)((byte*)b + 226L);
    }

    internal static unsafe void hff(CTrunkSystem* b, ushort wSsk)
    {
        *(ushort*)((byte*)b + 226L) = wSsk;
    }

    /// <summary>
    /// hfi/hfj hold 32 bits at 232, and hfk/hfl hold a separate 16-bit field at 236. The 16-bit
    /// field is typed ushort, so values above 65535 cannot be passed to hfl.
    /// </summary>
    internal static unsafe uint hfi(CTrunkSystem* b)
    {
        return (uint)(*(int*)((byte*)b + 232L));
    }

    internal static unsafe void hfj(CTrunkSystem* b, uint lid)
    {
        *(int*)((byte*)b + 232L) = (int)lid;
    }

    internal static unsafe ushort hfk(CTrunkSystem* b)
    {
        return *(ushort*)((byte*)b + 236L);
    }

    internal static unsafe void hfl(CTrunkSystem* b, ushort lid)
    {
        *(ushort*)((byte*)b + 236L) = lid;
    }

    /// <summary>
    /// A ushort at 244 is followed by two uint fields at 248 (hfo/hfp) and 252 (hfq/hfr), which use
    /// the same bit-preserving casts as hcu.
    /// </summary>
    internal static unsafe ushort hfm(CTrunkSystem* b)
    {
        return *(ushort*)((byte*)b + 244L);
    }

    internal static unsafe void hfn(CTrunkSystem* b, ushort udp)
    {
        *(ushort*)((byte*)b + 244L) = udp;
    }

    internal static unsafe uint hfo(CTrunkSystem* b)
    {
        return (uint)(*(int*)((byte*)b + 248L));
    }

    internal static unsafe void hfp(CTrunkSystem* b, uint ip)
    {
        *(int*)((byte*)b + 248L) = (int)ip;
    }

    internal static unsafe uint hfq(CTrunkSystem* b)
    {
        return (uint)(*(int*)((byte*)b + 252L));
    }

    internal static unsafe void hfr(CTrunkSystem* b, uint ip)
    {
        *(int*)((byte*)b + 252L) = (int)ip;
    }

    /// <summary>
    /// This ushort at 256 is the last CTrunkSystem field with a setter among these methods.
    /// </summary>
    internal static unsafe ushort hfs(CTrunkSystem* b)
    {
        return *(ushort*)((byte*)b + 256L);
    }

    internal static unsafe void hft(CTrunkSystem* b, ushort timeout)
    {
        *(ushort*)((byte*)b + 256L) = timeout;
    }

    /// <summary>
    /// This read-only int at 264 has no matching setter among these methods.
    /// </summary>
    internal static unsafe int hfu(CTrunkSystem* b)
    {
        return *(int*)((byte*)b + 264L);
    }

    /// <summary>
    /// CExtAddSystem fields begin at 272, past the highest CTrunkSystem offset used above (264).
    /// hgd also passes this record type on as a CTrunkSystem pointer.
    /// </summary>
    internal static unsafe uint hfw(CExtAddSystem* b)
    {
        return (uint)(*(int*)((byte*)b + 272L));
    }

    internal static unsafe void hfx(CExtAddSystem* b, uint unit)
    {
        *(int*)((byte*)b + 272L) = (int)unit;
    }

    internal static unsafe uint hfy(CExtAddSystem* b)
    {
        return (uint)(*(int*)((byte*)b + 276L));
    }

    internal static unsafe void hfz(CExtAddSystem* b, uint site)
    {
        *(int*)((byte*)b + 276L) = (int)site;
    }

    /// <summary>
    /// This byte at 281 falls between the uint at 276 and the int at 284.
    /// </summary>
    internal static unsafe byte hga(CExtAddSystem* b)
    {
        return *((byte*)b + 281L);
    }

    internal static unsafe void hgb(CExtAddSystem* b, byte tmr)
    {
        *((byte*)b + 281L) = tmr;
    }

    /// <summary>
    /// Returns the int at 284 of a CExtAddSystem and has no setter here. In a CP25TrkSystem the
    /// same offset holds the ushort read by hgi.
    /// </summary>
    internal static unsafe int hgc(CExtAddSystem* b)
    {
        return *(int*)((byte*)b + 284L);
    }

    /// <summary>
    /// Forwards to hfv with the address of b unchanged, seen through a CTrunkSystem pointer.
    /// </summary>
    internal static unsafe void hgd(CExtAddSystem* b)
    {
        hfv((CTrunkSystem*)b);
    }

    /// <summary>
    /// Reads only the two bytes at 284, as a ushort. Mixing this accessor with hgc on one record
    /// would read overlapping bytes at different widths.
    /// </summary>
    internal static unsafe ushort hgi(CP25TrkSystem* b)
    {
        return *(ushort*)((byte*)b + 284L);
    }

    internal static unsafe void hgj(CP25TrkSystem* b, ushort nac)
    {
        *(ushort*)((byte*)b + 284L) = nac;
    }

    /// <summary>
    /// A uint at 292 and a ushort at 296 (hgm/hgn) follow.
    /// </summary>
    internal static unsafe uint hgk(CP25TrkSystem* b)
    {
        return (uint)(*(int*)((byte*)b + 292L));
    }

    internal static unsafe void hgl(CP25TrkSystem* b, uint lid)
    {
        *(int*)((byte*)b + 292L) = (int)lid;
    }

    internal static unsafe ushort hgm(CP25TrkSystem* b)
    {
        return *(ushort*)((byte*)b + 296L);
    }

    internal static unsafe void hgn(CP25TrkSystem* b, ushort ofst)
    {
        *(ushort*)((byte*)b + 296L) = ofst;
    }

    /// <summary>
    /// Two single-byte fields sit next to each other at 304 and 305.
    /// </summary>
    internal static unsafe byte hgo(CP25TrkSystem* b)
    {
        return *((byte*)b + 304L);
    }

    internal static unsafe void hgp(CP25TrkSystem* b, byte pst)
    {
        *((byte*)b + 304L) = pst;
    }

    internal static unsafe byte hgq(CP25TrkSystem* b)
    {
        return *((byte*)b + 305L);
    }

    internal static unsafe void hgr(CP25TrkSystem* b, byte type)
    {
        *((byte*)b + 305L) = type;
    }

    /// <summary>
    /// This signed int at 308 is stored and returned as given, with no cast.
    /// </summary>
    internal static unsafe int hgs(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 308L);
    }

    internal static unsafe void hgt(CP25TrkSystem* b, int sim)
    {
        *(int*)((byte*)b + 308L) = sim;
    }

    /// <summary>
    /// Casts the int at 312 to UnitRegType. An enum cast does not check that the number is a
    /// defined member, so an unknown stored value comes back as an undefined enum value. hgv writes
    /// the enum's number back unchanged.
    /// </summary>
    internal static unsafe CP25TrkSystem.UnitRegType hgu(CP25TrkSystem* b)
    {
        return (CP25TrkSystem.UnitRegType)(*(int*)((byte*)b + 312L));
    }

    internal static unsafe void hgv(CP25TrkSystem* b, CP25TrkSystem.UnitRegType urt)
    {
        *(int*)((byte*)b + 312L) = (int)urt;
    }

    /// <summary>
    /// Bytes at 316 (hgw/hgx) and 317 (hgy/hgz) come just before the ushort at 318 reached by
    /// hkj/hkk.
    /// </summary>
    internal static unsafe byte hgw(CP25TrkSystem* b)
    {
        return *((byte*)b + 316L);
    }

    internal static unsafe void hgx(CP25TrkSystem* b, byte ch)
    {
        *((byte*)b + 316L) = ch;
    }

    internal static unsafe byte hgy(CP25TrkSystem* b)
    {
        return *((byte*)b + 317L);
    }

    internal static unsafe void hgz(CP25TrkSystem* b, byte id)
    {
        *((byte*)b + 317L) = id;
    }

    /// <summary>
    /// This byte at 328 sits just before the ushort at 330 (hhm/hhn).
    /// </summary>
    internal static unsafe byte hha(CP25TrkSystem* b)
    {
        return *((byte*)b + 328L);
    }

    internal static unsafe void hhb(CP25TrkSystem* b, byte tmr)
    {
        *((byte*)b + 328L) = tmr;
    }

    /// <summary>
    /// The bytes at 504 and 505 are stored independently by hhd and hhf, and neither setter
    /// compares the two values.
    /// </summary>
    internal static unsafe byte hhc(CP25TrkSystem* b)
    {
        return *((byte*)b + 504L);
    }

    internal static unsafe void hhd(CP25TrkSystem* b, byte max)
    {
        *((byte*)b + 504L) = max;
    }

    internal static unsafe byte hhe(CP25TrkSystem* b)
    {
        return *((byte*)b + 505L);
    }

    internal static unsafe void hhf(CP25TrkSystem* b, byte min)
    {
        *((byte*)b + 505L) = min;
    }

    /// <summary>
    /// This int at 500 lies between the byte at 496 (hkr/hks) and the bytes at 504 and 505, so the
    /// method order here does not follow the offset order.
    /// </summary>
    internal static unsafe int hhg(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 500L);
    }

    internal static unsafe void hhh(CP25TrkSystem* b, int fallback)
    {
        *(int*)((byte*)b + 500L) = fallback;
    }

    /// <summary>
    /// An unsigned 16-bit field at 330 comes right before the signed one at 332.
    /// </summary>
    internal static unsafe ushort hhm(CP25TrkSystem* b)
    {
        return *(ushort*)((byte*)b + 330L);
    }

    internal static unsafe void hhn(CP25TrkSystem* b, ushort bw)
    {
        *(ushort*)((byte*)b + 330L) = bw;
    }

    /// <summary>
    /// Unlike the ushort fields around it, this one is signed 16-bit. A stored -1 therefore reads
    /// back as -1, not 65535, and the range is -32768 to 32767.
    /// </summary>
    internal static unsafe short hho(CP25TrkSystem* b)
    {
        return *(short*)((byte*)b + 332L);
    }

    internal static unsafe void hhp(CP25TrkSystem* b, short ofst)
    {
        *(short*)((byte*)b + 332L) = ofst;
    }

    /// <summary>
    /// The four bytes at 336 are read as a float; hhr writes a float there with no conversion.
    /// </summary>
    internal static unsafe float hhq(CP25TrkSystem* b)
    {
        return *(float*)((byte*)b + 336L);
    }

    internal static unsafe void hhr(CP25TrkSystem* b, float ofst)
    {
        *(float*)((byte*)b + 336L) = ofst;
    }

    /// <summary>
    /// A ushort at 340 is followed by a uint at 344 (hhu/hhv) and two ushorts at 348 and 350
    /// (hhw/hhx and hhy/hhz).
    /// </summary>
    internal static unsafe ushort hhs(CP25TrkSystem* b)
    {
        return *(ushort*)((byte*)b + 340L);
    }

    internal static unsafe void hht(CP25TrkSystem* b, ushort sp)
    {
        *(ushort*)((byte*)b + 340L) = sp;
    }

    internal static unsafe uint hhu(CP25TrkSystem* b)
    {
        return (uint)(*(int*)((byte*)b + 344L));
    }

    internal static unsafe void hhv(CP25TrkSystem* b, uint nac)
    {
        *(int*)((byte*)b + 344L) = (int)nac;
    }

    internal static unsafe ushort hhw(CP25TrkSystem* b)
    {
        return *(ushort*)((byte*)b + 348L);
    }

    internal static unsafe void hhx(CP25TrkSystem* b, ushort id)
    {
        *(ushort*)((byte*)b + 348L) = id;
    }

    internal static unsafe ushort hhy(CP25TrkSystem* b)
    {
        return *(ushort*)((byte*)b + 350L);
    }

    internal static unsafe void hhz(CP25TrkSystem* b, ushort id)
    {
        *(ushort*)((byte*)b + 350L) = id;
    }

    /// <summary>
    /// A byte at 352 comes first, then uint fields at 356 (hic/hid), 360 (hie/hif) and 364
    /// (hig/hih), which use the bit-preserving casts.
    /// </summary>
    internal static unsafe byte hia(CP25TrkSystem* b)
    {
        return *((byte*)b + 352L);
    }

    internal static unsafe void hib(CP25TrkSystem* b, byte req)
    {
        *((byte*)b + 352L) = req;
    }

    internal static unsafe uint hic(CP25TrkSystem* b)
    {
        return (uint)(*(int*)((byte*)b + 356L));
    }

    internal static unsafe void hid(CP25TrkSystem* b, uint lid)
    {
        *(int*)((byte*)b + 356L) = (int)lid;
    }

    internal static unsafe uint hie(CP25TrkSystem* b)
    {
        return (uint)(*(int*)((byte*)b + 360L));
    }

    internal static unsafe void hif(CP25TrkSystem* b, uint freq)
    {
        *(int*)((byte*)b + 360L) = (int)freq;
    }

    internal static unsafe uint hig(CP25TrkSystem* b)
    {
        return (uint)(*(int*)((byte*)b + 364L));
    }

    internal static unsafe void hih(CP25TrkSystem* b, uint freq)
    {
        *(int*)((byte*)b + 364L) = (int)freq;
    }

    /// <summary>
    /// This single byte at 368 is the last field before the read-only int at 380.
    /// </summary>
    internal static unsafe byte hii(CP25TrkSystem* b)
    {
        return *((byte*)b + 368L);
    }

    internal static unsafe void hij(CP25TrkSystem* b, byte spc)
    {
        *((byte*)b + 368L) = spc;
    }

    /// <summary>
    /// This read-only int at 380 has no matching setter among these methods.
    /// </summary>
    internal static unsafe int hik(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 380L);
    }

    /// <summary>
    /// A signed int at 392 is stored and returned as given.
    /// </summary>
    internal static unsafe int hil(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 392L);
    }

    internal static unsafe void him(CP25TrkSystem* b, int vdoc)
    {
        *(int*)((byte*)b + 392L) = vdoc;
    }

    /// <summary>
    /// Among these methods, each four-byte slot from 400 through 476 belongs to exactly one
    /// accessor pair. The slots from 400 to 424 run in method order: hip, hir, hit, hiv, hix, hiz,
    /// hjb.
    /// </summary>
    internal static unsafe int hip(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 400L);
    }

    internal static unsafe void hiq(CP25TrkSystem* b, int alm)
    {
        *(int*)((byte*)b + 400L) = alm;
    }

    internal static unsafe int hir(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 404L);
    }

    internal static unsafe void his(CP25TrkSystem* b, int fs)
    {
        *(int*)((byte*)b + 404L) = fs;
    }

    internal static unsafe int hit(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 408L);
    }

    internal static unsafe void hiu(CP25TrkSystem* b, int sysDetermined)
    {
        *(int*)((byte*)b + 408L) = sysDetermined;
    }

    internal static unsafe int hiv(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 412L);
    }

    internal static unsafe void hiw(CP25TrkSystem* b, int vrAct)
    {
        *(int*)((byte*)b + 412L) = vrAct;
    }

    internal static unsafe int hix(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 416L);
    }

    internal static unsafe void hiy(CP25TrkSystem* b, int val)
    {
        *(int*)((byte*)b + 416L) = val;
    }

    internal static unsafe int hiz(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 420L);
    }

    internal static unsafe void hja(CP25TrkSystem* b, int val)
    {
        *(int*)((byte*)b + 420L) = val;
    }

    internal static unsafe int hjb(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 424L);
    }

    internal static unsafe void hjc(CP25TrkSystem* b, int val)
    {
        *(int*)((byte*)b + 424L) = val;
    }

    /// <summary>
    /// From here the method order stops following the offsets. The slots from 428 to 460 belong to
    /// hjj 428, hjl 432, hjp 436, hjr 440, hjd 444, hjn 448, hjf 452, hjh 456 and hjt 460.
    /// </summary>
    internal static unsafe int hjd(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 444L);
    }

    internal static unsafe void hje(CP25TrkSystem* b, int val)
    {
        *(int*)((byte*)b + 444L) = val;
    }

    internal static unsafe int hjf(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 452L);
    }

    internal static unsafe void hjg(CP25TrkSystem* b, int val)
    {
        *(int*)((byte*)b + 452L) = val;
    }

    internal static unsafe int hjh(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 456L);
    }

    internal static unsafe void hji(CP25TrkSystem* b, int val)
    {
        *(int*)((byte*)b + 456L) = val;
    }

    internal static unsafe int hjj(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 428L);
    }

    internal static unsafe void hjk(CP25TrkSystem* b, int val)
    {
        *(int*)((byte*)b + 428L) = val;
    }

    internal static unsafe int hjl(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 432L);
    }

    internal static unsafe void hjm(CP25TrkSystem* b, int val)
    {
        *(int*)((byte*)b + 432L) = val;
    }

    internal static unsafe int hjn(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 448L);
    }

    internal static unsafe void hjo(CP25TrkSystem* b, int val)
    {
        *(int*)((byte*)b + 448L) = val;
    }

    internal static unsafe int hjp(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 436L);
    }

    internal static unsafe void hjq(CP25TrkSystem* b, int val)
    {
        *(int*)((byte*)b + 436L) = val;
    }

    internal static unsafe int hjr(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 440L);
    }

    internal static unsafe void hjs(CP25TrkSystem* b, int val)
    {
        *(int*)((byte*)b + 440L) = val;
    }

    internal static unsafe int hjt(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 460L);
    }

    internal static unsafe void hju(CP25TrkSystem* b, int val)
    {
        *(int*)((byte*)b + 460L) = val;
    }

    internal static unsafe int hjv(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 472L);
    }

    internal static unsafe void hjw(CP25TrkSystem* b, int val)
    {
        *(int*)((byte*)b + 472L) = val;
    }

    /// <summary>
    /// This uint at 476 closes the run of consecutive four-byte slots that starts at 400. Slot 480
    /// is not used by these methods.
    /// </summary>
    internal static unsafe uint hjz(CP25TrkSystem* b)
    {
        return (uint)(*(int*)((byte*)b + 476L));
    }

    internal static unsafe void hka(CP25TrkSystem* b, uint lid)
    {
        *(int*)((byte*)b + 476L) = (int)lid;
    }

    /// <summary>
    /// Ints at 484 (hkb/hkc) and 492 (hkh/hki) follow, leaving 488 unused here.
    /// </summary>
    internal static unsafe int hkb(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 484L);
    }

    internal static unsafe void hkc(CP25TrkSystem* b, int val)
    {
        *(int*)((byte*)b + 484L) = val;
    }

    /// <summary>
    /// This int at 272 sits below the 284 where the other CP25TrkSystem fields shown here begin. In
    /// a CExtAddSystem, hfw uses the same offset as a uint.
    /// </summary>
    internal static unsafe int hkd(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 272L);
    }

    internal static unsafe void hke(CP25TrkSystem* b, int dg)
    {
        *(int*)((byte*)b + 272L) = dg;
    }

    internal static unsafe int hkh(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 492L);
    }

    internal static unsafe void hki(CP25TrkSystem* b, int index)
    {
        *(int*)((byte*)b + 492L) = index;
    }

    /// <summary>
    /// Ushort fields at 318, 322, 324 and 326 are reached by hkj, hkl, hkn and hkp. Bytes 320–321
    /// are not used by these methods.
    /// </summary>
    internal static unsafe ushort hkj(CP25TrkSystem* b)
    {
        return *(ushort*)((byte*)b + 318L);
    }

    internal static unsafe void hkk(CP25TrkSystem* b, ushort id)
    {
        *(ushort*)((byte*)b + 318L) = id;
    }

    internal static unsafe ushort hkl(CP25TrkSystem* b)
    {
        return *(ushort*)((byte*)b + 322L);
    }

    internal static unsafe void hkm(CP25TrkSystem* b, ushort id)
    {
        *(ushort*)((byte*)b + 322L) = id;
    }

    internal static unsafe ushort hkn(CP25TrkSystem* b)
    {
        return *(ushort*)((byte*)b + 324L);
    }

    internal static unsafe void hko(CP25TrkSystem* b, ushort id)
    {
        *(ushort*)((byte*)b + 324L) = id;
    }

    internal static unsafe ushort hkp(CP25TrkSystem* b)
    {
        return *(ushort*)((byte*)b + 326L);
    }

    internal static unsafe void hkq(CP25TrkSystem* b, ushort id)
    {
        *(ushort*)((byte*)b + 326L) = id;
    }

    /// <summary>
    /// This single byte at 496 sits just before the int at 500 read by hhg.
    /// </summary>
    internal static unsafe byte hkr(CP25TrkSystem* b)
    {
        return *((byte*)b + 496L);
    }

    internal static unsafe void hks(CP25TrkSystem* b, byte val)
    {
        *((byte*)b + 496L) = val;
    }

    /// <summary>
    /// Ints at 464 and 468 fill the gap between hjt at 460 and hjv at 472.
    /// </summary>
    internal static unsafe int hkt(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 464L);
    }

    internal static unsafe void hku(CP25TrkSystem* b, int val)
    {
        *(int*)((byte*)b + 464L) = val;
    }

    internal static unsafe int hkv(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 468L);
    }

    internal static unsafe void hkw(CP25TrkSystem* b, int val)
    {
        *(int*)((byte*)b + 468L) = val;
    }

    /// <summary>
    /// The highest offsets follow: an int at 516, a byte at 520 (hkz/hla), an int at 528 (hld/hle),
    /// bytes at 536 and 537 (hlf/hlh), and the int at 540 (hlj/hlk), the last CP25TrkSystem field
    /// here.
    /// </summary>
    internal static unsafe int hkx(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 516L);
    }

    internal static unsafe void hky(CP25TrkSystem* b, int P25VidaProCapable)
    {
        *(int*)((byte*)b + 516L) = P25VidaProCapable;
    }

    internal static unsafe byte hkz(CP25TrkSystem* b)
    {
        return *((byte*)b + 520L);
    }

    internal static unsafe void hla(CP25TrkSystem* b, byte AdvP25UserLogin)
    {
        *((byte*)b + 520L) = AdvP25UserLogin;
    }

    internal static unsafe int hld(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 528L);
    }

    internal static unsafe void hle(CP25TrkSystem* b, int index)
    {
        *(int*)((byte*)b + 528L) = index;
    }

    internal static unsafe byte hlf(CP25TrkSystem* b)
    {
        return *((byte*)b + 536L);
    }

    internal static unsafe void hlg(CP25TrkSystem* b, byte rttRetries)
    {
        *((byte*)b + 536L) = rttRetries;
    }

    internal static unsafe byte hlh(CP25TrkSystem* b)
    {
        return *((byte*)b + 537L);
    }

    internal static unsafe void hli(CP25TrkSystem* b, byte erttRetries)
    {
        *((byte*)b + 537L) = erttRetries;
    }

    internal static unsafe int hlj(CP25TrkSystem* b)
    {
        return *(int*)((byte*)b + 540L);
    }

    internal static unsafe void hlk(CP25TrkSystem* b, int val)
    {
        *(int*)((byte*)b + 540L) = val;
    }

    /// <summary>
    /// For a CConvSystem, offsets 152–157 are six single-byte fields reached by hll through hlv,
    /// followed by a ushort at 158.
    /// </summary>
    internal static unsafe byte hll(CConvSystem* b)
    {
        return *((byte*)b + 152L);
    }

    internal static unsafe void hlm(CConvSystem* b, byte t99wcg)
    {
        *((byte*)b + 152L) = t99wcg;
    }

    internal static unsafe byte hln(CConvSystem* b)
    {
        return *((byte*)b + 153L);
    }

    internal static unsafe void hlo(CConvSystem* b, byte t99Super)
    {
        *((byte*)b + 153L) = t99Super;
    }

    internal static unsafe byte hlp(CConvSystem* b)
    {
        return *((byte*)b + 154L);
    }

    internal static unsafe void hlq(CConvSystem* b, byte t99Grp)
    {
        *((byte*)b + 154L) = t99Grp;
    }

    internal static unsafe byte hlr(CConvSystem* b)
    {
        return *((byte*)b + 155L);
    }

    internal static unsafe void hls(CConvSystem* b, byte t99IndvDec)
    {
        *((byte*)b + 155L) = t99IndvDec;
    }

    internal static unsafe byte hlt(CConvSystem* b)
    {
        return *((byte*)b + 156L);
    }

    internal static unsafe void hlu(CConvSystem* b, byte t99QuickCall)
    {
        *((byte*)b + 156L) = t99QuickCall;
    }

    internal static unsafe byte hlv(CConvSystem* b)
    {
        return *((byte*)b + 157L);
    }

    internal static unsafe void hlw(CConvSystem* b, byte DTMF)
    {
        *((byte*)b + 157L) = DTMF;
    }

    internal static unsafe ushort hlx(CConvSystem* b)
    {
        return *(ushort*)((byte*)b + 158L);
    }

    internal static unsafe void hly(CConvSystem* b, ushort toneSet)
    {
        *(ushort*)((byte*)b + 158L) = toneSet;
    }

    /// <summary>
    /// Offsets 160–167 have no accessors here, and hmq copies them with CStringAssign. The plain
    /// fields resume at 168 with a byte, then a ushort at 170, a byte at 172, a ushort at 174 and a
    /// byte at 176.
    /// </summary>
    internal static unsafe byte hmd(CConvSystem* b)
    {
        return *((byte*)b + 168L);
    }

    internal static unsafe void hme(CConvSystem* b, byte seq)
    {
        *((byte*)b + 168L) = seq;
    }

    internal static unsafe ushort hmf(CConvSystem* b)
    {
        return *(ushort*)((byte*)b + 170L);
    }

    internal static unsafe void hmg(CConvSystem* b, ushort index)
    {
        *(ushort*)((byte*)b + 170L) = index;
    }

    internal static unsafe byte hmh(CConvSystem* b)
    {
        return *((byte*)b + 172L);
    }

    internal static unsafe void hmi(CConvSystem* b, byte sel)
    {
        *((byte*)b + 172L) = sel;
    }

    internal static unsafe ushort hmj(CConvSystem* b)
    {
        return *(ushort*)((byte*)b + 174L);
    }

    internal static unsafe void hmk(CConvSystem* b, ushort id)
    {
        *(ushort*)((byte*)b + 174L) = id;
    }

    internal static unsafe byte hml(CConvSystem* b)
    {
        return *((byte*)b + 176L);
    }

    internal static unsafe void hmm(CConvSystem* b, byte talkAround)
    {
        *((byte*)b + 176L) = talkAround;
    }

    /// <summary>
    /// Copies every conventional field from source into b and returns b. The base part is copied
    /// first.
    /// </summary>
    internal static unsafe CConvSystem* hmq(CConvSystem* b, CConvSystem* source)
    {
        // The shared base fields are copied through CSystemAssign before the conventional-only fields are
        // overwritten below.
        CSystemAssign((CSystem*)b, (CSystem*)source);
        *((byte*)b + 152L) = *((byte*)source + 152L);
        *((byte*)b + 153L) = *((byte*)source + 153L);
        *((byte*)b + 154L) = *((byte*)source + 154L);
        *((byte*)b + 155L) = *((byte*)source + 155L);
        *((byte*)b + 156L) = *((byte*)source + 156L);
        *((byte*)b + 157L) = *((byte*)source + 157L);
        *(ushort*)((byte*)b + 158L) = *(ushort*)((byte*)source + 158L);
        // The values at 160, 164 and 180 are copied with CStringAssign instead of a raw byte copy, unlike
        // the plain fields around them.
        CStringAssign((ATL.be*)((byte*)b + 160L), (ATL.be*)((byte*)source + 160L));
        CStringAssign((ATL.be*)((byte*)b + 164L), (ATL.be*)((byte*)source + 164L));
        *((byte*)b + 168L) = *((byte*)source + 168L);
        *(ushort*)((byte*)b + 170L) = *(ushort*)((byte*)source + 170L);
        *((byte*)b + 172L) = *((byte*)source + 172L);
        *(ushort*)((byte*)b + 174L) = *(ushort*)((byte*)source + 174L);
        *((byte*)b + 176L) = *((byte*)source + 176L);
        // Every offset read or written by hll through hmm is copied in this method. A new
        // CConvSystem accessor at a fresh offset needs its own line here, or its value is lost
        // when a record is copied.
        CStringAssign((ATL.be*)((byte*)b + 180L), (ATL.be*)((byte*)source + 180L));
        return b;
    }

    /// <summary>
    /// Runs DestroyGmcSystem on b, then frees b only if bit 1 of flags is set. Bit 4 chooses the sized release of
    /// 216 bytes. For example, flags = 1 frees without a size, flags = 5 frees with 216, and flags = 0
    /// frees nothing.
    /// </summary>
    internal static unsafe void* DeleteGmcSystem(CGmcSystem* b, uint flags)
    {
        // DestroyGmcSystem runs before any release, so it never sees freed memory.
        DestroyGmcSystem(b);
        // With flags = 4 the bit with value 1 is clear, so nothing is freed even though the
        // sized-release bit is set.
        if ((flags & 1) != 0)
        {
            if ((flags & 4) == 0)
            {
                delete(b);
            }
            else
            {
                delete(b, 216u);
            }
        }
        // b is returned even after it has been released, so a caller that set the bit with value 1
        // may compare the address but must not read through it.
        return b;
    }

    /// <summary>
    /// A CP25ConvSystem starts its own fields at 152, with a different layout from CConvSystem:
    /// byte 152, uint 156, byte 168, uint 172, int 176, byte 180, ints 184–196, ushort 200, and
    /// bytes 202 and 203.
    /// </summary>
    internal static unsafe byte hmv(CP25ConvSystem* b)
    {
        return *((byte*)b + 152L);
    }

    internal static unsafe void hmw(CP25ConvSystem* b, byte DTMF)
    {
        *((byte*)b + 152L) = DTMF;
    }

    internal static unsafe uint hmx(CP25ConvSystem* b)
    {
        return (uint)(*(int*)((byte*)b + 156L));
    }

    internal static unsafe void hmy(CP25ConvSystem* b, uint unit)
    {
        *(int*)((byte*)b + 156L) = (int)unit;
    }

    internal static unsafe byte hnd(CP25ConvSystem* b)
    {
        return *((byte*)b + 168L);
    }

    internal static unsafe void hne(CP25ConvSystem* b, byte enc)
    {
        *((byte*)b + 168L) = enc;
    }

    internal static unsafe uint hnf(CP25ConvSystem* b)
    {
        return (uint)(*(int*)((byte*)b + 172L));
    }

    internal static unsafe void hng(CP25ConvSystem* b, uint id)
    {
        *(int*)((byte*)b + 172L) = (int)id;
    }

    /// <summary>
    /// The signed int at 176 here overlaps the bytes that CConvSystem uses for its byte at 176.
    /// Only a CP25ConvSystem pointer should reach it.
    /// </summary>
    internal static unsafe int hnh(CP25ConvSystem* b)
    {
        return *(int*)((byte*)b + 176L);
    }

    internal static unsafe void hni(CP25ConvSystem* b, int dg)
    {
        *(int*)((byte*)b + 176L) = dg;
    }

    internal static unsafe byte hnj(CP25ConvSystem* b)
    {
        return *((byte*)b + 180L);
    }

    internal static unsafe void hnk(CP25ConvSystem* b, byte sel)
    {
        *((byte*)b + 180L) = sel;
    }

    /// <summary>
    /// Four consecutive signed ints sit at 184, 188, 192 and 196, reached by hnl/hnm, hnn/hno,
    /// hnp/hnq and hnr/hns.
    /// </summary>
    internal static unsafe int hnl(CP25ConvSystem* b)
    {
        return *(int*)((byte*)b + 184L);
    }

    internal static unsafe void hnm(CP25ConvSystem* b, int snd)
    {
        *(int*)((byte*)b + 184L) = snd;
    }

    internal static unsafe int hnn(CP25ConvSystem* b)
    {
        return *(int*)((byte*)b + 188L);
    }

    internal static unsafe void hno(CP25ConvSystem* b, int rcv)
    {
        *(int*)((byte*)b + 188L) = rcv;
    }

    internal static unsafe int hnp(CP25ConvSystem* b)
    {
        return *(int*)((byte*)b + 192L);
    }

    internal static unsafe void hnq(CP25ConvSystem* b, int rcv)
    {
        *(int*)((byte*)b + 192L) = rcv;
    }

    internal static unsafe int hnr(CP25ConvSystem* b)
    {
        return *(int*)((byte*)b + 196L);
    }

    internal static unsafe void hns(CP25ConvSystem* b, int esk)
    {
        *(int*)((byte*)b + 196L) = esk;
    }

    internal static unsafe ushort hnt(CP25ConvSystem* b)
    {
        return *(ushort*)((byte*)b + 200L);
    }

    internal static unsafe void hnu(CP25ConvSystem* b, ushort id)
    {
        *(ushort*)((byte*)b + 200L) = id;
    }

    internal static unsafe byte hnv(CP25ConvSystem* b)
    {
        return *((byte*)b + 202L);
    }

    internal static unsafe void hnw(CP25ConvSystem* b, byte emerAudio)
    {
        *((byte*)b + 202L) = emerAudio;
    }

    /// <summary>
    /// Returns the byte at 203, next to hnv's byte at 202. It has no setter among these methods.
    /// </summary>
    internal static unsafe byte hnx(CP25ConvSystem* b)
    {
        return *((byte*)b + 203L);
    }
}
