internal partial class Module1
{
    /// <summary>
    /// Releases a record of 20 (0x14) bytes and returns the same pointer it was given. Bit 1 of flags
    /// decides whether the storage is freed at all. With bit 1 clear the call does nothing and only
    /// returns b. Once the storage has been freed, callers must not dereference the returned
    /// pointer.
    /// </summary>
    static internal unsafe void* DeleteMpaCustomOpts(CMpaCustomOpts* b, uint flags)
    {
        if ( (flags & 1) != 0U )
        {
            // The value-4 bit only matters once the value-1 bit is set. For example, flags 4 alone
            // frees nothing, flags 1 takes the plain delete below, and flags 5 takes the sized
            // delete.
            if ( (flags & 4) == 0U )
            {
                delete((void*) b);
            }
            else
            {
                // The sized form is handed 0x14. DeleteEdacs2CustomOpts passes the same 20, the
                // AlphaRangr and Kmc deletes pass 12, and the Kpc delete passes 8.
                delete((void*) b, 0x14U);
            }
        }
        // The same address comes back whichever branch ran, so the return value does not show
        // whether memory was released. Only the flags the caller passed record that.
        return b;
    }

    /// <summary>
    /// The body is empty. The AlphaRangr copy routines below move only single bytes, so nothing
    /// needs releasing field by field, and DeleteAlphaRangrCustomOpts does not call this either.
    /// </summary>
    static internal unsafe void DestroyAlphaRangrCustomOpts(CAlphaRangrCustomOpts* b)
    {
    }

    /// <summary>
    /// Copies the seven single bytes at offsets 4 to 10 in ascending order and returns b. Offsets 0
    /// to 3 of b keep what they held. Offset 11, which lies inside the 12 bytes
    /// DeleteAlphaRangrCustomOpts passes as the size, is not copied.
    /// </summary>
    static internal unsafe CAlphaRangrCustomOpts* CopyConstructAlphaRangrCustomOpts(CAlphaRangrCustomOpts* b, CAlphaRangrCustomOpts* source)
    {
        *((sbyte*) b + 4) = *((sbyte*) source + 4);
        *((sbyte*) b + 5) = *((sbyte*) source + 5);
        *((sbyte*) b + 6) = *((sbyte*) source + 6);
        *((sbyte*) b + 7) = *((sbyte*) source + 7);
        *((sbyte*) b + 8) = *((sbyte*) source + 8);
        *((sbyte*) b + 9) = *((sbyte*) source + 9);
        *((sbyte*) b + 10) = *((sbyte*) source + 10);
        // Returning the destination lets the call be used where a constructed record is expected.
        return b;
    }

    /// <summary>
    /// Performs the same byte copy as CopyConstructAlphaRangrCustomOpts. Nothing in b is released
    /// first, so assigning a record to itself just rewrites each byte with its own value.
    /// </summary>
    static internal unsafe CAlphaRangrCustomOpts* AssignAlphaRangrCustomOpts(CAlphaRangrCustomOpts* b, CAlphaRangrCustomOpts* source)
    {
        *((sbyte*) b + 4) = *((sbyte*) source + 4);
        *((sbyte*) b + 5) = *((sbyte*) source + 5);
        *((sbyte*) b + 6) = *((sbyte*) source + 6);
        *((sbyte*) b + 7) = *((sbyte*) source + 7);
        *((sbyte*) b + 8) = *((sbyte*) source + 8);
        *((sbyte*) b + 9) = *((sbyte*) source + 9);
        *((sbyte*) b + 10) = *((sbyte*) source + 10);
        return b;
    }

    /// <summary>
    /// Uses the same flag handling as DeleteMpaCustomOpts. Only the size handed to the sized delete
    /// differs.
    /// </summary>
    static internal unsafe void* DeleteAlphaRangrCustomOpts(CAlphaRangrCustomOpts* b, uint flags)
    {
        if ( (flags & 1) != 0U )
        {
            if ( (flags & 4) == 0U )
            {
                delete((void*) b);
            }
            else
            {
                // 0xC is 12 bytes, which covers offsets 0 to 11 and so includes the copied range 4
                // to 10.
                delete((void*) b, 0xCU);
            }
        }
        return b;
    }

    /// <summary>
    /// The body is empty, like the other Destroy methods here. The Edacs2 copy routines touch only
    /// single bytes, so there is nothing to release field by field.
    /// </summary>
    static internal unsafe void DestroyEdacs2CustomOpts(CEdacs2CustomOpts* b)
    {
    }

    /// <summary>
    /// Copies fourteen bytes, offsets 4 through 17, in ascending order. Against the 20-byte size
    /// used by DeleteEdacs2CustomOpts, bytes 0 to 3 and 18 to 19 of b are left as they were.
    /// </summary>
    static internal unsafe CEdacs2CustomOpts* CopyConstructEdacs2CustomOpts(CEdacs2CustomOpts* b, CEdacs2CustomOpts* source)
    {
        *((sbyte*) b + 4) = *((sbyte*) source + 4);
        *((sbyte*) b + 5) = *((sbyte*) source + 5);
        *((sbyte*) b + 6) = *((sbyte*) source + 6);
        *((sbyte*) b + 7) = *((sbyte*) source + 7);
        *((sbyte*) b + 8) = *((sbyte*) source + 8);
        *((sbyte*) b + 9) = *((sbyte*) source + 9);
        *((sbyte*) b + 10) = *((sbyte*) source + 10);
        *((sbyte*) b + 11) = *((sbyte*) source + 11);
        *((sbyte*) b + 12) = *((sbyte*) source + 12);
        *((sbyte*) b + 13) = *((sbyte*) source + 13);
        *((sbyte*) b + 14) = *((sbyte*) source + 14);
        *((sbyte*) b + 15) = *((sbyte*) source + 15);
        *((sbyte*) b + 16) = *((sbyte*) source + 16);
        *((sbyte*) b + 17) = *((sbyte*) source + 17);
        return b;
    }

    /// <summary>
    /// Has the same effect as the copy constructor above. Returning b lets the call stand in for an
    /// assignment expression that yields its left side.
    /// </summary>
    static internal unsafe CEdacs2CustomOpts* AssignEdacs2CustomOpts(CEdacs2CustomOpts* b, CEdacs2CustomOpts* source)
    {
        *((sbyte*) b + 4) = *((sbyte*) source + 4);
        *((sbyte*) b + 5) = *((sbyte*) source + 5);
        *((sbyte*) b + 6) = *((sbyte*) source + 6);
        *((sbyte*) b + 7) = *((sbyte*) source + 7);
        *((sbyte*) b + 8) = *((sbyte*) source + 8);
        *((sbyte*) b + 9) = *((sbyte*) source + 9);
        *((sbyte*) b + 10) = *((sbyte*) source + 10);
        *((sbyte*) b + 11) = *((sbyte*) source + 11);
        *((sbyte*) b + 12) = *((sbyte*) source + 12);
        *((sbyte*) b + 13) = *((sbyte*) source + 13);
        *((sbyte*) b + 14) = *((sbyte*) source + 14);
        *((sbyte*) b + 15) = *((sbyte*) source + 15);
        *((sbyte*) b + 16) = *((sbyte*) source + 16);
        *((sbyte*) b + 17) = *((sbyte*) source + 17);
        return b;
    }

    /// <summary>
    /// Applies the same two-bit rule as the other Delete methods and gives 0x14 to the sized
    /// delete, the same value DeleteMpaCustomOpts uses.
    /// </summary>
    static internal unsafe void* DeleteEdacs2CustomOpts(CEdacs2CustomOpts* b, uint flags)
    {
        if ( (flags & 1) != 0U )
        {
            if ( (flags & 4) == 0U )
            {
                delete((void*) b);
            }
            else
            {
                delete((void*) b, 0x14U);
            }
        }
        return b;
    }

    /// <summary>
    /// Each GenRadio accessor reads or writes one slot at a fixed offset from b, with no check on b
    /// or on the value. The caller must pass a record that reaches the slot being used; the highest
    /// slot any accessor here touches ends at byte 139.
    /// </summary>
    static internal unsafe byte GetGenRadioAudio(CGenRadioOpts* b)
    {
        return *((byte*) b + 4);
    }

    /// <summary>
    /// The setter casts the byte to sbyte before storing, which keeps the bit pattern. For example,
    /// SetGenRadioAudio(b, 200) stores 0xC8, and GetGenRadioAudio reads it back as a byte and
    /// returns 200, so every value from 0 to 255 round-trips.
    /// </summary>
    static internal unsafe void SetGenRadioAudio(CGenRadioOpts* b, byte audio)
    {
        *((sbyte*) b + 4) = (sbyte) audio;
    }

    static internal unsafe byte GetGenRadioRegroup(CGenRadioOpts* b)
    {
        return *((byte*) b + 5);
    }

    static internal unsafe void SetGenRadioRegroup(CGenRadioOpts* b, byte regroup)
    {
        *((sbyte*) b + 5) = (sbyte) regroup;
    }

    /// <summary>
    /// The byte at 58 sits between Npspac at 57 and EnabledStateAt59. Its accessors appear ahead of
    /// the others in the file, but the offset, not the order of declaration, decides the slot.
    /// </summary>
    static internal unsafe byte GetGenRadioModeAt58(CGenRadioOpts* b)
    {
        return *((byte*) b + 58);
    }

    /// <summary>
    /// Stores one byte only, so the neighbours at 57 and 59 are never changed by this call.
    /// </summary>
    static internal unsafe void SetGenRadioModeAt58(CGenRadioOpts* b, byte mode)
    {
        *((sbyte*) b + 58) = (sbyte) mode;
    }

    static internal unsafe byte GetGenRadioEnabledStateAt59(CGenRadioOpts* b)
    {
        return *((byte*) b + 59);
    }

    static internal unsafe void SetGenRadioEnabledStateAt59(CGenRadioOpts* b, byte enabledstate)
    {
        *((sbyte*) b + 59) = (sbyte) enabledstate;
    }

    /// <summary>
    /// Offset 120 is paired with the byte at 121. Writing one never changes the other, because each
    /// setter stores a single byte.
    /// </summary>
    static internal unsafe byte GetGenRadioValueAt120(CGenRadioOpts* b)
    {
        return *((byte*) b + 120);
    }

    static internal unsafe void SetGenRadioValueAt120(CGenRadioOpts* b, byte val)
    {
        *((sbyte*) b + 120) = (sbyte) val;
    }

    /// <summary>
    /// Offsets 4 to 14 form a run of eleven single-byte fields, from Audio at 4 through ChanExp at
    /// 14; Base is the third of them, at 6.
    /// </summary>
    static internal unsafe byte GetGenRadioBase(CGenRadioOpts* b)
    {
        return *((byte*) b + 6);
    }

    static internal unsafe void SetGenRadioBase(CGenRadioOpts* b, byte @base)
    {
        *((sbyte*) b + 6) = (sbyte) @base;
    }

    static internal unsafe byte GetGenRadioLock(CGenRadioOpts* b)
    {
        return *((byte*) b + 7);
    }

    static internal unsafe void SetGenRadioLock(CGenRadioOpts* b, byte @lock)
    {
        *((sbyte*) b + 7) = (sbyte) @lock;
    }

    static internal unsafe byte GetGenRadioDecode(CGenRadioOpts* b)
    {
        return *((byte*) b + 8);
    }

    static internal unsafe void SetGenRadioDecode(CGenRadioOpts* b, byte decode)
    {
        *((sbyte*) b + 8) = (sbyte) decode;
    }

    static internal unsafe byte GetGenRadioRelay(CGenRadioOpts* b)
    {
        return *((byte*) b + 9);
    }

    static internal unsafe void SetGenRadioRelay(CGenRadioOpts* b, byte relay)
    {
        *((sbyte*) b + 9) = (sbyte) relay;
    }

    static internal unsafe byte GetGenRadioRci(CGenRadioOpts* b)
    {
        return *((byte*) b + 10);
    }

    static internal unsafe void SetGenRadioRci(CGenRadioOpts* b, byte rci)
    {
        *((sbyte*) b + 10) = (sbyte) rci;
    }

    static internal unsafe byte GetGenRadioType(CGenRadioOpts* b)
    {
        return *((byte*) b + 11);
    }

    static internal unsafe void SetGenRadioType(CGenRadioOpts* b, byte type)
    {
        *((sbyte*) b + 11) = (sbyte) type;
    }

    /// <summary>
    /// The mode at 12 and the mode at 58 are separate slots. Changing one through its setter leaves
    /// the other as it was.
    /// </summary>
    static internal unsafe byte GetGenRadioModeAt12(CGenRadioOpts* b)
    {
        return *((byte*) b + 12);
    }

    static internal unsafe void SetGenRadioModeAt12(CGenRadioOpts* b, byte mode)
    {
        *((sbyte*) b + 12) = (sbyte) mode;
    }

    static internal unsafe byte GetGenRadioState(CGenRadioOpts* b)
    {
        return *((byte*) b + 13);
    }

    static internal unsafe void SetGenRadioState(CGenRadioOpts* b, byte state)
    {
        *((sbyte*) b + 13) = (sbyte) state;
    }

    /// <summary>
    /// ChanExp at 14 is the last single byte before offset 15, which no accessor here reads or
    /// writes.
    /// </summary>
    static internal unsafe byte GetGenRadioChanExp(CGenRadioOpts* b)
    {
        return *((byte*) b + 14);
    }

    static internal unsafe void SetGenRadioChanExp(CGenRadioOpts* b, byte chanExp)
    {
        *((sbyte*) b + 14) = (sbyte) chanExp;
    }

    /// <summary>
    /// The two-byte fields start at 16, just after the byte at 15, and run in steps of two up to
    /// 26.
    /// </summary>
    static internal unsafe ushort GetGenRadioOper(CGenRadioOpts* b)
    {
        return *(ushort*) ((sbyte*) b + 16);
    }

    /// <summary>
    /// Writes bytes 16 and 17 together. A value such as 0x1234 is stored whole and GetGenRadioOper
    /// returns 0x1234 again.
    /// </summary>
    static internal unsafe void SetGenRadioOper(CGenRadioOpts* b, ushort oper)
    {
        *(ushort*) ((sbyte*) b + 16) = oper;
    }

    /// <summary>
    /// The Lid fields at 18 and 20 are two separate ushorts, distinct from the four-byte Lid fields
    /// at 64 to 76.
    /// </summary>
    static internal unsafe ushort GetGenRadioLidAt18(CGenRadioOpts* b)
    {
        return *(ushort*) ((sbyte*) b + 18);
    }

    static internal unsafe void SetGenRadioLidAt18(CGenRadioOpts* b, ushort lid)
    {
        *(ushort*) ((sbyte*) b + 18) = lid;
    }

    static internal unsafe ushort GetGenRadioLidAt20(CGenRadioOpts* b)
    {
        return *(ushort*) ((sbyte*) b + 20);
    }

    static internal unsafe void SetGenRadioLidAt20(CGenRadioOpts* b, ushort lid)
    {
        *(ushort*) ((sbyte*) b + 20) = lid;
    }

    /// <summary>
    /// The three volume accessors use different offsets and widths: a ushort at 22, a ushort at 26
    /// and a byte at 55. Setting one does not affect the others.
    /// </summary>
    static internal unsafe ushort GetGenRadioVolumeAt22(CGenRadioOpts* b)
    {
        return *(ushort*) ((sbyte*) b + 22);
    }

    static internal unsafe void SetGenRadioVolumeAt22(CGenRadioOpts* b, ushort vol)
    {
        *(ushort*) ((sbyte*) b + 22) = vol;
    }

    static internal unsafe ushort GetGenRadioSquelch(CGenRadioOpts* b)
    {
        return *(ushort*) ((sbyte*) b + 24);
    }

    static internal unsafe void SetGenRadioSquelch(CGenRadioOpts* b, ushort squelch)
    {
        *(ushort*) ((sbyte*) b + 24) = squelch;
    }

    static internal unsafe ushort GetGenRadioVolumeAt26(CGenRadioOpts* b)
    {
        return *(ushort*) ((sbyte*) b + 26);
    }

    static internal unsafe void SetGenRadioVolumeAt26(CGenRadioOpts* b, ushort vol)
    {
        *(ushort*) ((sbyte*) b + 26) = vol;
    }

    /// <summary>
    /// Offsets 28 and 29 are the last plain bytes before the CStringAssign-handled slots that start
    /// at 32. Bytes 30 and 31 belong to no accessor here.
    /// </summary>
    static internal unsafe byte GetGenRadioOffset(CGenRadioOpts* b)
    {
        return *((byte*) b + 28);
    }

    static internal unsafe void SetGenRadioOffset(CGenRadioOpts* b, byte offset)
    {
        *((sbyte*) b + 28) = (sbyte) offset;
    }

    static internal unsafe byte GetGenRadioLatch(CGenRadioOpts* b)
    {
        return *((byte*) b + 29);
    }

    static internal unsafe void SetGenRadioLatch(CGenRadioOpts* b, byte latch)
    {
        *((sbyte*) b + 29) = (sbyte) latch;
    }

    /// <summary>
    /// Offset 52 begins a run of nine single bytes, 52 to 60, which follows the CStringAssign slot
    /// that starts at 48.
    /// </summary>
    static internal unsafe byte GetGenRadioRate(CGenRadioOpts* b)
    {
        return *((byte*) b + 52);
    }

    static internal unsafe void SetGenRadioRate(CGenRadioOpts* b, byte rate)
    {
        *((sbyte*) b + 52) = (sbyte) rate;
    }

    static internal unsafe byte GetGenRadioVoterMon(CGenRadioOpts* b)
    {
        return *((byte*) b + 53);
    }

    static internal unsafe void SetGenRadioVoterMon(CGenRadioOpts* b, byte voterMon)
    {
        *((sbyte*) b + 53) = (sbyte) voterMon;
    }

    static internal unsafe byte GetGenRadioBand(CGenRadioOpts* b)
    {
        return *((byte*) b + 54);
    }

    static internal unsafe void SetGenRadioBand(CGenRadioOpts* b, byte band)
    {
        *((sbyte*) b + 54) = (sbyte) band;
    }

    static internal unsafe byte GetGenRadioVolumeAt55(CGenRadioOpts* b)
    {
        return *((byte*) b + 55);
    }

    static internal unsafe void SetGenRadioVolumeAt55(CGenRadioOpts* b, byte vol)
    {
        *((sbyte*) b + 55) = (sbyte) vol;
    }

    static internal unsafe byte GetGenRadioVoltage(CGenRadioOpts* b)
    {
        return *((byte*) b + 56);
    }

    static internal unsafe void SetGenRadioVoltage(CGenRadioOpts* b, byte voltage)
    {
        *((sbyte*) b + 56) = (sbyte) voltage;
    }

    static internal unsafe byte GetGenRadioNpspac(CGenRadioOpts* b)
    {
        return *((byte*) b + 57);
    }

    static internal unsafe void SetGenRadioNpspac(CGenRadioOpts* b, byte npspac)
    {
        *((sbyte*) b + 57) = (sbyte) npspac;
    }

    /// <summary>
    /// FPtt at 60 is the last byte of that run. The next field accessed is the four-byte Lid at 64.
    /// </summary>
    static internal unsafe byte GetGenRadioFPtt(CGenRadioOpts* b)
    {
        return *((byte*) b + 60);
    }

    static internal unsafe void SetGenRadioFPtt(CGenRadioOpts* b, byte fPtt)
    {
        *((sbyte*) b + 60) = (sbyte) fPtt;
    }

    /// <summary>
    /// The four-byte Lid fields are stored through an int pointer, so the uint is cast on the way
    /// in and on the way out. The cast keeps all 32 bits: 0xFFFFFFFF is stored as -1 and read back
    /// as 4294967295.
    /// </summary>
    static internal unsafe uint GetGenRadioLidAt64(CGenRadioOpts* b)
    {
        return (uint) (*(int*) ((sbyte*) b + 64));
    }

    /// <summary>
    /// Because the cast preserves the bit pattern, any uint value round-trips through
    /// GetGenRadioLidAt64 unchanged.
    /// </summary>
    static internal unsafe void SetGenRadioLidAt64(CGenRadioOpts* b, uint lid)
    {
        *(int*) ((sbyte*) b + 64) = (int) lid;
    }

    static internal unsafe uint GetGenRadioLidAt68(CGenRadioOpts* b)
    {
        return (uint) (*(int*) ((sbyte*) b + 68));
    }

    static internal unsafe void SetGenRadioLidAt68(CGenRadioOpts* b, uint lid)
    {
        *(int*) ((sbyte*) b + 68) = (int) lid;
    }

    static internal unsafe uint GetGenRadioLidAt72(CGenRadioOpts* b)
    {
        return (uint) (*(int*) ((sbyte*) b + 72));
    }

    static internal unsafe void SetGenRadioLidAt72(CGenRadioOpts* b, uint lid)
    {
        *(int*) ((sbyte*) b + 72) = (int) lid;
    }

    static internal unsafe uint GetGenRadioLidAt76(CGenRadioOpts* b)
    {
        return (uint) (*(int*) ((sbyte*) b + 76));
    }

    static internal unsafe void SetGenRadioLidAt76(CGenRadioOpts* b, uint lid)
    {
        *(int*) ((sbyte*) b + 76) = (int) lid;
    }

    /// <summary>
    /// Level at 80 is a single byte. Bytes 81 to 83 are used by no accessor here, and the int Pol
    /// starts at 84.
    /// </summary>
    static internal unsafe byte GetGenRadioLevel(CGenRadioOpts* b)
    {
        return *((byte*) b + 80);
    }

    static internal unsafe void SetGenRadioLevel(CGenRadioOpts* b, byte lvl)
    {
        *((sbyte*) b + 80) = (sbyte) lvl;
    }

    /// <summary>
    /// Pol, the two Disable fields, the two Nc fields and the values at 112, 116 and 124 are plain
    /// ints. They are read and written as signed 32-bit values with no conversion.
    /// </summary>
    static internal unsafe int GetGenRadioPol(CGenRadioOpts* b)
    {
        return *(int*) ((sbyte*) b + 84);
    }

    static internal unsafe void SetGenRadioPol(CGenRadioOpts* b, int pol)
    {
        *(int*) ((sbyte*) b + 84) = pol;
    }

    static internal unsafe int GetGenRadioDisableAt88(CGenRadioOpts* b)
    {
        return *(int*) ((sbyte*) b + 88);
    }

    static internal unsafe void SetGenRadioDisableAt88(CGenRadioOpts* b, int disable)
    {
        *(int*) ((sbyte*) b + 88) = disable;
    }

    /// <summary>
    /// Max at 92 is one byte, followed by a three-byte gap before the int at 96.
    /// </summary>
    static internal unsafe byte GetGenRadioMax(CGenRadioOpts* b)
    {
        return *((byte*) b + 92);
    }

    static internal unsafe void SetGenRadioMax(CGenRadioOpts* b, byte max)
    {
        *((sbyte*) b + 92) = (sbyte) max;
    }

    static internal unsafe int GetGenRadioDisableAt96(CGenRadioOpts* b)
    {
        return *(int*) ((sbyte*) b + 96);
    }

    static internal unsafe void SetGenRadioDisableAt96(CGenRadioOpts* b, int disable)
    {
        *(int*) ((sbyte*) b + 96) = disable;
    }

    static internal unsafe byte GetGenRadioValueAt100(CGenRadioOpts* b)
    {
        return *((byte*) b + 100);
    }

    static internal unsafe void SetGenRadioValueAt100(CGenRadioOpts* b, byte val)
    {
        *((sbyte*) b + 100) = (sbyte) val;
    }

    /// <summary>
    /// The Nc pair at 104 and 108 and the values at 112 and 116 are four adjacent ints. The
    /// accessors for 108 are declared further down, but the slots sit side by side.
    /// </summary>
    static internal unsafe int GetGenRadioNcAt104(CGenRadioOpts* b)
    {
        return *(int*) ((sbyte*) b + 104);
    }

    static internal unsafe void SetGenRadioNcAt104(CGenRadioOpts* b, int nc)
    {
        *(int*) ((sbyte*) b + 104) = nc;
    }

    static internal unsafe int GetGenRadioValueAt112(CGenRadioOpts* b)
    {
        return *(int*) ((sbyte*) b + 112);
    }

    static internal unsafe void SetGenRadioValueAt112(CGenRadioOpts* b, int val)
    {
        *(int*) ((sbyte*) b + 112) = val;
    }

    static internal unsafe int GetGenRadioValueAt116(CGenRadioOpts* b)
    {
        return *(int*) ((sbyte*) b + 116);
    }

    static internal unsafe void SetGenRadioValueAt116(CGenRadioOpts* b, int val)
    {
        *(int*) ((sbyte*) b + 116) = val;
    }

    /// <summary>
    /// Offset 121 pairs with 120. After it comes a two-byte gap and then the int at 124.
    /// </summary>
    static internal unsafe byte GetGenRadioValueAt121(CGenRadioOpts* b)
    {
        return *((byte*) b + 121);
    }

    static internal unsafe void SetGenRadioValueAt121(CGenRadioOpts* b, byte val)
    {
        *((sbyte*) b + 121) = (sbyte) val;
    }

    static internal unsafe int GetGenRadioNcAt108(CGenRadioOpts* b)
    {
        return *(int*) ((sbyte*) b + 108);
    }

    static internal unsafe void SetGenRadioNcAt108(CGenRadioOpts* b, int nc)
    {
        *(int*) ((sbyte*) b + 108) = nc;
    }

    static internal unsafe int GetGenRadioValueAt124(CGenRadioOpts* b)
    {
        return *(int*) ((sbyte*) b + 124);
    }

    static internal unsafe void SetGenRadioValueAt124(CGenRadioOpts* b, int val)
    {
        *(int*) ((sbyte*) b + 124) = val;
    }

    /// <summary>
    /// Bytes 128 and 129 are followed by the CStringAssign slot at 132, which no accessor here
    /// touches.
    /// </summary>
    static internal unsafe byte GetGenRadioEnabledStateAt128(CGenRadioOpts* b)
    {
        return *((byte*) b + 128);
    }

    static internal unsafe void SetGenRadioEnabledStateAt128(CGenRadioOpts* b, byte enabledstate)
    {
        *((sbyte*) b + 128) = (sbyte) enabledstate;
    }

    static internal unsafe byte GetGenRadioValueAt129(CGenRadioOpts* b)
    {
        return *((byte*) b + 129);
    }

    static internal unsafe void SetGenRadioValueAt129(CGenRadioOpts* b, byte val)
    {
        *((sbyte*) b + 129) = (sbyte) val;
    }

    /// <summary>
    /// The Rpt fields are two bytes at 136 and 137 and a ushort at 138, the highest offsets any
    /// GenRadio accessor reaches.
    /// </summary>
    static internal unsafe byte GetGenRadioRptAt136(CGenRadioOpts* b)
    {
        return *((byte*) b + 136);
    }

    static internal unsafe void SetGenRadioRptAt136(CGenRadioOpts* b, byte rpt)
    {
        *((sbyte*) b + 136) = (sbyte) rpt;
    }

    static internal unsafe byte GetGenRadioRptAt137(CGenRadioOpts* b)
    {
        return *((byte*) b + 137);
    }

    static internal unsafe void SetGenRadioRptAt137(CGenRadioOpts* b, byte rpt)
    {
        *((sbyte*) b + 137) = (sbyte) rpt;
    }

    /// <summary>
    /// Reads bytes 138 and 139, the last field CopyGenRadioOpts copies.
    /// </summary>
    static internal unsafe ushort GetGenRadioRptAt138(CGenRadioOpts* b)
    {
        return *(ushort*) ((sbyte*) b + 138);
    }

    static internal unsafe void SetGenRadioRptAt138(CGenRadioOpts* b, ushort rpt)
    {
        *(ushort*) ((sbyte*) b + 138) = rpt;
    }

    /// <summary>
    /// Copies every field of the record from source into b, field by field. The gap bytes (15, 30 to
    /// 31, 61 to 63 and others) and offsets 0 to 3 are not copied. Copying a record onto itself is
    /// harmless, because each field is copied onto its own slot.
    /// </summary>
    static internal unsafe CGenRadioOpts* CopyGenRadioOpts(CGenRadioOpts* b, CGenRadioOpts* source)
    {
        *((sbyte*) b + 4) = *((sbyte*) source + 4);
        *((sbyte*) b + 5) = *((sbyte*) source + 5);
        *((sbyte*) b + 6) = *((sbyte*) source + 6);
        *((sbyte*) b + 7) = *((sbyte*) source + 7);
        *((sbyte*) b + 8) = *((sbyte*) source + 8);
        *((sbyte*) b + 9) = *((sbyte*) source + 9);
        *((sbyte*) b + 10) = *((sbyte*) source + 10);
        *((sbyte*) b + 11) = *((sbyte*) source + 11);
        *((sbyte*) b + 12) = *((sbyte*) source + 12);
        *((sbyte*) b + 13) = *((sbyte*) source + 13);
        *((sbyte*) b + 14) = *((sbyte*) source + 14);
        *(ushort*) ((sbyte*) b + 16) = *(ushort*) ((sbyte*) source + 16);
        *(ushort*) ((sbyte*) b + 18) = *(ushort*) ((sbyte*) source + 18);
        *(ushort*) ((sbyte*) b + 20) = *(ushort*) ((sbyte*) source + 20);
        *(ushort*) ((sbyte*) b + 22) = *(ushort*) ((sbyte*) source + 22);
        *(ushort*) ((sbyte*) b + 24) = *(ushort*) ((sbyte*) source + 24);
        *(ushort*) ((sbyte*) b + 26) = *(ushort*) ((sbyte*) source + 26);
        *((sbyte*) b + 28) = *((sbyte*) source + 28);
        *((sbyte*) b + 29) = *((sbyte*) source + 29);
        // The four-byte slots at 32, 36, 40, 44, 48 and 132 go through CStringAssign instead of a raw copy.
        // Replacing these calls with plain byte copies would bypass whatever CStringAssign does for that
        // slot type.
        CStringAssign((ATL.be*) ((sbyte*) b + 32), (ATL.be*) ((sbyte*) source + 32));
        CStringAssign((ATL.be*) ((sbyte*) b + 36), (ATL.be*) ((sbyte*) source + 36));
        CStringAssign((ATL.be*) ((sbyte*) b + 40), (ATL.be*) ((sbyte*) source + 40));
        CStringAssign((ATL.be*) ((sbyte*) b + 44), (ATL.be*) ((sbyte*) source + 44));
        CStringAssign((ATL.be*) ((sbyte*) b + 48), (ATL.be*) ((sbyte*) source + 48));
        *((sbyte*) b + 52) = *((sbyte*) source + 52);
        *((sbyte*) b + 53) = *((sbyte*) source + 53);
        *((sbyte*) b + 54) = *((sbyte*) source + 54);
        *((sbyte*) b + 55) = *((sbyte*) source + 55);
        *((sbyte*) b + 56) = *((sbyte*) source + 56);
        *((sbyte*) b + 57) = *((sbyte*) source + 57);
        *((sbyte*) b + 58) = *((sbyte*) source + 58);
        *((sbyte*) b + 59) = *((sbyte*) source + 59);
        *((sbyte*) b + 60) = *((sbyte*) source + 60);
        *(int*) ((sbyte*) b + 64) = *(int*) ((sbyte*) source + 64);
        *(int*) ((sbyte*) b + 68) = *(int*) ((sbyte*) source + 68);
        *(int*) ((sbyte*) b + 72) = *(int*) ((sbyte*) source + 72);
        *(int*) ((sbyte*) b + 76) = *(int*) ((sbyte*) source + 76);
        *((sbyte*) b + 80) = *((sbyte*) source + 80);
        *(int*) ((sbyte*) b + 84) = *(int*) ((sbyte*) source + 84);
        *(int*) ((sbyte*) b + 88) = *(int*) ((sbyte*) source + 88);
        *((sbyte*) b + 92) = *((sbyte*) source + 92);
        *(int*) ((sbyte*) b + 96) = *(int*) ((sbyte*) source + 96);
        *((sbyte*) b + 100) = *((sbyte*) source + 100);
        *(int*) ((sbyte*) b + 104) = *(int*) ((sbyte*) source + 104);
        *(int*) ((sbyte*) b + 108) = *(int*) ((sbyte*) source + 108);
        *(int*) ((sbyte*) b + 112) = *(int*) ((sbyte*) source + 112);
        *(int*) ((sbyte*) b + 116) = *(int*) ((sbyte*) source + 116);
        *((sbyte*) b + 120) = *((sbyte*) source + 120);
        *((sbyte*) b + 121) = *((sbyte*) source + 121);
        *(int*) ((sbyte*) b + 124) = *(int*) ((sbyte*) source + 124);
        *((sbyte*) b + 128) = *((sbyte*) source + 128);
        *((sbyte*) b + 129) = *((sbyte*) source + 129);
        // The last CStringAssign-handled slot sits between the byte at 129 and the byte at 136. It must stay
        // in this copy if the fields around it move.
        CStringAssign((ATL.be*) ((sbyte*) b + 132), (ATL.be*) ((sbyte*) source + 132));
        *((sbyte*) b + 136) = *((sbyte*) source + 136);
        *((sbyte*) b + 137) = *((sbyte*) source + 137);
        *(ushort*) ((sbyte*) b + 138) = *(ushort*) ((sbyte*) source + 138);
        // Returns the destination so callers can chain the copy like an assignment.
        return b;
    }

    /// <summary>
    /// The body is empty. The Kmc copy routines only move plain values, so nothing needs releasing.
    /// </summary>
    static internal unsafe void DestroyKmcOpts(CKmcOpts* b)
    {
    }

    /// <summary>
    /// Copies bytes 4 and 5, the two-byte value at 6, and bytes 8 to 10, then returns b. Offset 11,
    /// inside the 12 bytes DeleteKmcOpts passes, is not copied.
    /// </summary>
    static internal unsafe CKmcOpts* CopyConstructKmcOpts(CKmcOpts* b, CKmcOpts* source)
    {
        *((sbyte*) b + 4) = *((sbyte*) source + 4);
        *((sbyte*) b + 5) = *((sbyte*) source + 5);
        *(ushort*) ((sbyte*) b + 6) = *(ushort*) ((sbyte*) source + 6);
        *((sbyte*) b + 8) = *((sbyte*) source + 8);
        *((sbyte*) b + 9) = *((sbyte*) source + 9);
        *((sbyte*) b + 10) = *((sbyte*) source + 10);
        return b;
    }

    /// <summary>
    /// Follows the same steps as the copy constructor. Copying a record onto itself leaves it
    /// unchanged.
    /// </summary>
    static internal unsafe CKmcOpts* AssignKmcOpts(CKmcOpts* b, CKmcOpts* source)
    {
        *((sbyte*) b + 4) = *((sbyte*) source + 4);
        *((sbyte*) b + 5) = *((sbyte*) source + 5);
        *(ushort*) ((sbyte*) b + 6) = *(ushort*) ((sbyte*) source + 6);
        *((sbyte*) b + 8) = *((sbyte*) source + 8);
        *((sbyte*) b + 9) = *((sbyte*) source + 9);
        *((sbyte*) b + 10) = *((sbyte*) source + 10);
        return b;
    }

    /// <summary>
    /// Uses the same gating as the other Delete methods, with 0xC as the size for the sized delete.
    /// </summary>
    static internal unsafe void* DeleteKmcOpts(CKmcOpts* b, uint flags)
    {
        if ( (flags & 1) != 0U )
        {
            if ( (flags & 4) == 0U )
            {
                delete((void*) b);
            }
            else
            {
                delete((void*) b, 0xCU);
            }
        }
        return b;
    }

    /// <summary>
    /// The body is empty, as for the other records made only of plain values.
    /// </summary>
    static internal unsafe void DestroyKpcOpts(CKpcOpts* b)
    {
    }

    /// <summary>
    /// The Kpc record has just two copied bytes, 4 and 5. DeleteKpcOpts passes 8 as its size, so
    /// bytes 6 and 7 of b stay as they were.
    /// </summary>
    static internal unsafe CKpcOpts* CopyConstructKpcOpts(CKpcOpts* b, CKpcOpts* source)
    {
        *((sbyte*) b + 4) = *((sbyte*) source + 4);
        *((sbyte*) b + 5) = *((sbyte*) source + 5);
        return b;
    }

    /// <summary>
    /// Performs the same two-byte copy as the copy constructor and returns b.
    /// </summary>
    static internal unsafe CKpcOpts* AssignKpcOpts(CKpcOpts* b, CKpcOpts* source)
    {
        *((sbyte*) b + 4) = *((sbyte*) source + 4);
        *((sbyte*) b + 5) = *((sbyte*) source + 5);
        return b;
    }

    /// <summary>
    /// The value-1 bit frees the record, and the value-4 bit chooses the sized delete with 8.
    /// </summary>
    static internal unsafe void* DeleteKpcOpts(CKpcOpts* b, uint flags)
    {
        if ( (flags & 1) != 0U )
        {
            if ( (flags & 4) == 0U )
            {
                delete((void*) b);
            }
            else
            {
                delete((void*) b, 8U);
            }
        }
        return b;
    }

    /// <summary>
    /// State at 4 is a single byte and Add at 6 is a ushort. Byte 5 between them is used by no
    /// accessor here.
    /// </summary>
    static internal unsafe byte GetProFileState(CProFileOpts* b)
    {
        return *((byte*) b + 4);
    }

    static internal unsafe void SetProFileState(CProFileOpts* b, byte state)
    {
        *((sbyte*) b + 4) = (sbyte) state;
    }

    static internal unsafe ushort GetProFileAdd(CProFileOpts* b)
    {
        return *(ushort*) ((sbyte*) b + 6);
    }

    /// <summary>
    /// Stores the full 16 bits at 6 and 7, so values up to 65535 round-trip through GetProFileAdd.
    /// </summary>
    static internal unsafe void SetProFileAdd(CProFileOpts* b, ushort @add)
    {
        *(ushort*) ((sbyte*) b + 6) = @add;
    }

    /// <summary>
    /// The body is empty, since both ProFile fields are plain values.
    /// </summary>
    static internal unsafe void DestroyProFileOpts(CProFileOpts* b)
    {
    }

    /// <summary>
    /// Copies only the byte at 4 and the ushort at 6, then returns b. Byte 5 and offsets 0 to 3 are
    /// not touched.
    /// </summary>
    static internal unsafe CProFileOpts* CopyProFileOpts(CProFileOpts* b, CProFileOpts* source)
    {
        *((sbyte*) b + 4) = *((sbyte*) source + 4);
        *(ushort*) ((sbyte*) b + 6) = *(ushort*) ((sbyte*) source + 6);
        return b;
    }

    /// <summary>
    /// The MultiTone plain fields start at 40, after the nine CStringAssign slots. The byte at 40
    /// and the ushort at 42 leave byte 41 unused.
    /// </summary>
    static internal unsafe byte GetMultiToneWaitAt40(CMultiToneOpts* b)
    {
        return *((byte*) b + 40);
    }

    static internal unsafe void SetMultiToneWaitAt40(CMultiToneOpts* b, byte wait)
    {
        *((sbyte*) b + 40) = (sbyte) wait;
    }

    static internal unsafe ushort GetMultiToneWaitAt42(CMultiToneOpts* b)
    {
        return *(ushort*) ((sbyte*) b + 42);
    }

    static internal unsafe void SetMultiToneWaitAt42(CMultiToneOpts* b, ushort wait)
    {
        *(ushort*) ((sbyte*) b + 42) = wait;
    }

    /// <summary>
    /// Retries at 44 and Time at 46 are adjacent ushorts, each written whole by its setter.
    /// </summary>
    static internal unsafe ushort GetMultiToneRetries(CMultiToneOpts* b)
    {
        return *(ushort*) ((sbyte*) b + 44);
    }

    static internal unsafe void SetMultiToneRetries(CMultiToneOpts* b, ushort retries)
    {
        *(ushort*) ((sbyte*) b + 44) = retries;
    }

    static internal unsafe ushort GetMultiToneTime(CMultiToneOpts* b)
    {
        return *(ushort*) ((sbyte*) b + 46);
    }

    static internal unsafe void SetMultiToneTime(CMultiToneOpts* b, ushort time)
    {
        *(ushort*) ((sbyte*) b + 46) = time;
    }

    /// <summary>
    /// Home at 48 is the last plain byte before the CStringAssign slots at 52 and 56. Bytes 49 to
    /// 51 belong to no accessor.
    /// </summary>
    static internal unsafe byte GetMultiToneHome(CMultiToneOpts* b)
    {
        return *((byte*) b + 48);
    }

    static internal unsafe void SetMultiToneHome(CMultiToneOpts* b, byte home)
    {
        *((sbyte*) b + 48) = (sbyte) home;
    }

    /// <summary>
    /// The three Enabled bytes at 60, 61 and 62, together with Beep at 63, fill one four-byte run.
    /// Each setter changes only its own byte.
    /// </summary>
    static internal unsafe byte GetMultiToneEnabledAt60(CMultiToneOpts* b)
    {
        return *((byte*) b + 60);
    }

    static internal unsafe void SetMultiToneEnabledAt60(CMultiToneOpts* b, byte en)
    {
        *((sbyte*) b + 60) = (sbyte) en;
    }

    static internal unsafe byte GetMultiToneEnabledAt61(CMultiToneOpts* b)
    {
        return *((byte*) b + 61);
    }

    static internal unsafe void SetMultiToneEnabledAt61(CMultiToneOpts* b, byte en)
    {
        *((sbyte*) b + 61) = (sbyte) en;
    }

    static internal unsafe byte GetMultiToneEnabledAt62(CMultiToneOpts* b)
    {
        return *((byte*) b + 62);
    }

    static internal unsafe void SetMultiToneEnabledAt62(CMultiToneOpts* b, byte en)
    {
        *((sbyte*) b + 62) = (sbyte) en;
    }

    static internal unsafe byte GetMultiToneBeep(CMultiToneOpts* b)
    {
        return *((byte*) b + 63);
    }

    static internal unsafe void SetMultiToneBeep(CMultiToneOpts* b, byte beep)
    {
        *((sbyte*) b + 63) = (sbyte) beep;
    }

    /// <summary>
    /// Gap is a ushort at 64 and Station is a byte at 66. Offset 66 is the highest one
    /// CopyMultiToneOpts copies.
    /// </summary>
    static internal unsafe ushort GetMultiToneGap(CMultiToneOpts* b)
    {
        return *(ushort*) ((sbyte*) b + 64);
    }

    static internal unsafe void SetMultiToneGap(CMultiToneOpts* b, ushort gap)
    {
        *(ushort*) ((sbyte*) b + 64) = gap;
    }

    static internal unsafe byte GetMultiToneStation(CMultiToneOpts* b)
    {
        return *((byte*) b + 66);
    }

    static internal unsafe void SetMultiToneStation(CMultiToneOpts* b, byte station)
    {
        *((sbyte*) b + 66) = (sbyte) station;
    }

    /// <summary>
    /// Offsets 4 to 36 are nine consecutive four-byte slots, and 52 and 56 are two more. All of
    /// them are copied through CStringAssign. The plain values in between are copied directly. Offsets 0 to 3
    /// of b are not touched.
    /// </summary>
    static internal unsafe CMultiToneOpts* CopyMultiToneOpts(CMultiToneOpts* b, CMultiToneOpts* source)
    {
        // The order of the CStringAssign calls follows the layout from low to high offsets. Each call
        // handles exactly one four-byte slot.
        CStringAssign((ATL.be*) ((sbyte*) b + 4), (ATL.be*) ((sbyte*) source + 4));
        CStringAssign((ATL.be*) ((sbyte*) b + 8), (ATL.be*) ((sbyte*) source + 8));
        CStringAssign((ATL.be*) ((sbyte*) b + 12), (ATL.be*) ((sbyte*) source + 12));
        CStringAssign((ATL.be*) ((sbyte*) b + 16), (ATL.be*) ((sbyte*) source + 16));
        CStringAssign((ATL.be*) ((sbyte*) b + 20), (ATL.be*) ((sbyte*) source + 20));
        CStringAssign((ATL.be*) ((sbyte*) b + 24), (ATL.be*) ((sbyte*) source + 24));
        CStringAssign((ATL.be*) ((sbyte*) b + 28), (ATL.be*) ((sbyte*) source + 28));
        CStringAssign((ATL.be*) ((sbyte*) b + 32), (ATL.be*) ((sbyte*) source + 32));
        CStringAssign((ATL.be*) ((sbyte*) b + 36), (ATL.be*) ((sbyte*) source + 36));
        *((sbyte*) b + 40) = *((sbyte*) source + 40);
        *(ushort*) ((sbyte*) b + 42) = *(ushort*) ((sbyte*) source + 42);
        *(ushort*) ((sbyte*) b + 44) = *(ushort*) ((sbyte*) source + 44);
        *(ushort*) ((sbyte*) b + 46) = *(ushort*) ((sbyte*) source + 46);
        *((sbyte*) b + 48) = *((sbyte*) source + 48);
        // These two slots sit after the plain run from 40 to 48. They are copied in the same
        // low-to-high order as the others.
        CStringAssign((ATL.be*) ((sbyte*) b + 52), (ATL.be*) ((sbyte*) source + 52));
        CStringAssign((ATL.be*) ((sbyte*) b + 56), (ATL.be*) ((sbyte*) source + 56));
        *((sbyte*) b + 60) = *((sbyte*) source + 60);
        *((sbyte*) b + 61) = *((sbyte*) source + 61);
        *((sbyte*) b + 62) = *((sbyte*) source + 62);
        *((sbyte*) b + 63) = *((sbyte*) source + 63);
        *(ushort*) ((sbyte*) b + 64) = *(ushort*) ((sbyte*) source + 64);
        *((sbyte*) b + 66) = *((sbyte*) source + 66);
        // Returns the destination pointer, as the other copy routines do.
        return b;
    }

    /// <summary>
    /// Both four-byte slots of this record, at 4 and 8, are copied through CStringAssign. Nothing else in the
    /// record is copied.
    /// </summary>
    static internal unsafe CCallId* CopyCallId(CCallId* b, CCallId* source)
    {
        CStringAssign((ATL.be*) ((sbyte*) b + 4), (ATL.be*) ((sbyte*) source + 4));
        CStringAssign((ATL.be*) ((sbyte*) b + 8), (ATL.be*) ((sbyte*) source + 8));
        // Returns b, so the call can be chained like the other copy routines.
        return b;
    }

    /// <summary>
    /// Reads four bytes at 16 as an int and keeps only the low 16 bits. For example, a stored
    /// 0x00012345 comes back as 0x2345, and a stored -1 comes back as 65535.
    /// </summary>
    static internal unsafe ushort GetGestarCallsValueAt16(CGestarCalls* b)
    {
        return (ushort) (*(int*) ((sbyte*) b + 16));
    }
}
