/*
 * Reads, writes, copies and frees fields of native option records by adding a fixed byte offset to
 * the record's base pointer and dereferencing at a set width: byte, ushort, int or double. Each
 * getter and its matching setter use the same offset, so a value written through one is read back
 * by the other, apart from the narrowing or reinterpreting noted below. The Copy and Assign
 * routines move fields one at a time from source to destination, pass selected fields to
 * Module1.CStringAssign, and return the destination pointer. The Delete routines use a flags word
 * to decide whether to release memory. No state is kept between calls, and nothing here checks the
 * pointers for null or the indexes for range.
 */
using System.Runtime.InteropServices;

    internal partial class Module1
    {
        /// <summary>
        /// Type99 table slots are spaced 40 bytes apart and the first starts at offset 8, so the
        /// address is base + 8 + index × 40; index 2 gives offset 88. The multiplication is done in
        /// 64 bits, and the index is not range-checked. Slots 0, 1 and 2 end exactly at offset 128,
        /// where the reset value lives, so index 3 would address that field. The returned pointer
        /// points into the record itself, so writes through it change the record.
        /// </summary>
        internal static unsafe CT99* GetType99Table(CType99Opts* b, int index)
        {
            return (CT99*)((ulong)((long)b) + (ulong)(index * 40L + 8L));
        }

        /// <summary>
        /// Computes the same slot address as GetType99Table and passes it, with t99Table, to
        /// Module1.qrl instead of storing a pointer, so what qrl does with the two arguments
        /// decides how the slot is filled. Keep the offset formula identical in both methods, or
        /// the getter and setter will address different slots.
        /// </summary>
        internal static unsafe void SetType99Table(CType99Opts* b, int index, CT99* t99Table)
        {
            Module1.qrl((CT99*)((ulong)((long)b) + (ulong)(index * 40L + 8L)), t99Table);
        }

        /// <summary>
        /// The reset value is a 16-bit field at offset 128, just past the three table slots that
        /// start at 8 with a 40-byte stride.
        /// </summary>
        internal static unsafe ushort GetType99Reset(CType99Opts* b)
        {
            return *(ushort*)((ulong)((long)b) + 128UL);
        }

        /// <summary>
        /// Writes only the two bytes at 128; the table slots before it are left untouched.
        /// </summary>
        internal static unsafe void SetType99Reset(CType99Opts* b, ushort reset)
        {
            *(ushort*)((ulong)((long)b) + 128UL) = reset;
        }

        /// <summary>
        /// GEstar layout used by this group: bytes at 4 and 5, 16-bit values at 6 and 8, string
        /// fields at 12 and 16 handled only by the copy routine, a 16-bit id at 20, a double at 24,
        /// single bytes at 32 to 36, a 16-bit id at 38, the extended-id switch at 40, a 32-bit
        /// extended id at 44, a byte at 48, string fields at 52 and 56, bytes at 60 and 61, and a
        /// 32-bit parameter at 64. Getters return the stored byte as is, so a flag set to 2 reads
        /// back as 2, not 1.
        /// </summary>
        internal static unsafe byte GetGEstarEnabled(CGEstarOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 4UL);
        }

        internal static unsafe void SetGEstarEnabled(CGEstarOpts* b, byte en)
        {
            *(byte*)((ulong)((long)b) + 4UL) = en;
        }

        /// <summary>
        /// The secondary-enabled byte at 5 is independent of the enabled byte at 4; setting one
        /// does not change the other.
        /// </summary>
        internal static unsafe byte GetGEstarSecondaryEnabled(CGEstarOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 5UL);
        }

        internal static unsafe void SetGEstarSecondaryEnabled(CGEstarOpts* b, byte en)
        {
            *(byte*)((ulong)((long)b) + 5UL) = en;
        }

        /// <summary>
        /// The enable flags are read and written as one 16-bit word; any bit packing inside it is
        /// left to the caller.
        /// </summary>
        internal static unsafe ushort GetGEstarEnableFlags(CGEstarOpts* b)
        {
            return *(ushort*)((ulong)((long)b) + 6UL);
        }

        internal static unsafe void SetGEstarEnableFlags(CGEstarOpts* b, ushort en)
        {
            *(ushort*)((ulong)((long)b) + 6UL) = en;
        }

        /// <summary>
        /// The GEstar value is a 16-bit field at 8. Because the setter takes a ushort, values above
        /// 65535 cannot be passed in.
        /// </summary>
        internal static unsafe ushort GetGEstarValue(CGEstarOpts* b)
        {
            return *(ushort*)((ulong)((long)b) + 8UL);
        }

        internal static unsafe void SetGEstarValue(CGEstarOpts* b, ushort gestar)
        {
            *(ushort*)((ulong)((long)b) + 8UL) = gestar;
        }

        /// <summary>
        /// This 16-bit id at 20 shares a role with the 32-bit id at 44. GetGEstarUnitId and
        /// SetGEstarUnitId use the byte at 40 to choose between them, while this accessor reads or
        /// writes offset 20 whatever that byte holds.
        /// </summary>
        internal static unsafe ushort GetGEstarId(CGEstarOpts* b)
        {
            return *(ushort*)((ulong)((long)b) + 20UL);
        }

        internal static unsafe void SetGEstarId(CGEstarOpts* b, ushort id)
        {
            *(ushort*)((ulong)((long)b) + 20UL) = id;
        }

        /// <summary>
        /// The delay is an 8-byte double spanning offsets 24 to 31, ending where the silent byte at
        /// 32 begins.
        /// </summary>
        internal static unsafe double GetGEstarDelay(CGEstarOpts* b)
        {
            return *(double*)((ulong)((long)b) + 24UL);
        }

        internal static unsafe void SetGEstarDelay(CGEstarOpts* b, double delay)
        {
            *(double*)((ulong)((long)b) + 24UL) = delay;
        }

        /// <summary>
        /// Offsets 32 to 36 hold five consecutive single bytes (silent, repeat, number, zone,
        /// troop), packed right after the delay double.
        /// </summary>
        internal static unsafe byte GetGEstarSilent(CGEstarOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 32UL);
        }

        internal static unsafe void SetGEstarSilent(CGEstarOpts* b, byte silent)
        {
            *(byte*)((ulong)((long)b) + 32UL) = silent;
        }

        internal static unsafe byte GetGEstarRepeat(CGEstarOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 33UL);
        }

        internal static unsafe void SetGEstarRepeat(CGEstarOpts* b, byte rpt)
        {
            *(byte*)((ulong)((long)b) + 33UL) = rpt;
        }

        internal static unsafe byte GetGEstarNumber(CGEstarOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 34UL);
        }

        internal static unsafe void SetGEstarNumber(CGEstarOpts* b, byte num)
        {
            *(byte*)((ulong)((long)b) + 34UL) = num;
        }

        internal static unsafe byte GetGEstarZone(CGEstarOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 35UL);
        }

        internal static unsafe void SetGEstarZone(CGEstarOpts* b, byte zone)
        {
            *(byte*)((ulong)((long)b) + 35UL) = zone;
        }

        internal static unsafe byte GetGEstarTroop(CGEstarOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 36UL);
        }

        internal static unsafe void SetGEstarTroop(CGEstarOpts* b, byte troop)
        {
            *(byte*)((ulong)((long)b) + 36UL) = troop;
        }

        /// <summary>
        /// The secondary id at 38 is a separate 16-bit field; the unit-id selection by the byte at
        /// 40 does not involve it.
        /// </summary>
        internal static unsafe ushort GetGEstarSecondaryId(CGEstarOpts* b)
        {
            return *(ushort*)((ulong)((long)b) + 38UL);
        }

        internal static unsafe void SetGEstarSecondaryId(CGEstarOpts* b, ushort id)
        {
            *(ushort*)((ulong)((long)b) + 38UL) = id;
        }

        /// <summary>
        /// The byte at 40 is the switch that GetGEstarUnitId and SetGEstarUnitId test. Changing it
        /// here neither moves nor clears either stored id, so an id written under the other setting
        /// stays where it was.
        /// </summary>
        internal static unsafe byte GetGEstarExtendedIdEnabled(CGEstarOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 40UL);
        }

        internal static unsafe void SetGEstarExtendedIdEnabled(CGEstarOpts* b, byte en)
        {
            *(byte*)((ulong)((long)b) + 40UL) = en;
        }

        /// <summary>
        /// Reading this directly bypasses the switch at 40. While that switch is 0, SetGEstarUnitId
        /// leaves this field at 0.
        /// </summary>
        internal static unsafe int GetGEstarExtendedId(CGEstarOpts* b)
        {
            return *(int*)((ulong)((long)b) + 44UL);
        }

        internal static unsafe void SetGEstarExtendedId(CGEstarOpts* b, int id)
        {
            *(int*)((ulong)((long)b) + 44UL) = id;
        }

        /// <summary>
        /// The byte at 48 follows the 32-bit extended id at 44 to 47; the string field copied at 52
        /// comes next.
        /// </summary>
        internal static unsafe byte GetGEstarOptionEnabled(CGEstarOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 48UL);
        }

        internal static unsafe void SetGEstarOptionEnabled(CGEstarOpts* b, byte en)
        {
            *(byte*)((ulong)((long)b) + 48UL) = en;
        }

        /// <summary>
        /// Returns the unit id that the switch byte at 40 marks as active: the 32-bit value at 44
        /// when the byte is nonzero, otherwise the 16-bit value at 20 widened to int. With the
        /// switch at 1 and 70000 at 44 the result is 70000; with the switch at 0 and 300 at 20 it
        /// is 300.
        /// </summary>
        internal static unsafe int GetGEstarUnitId(CGEstarOpts* b)
        {
            int result;
            // Any nonzero byte counts as set, not only 1.
            if (*(byte*)((ulong)((long)b) + 40UL) != 0)
            {
                result = *(int*)((ulong)((long)b) + 44UL);
            }
            else
            {
                // The field is read as unsigned, so a stored 0xFFFF comes back as 65535, never as
                // -1.
                result = *(ushort*)((ulong)((long)b) + 20UL);
            }
            return result;
        }

        /// <summary>
        /// Writes id into the field the switch at 40 selects and zeroes the other, so afterwards at
        /// most one of offsets 20 and 44 is nonzero. The switch therefore has to be set before this
        /// call. Flipping it afterwards makes GetGEstarUnitId read the zeroed field and return 0.
        /// </summary>
        internal static unsafe void SetGEstarUnitId(CGEstarOpts* b, int id)
        {
            // In the 16-bit branch the id keeps only its low 16 bits. For example, 70000 is stored
            // as 4464 (70000 − 65536), and -1 is stored as 0xFFFF, which GetGEstarUnitId then
            // returns as 65535.
            if (*(byte*)((ulong)((long)b) + 40UL) != 0)
            {
                *(int*)((ulong)((long)b) + 44UL) = id;
                *(short*)((ulong)((long)b) + 20UL) = 0;
            }
            else
            {
                *(short*)((ulong)((long)b) + 20UL) = (short)id;
                *(int*)((ulong)((long)b) + 44UL) = 0;
            }
        }

        /// <summary>
        /// Tone and tone option are single bytes at 60 and 61, directly after the string field at
        /// 56 that is copied through CStringAssign.
        /// </summary>
        internal static unsafe byte GetGEstarTone(CGEstarOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 60UL);
        }

        internal static unsafe void SetGEstarTone(CGEstarOpts* b, byte tone)
        {
            *(byte*)((ulong)((long)b) + 60UL) = tone;
        }

        internal static unsafe byte GetGEstarToneOption(CGEstarOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 61UL);
        }

        internal static unsafe void SetGEstarToneOption(CGEstarOpts* b, byte val)
        {
            *(byte*)((ulong)((long)b) + 61UL) = val;
        }

        /// <summary>
        /// Reads the 32-bit value at 64, the last field CopyGEstarOpts copies.
        /// </summary>
        internal static unsafe int GetGEstarParameter(CGEstarOpts* b)
        {
            return *(int*)((ulong)((long)b) + 64UL);
        }

        /// <summary>
        /// Copies each listed GEstar field from source to b, from offset 4 through 64, each at its
        /// own width. Bytes no field covers keep their old values in b: offsets 0 to 3 and the gaps
        /// at 10–11, 22–23, 37, 41–43, 49–51 and 62–63.
        /// </summary>
        internal static unsafe CGEstarOpts* CopyGEstarOpts(CGEstarOpts* b, CGEstarOpts* source)
        {
            *(byte*)((ulong)((long)b) + 4UL) = *(byte*)((ulong)((long)source) + 4UL);
            *(byte*)((ulong)((long)b) + 5UL) = *(byte*)((ulong)((long)source) + 5UL);
            *(ushort*)((ulong)((long)b) + 6UL) = *(ushort*)((ulong)((long)source) + 6UL);
            *(ushort*)((ulong)((long)b) + 8UL) = *(ushort*)((ulong)((long)source) + 8UL);
            // The fields at 12 and 16 (and at 52 and 56 further down) are copied through CStringAssign
            // rather than by raw value, so any per-field copy behaviour CStringAssign has is kept. Replacing
            // these calls with a plain 4-byte copy would bypass it.
            Module1.CStringAssign((ATL.be*)((ulong)((long)b) + 12UL), (ATL.be*)((ulong)((long)source) + 12UL));
            Module1.CStringAssign((ATL.be*)((ulong)((long)b) + 16UL), (ATL.be*)((ulong)((long)source) + 16UL));
            *(ushort*)((ulong)((long)b) + 20UL) = *(ushort*)((ulong)((long)source) + 20UL);
            *(double*)((ulong)((long)b) + 24UL) = *(double*)((ulong)((long)source) + 24UL);
            *(byte*)((ulong)((long)b) + 32UL) = *(byte*)((ulong)((long)source) + 32UL);
            *(byte*)((ulong)((long)b) + 33UL) = *(byte*)((ulong)((long)source) + 33UL);
            *(byte*)((ulong)((long)b) + 34UL) = *(byte*)((ulong)((long)source) + 34UL);
            *(byte*)((ulong)((long)b) + 35UL) = *(byte*)((ulong)((long)source) + 35UL);
            *(byte*)((ulong)((long)b) + 36UL) = *(byte*)((ulong)((long)source) + 36UL);
            *(ushort*)((ulong)((long)b) + 38UL) = *(ushort*)((ulong)((long)source) + 38UL);
            *(byte*)((ulong)((long)b) + 40UL) = *(byte*)((ulong)((long)source) + 40UL);
            *(int*)((ulong)((long)b) + 44UL) = *(int*)((ulong)((long)source) + 44UL);
            *(byte*)((ulong)((long)b) + 48UL) = *(byte*)((ulong)((long)source) + 48UL);
            Module1.CStringAssign((ATL.be*)((ulong)((long)b) + 52UL), (ATL.be*)((ulong)((long)source) + 52UL));
            Module1.CStringAssign((ATL.be*)((ulong)((long)b) + 56UL), (ATL.be*)((ulong)((long)source) + 56UL));
            *(byte*)((ulong)((long)b) + 60UL) = *(byte*)((ulong)((long)source) + 60UL);
            *(byte*)((ulong)((long)b) + 61UL) = *(byte*)((ulong)((long)source) + 61UL);
            *(int*)((ulong)((long)b) + 64UL) = *(int*)((ulong)((long)source) + 64UL);
            // Returns the destination so the call can be used like an assignment result; source is
            // only read.
            return b;
        }

        /// <summary>
        /// The Kmc variant uses a different layout from CGEstarOpts. Here the CStringAssign-copied fields are
        /// at 4, 32 and 36, and the double sits at 16, not 24. The two copy routines cannot be used
        /// interchangeably.
        /// </summary>
        internal static unsafe CKmcGEstarOpts* CopyKmcGEstarOpts(CKmcGEstarOpts* b, CKmcGEstarOpts* source)
        {
            // Kmc layout: string fields at 4, 32 and 36, 16-bit values at 8 and 10, a double at
            // 16, single bytes 24 to 29, a byte at 40 and a 16-bit value at 42. Bytes 0–3, 12–15,
            // 30–31 and 41 of b are left untouched.
            Module1.CStringAssign((ATL.be*)((ulong)((long)b) + 4UL), (ATL.be*)((ulong)((long)source) + 4UL));
            *(ushort*)((ulong)((long)b) + 8UL) = *(ushort*)((ulong)((long)source) + 8UL);
            *(ushort*)((ulong)((long)b) + 10UL) = *(ushort*)((ulong)((long)source) + 10UL);
            *(double*)((ulong)((long)b) + 16UL) = *(double*)((ulong)((long)source) + 16UL);
            *(byte*)((ulong)((long)b) + 24UL) = *(byte*)((ulong)((long)source) + 24UL);
            *(byte*)((ulong)((long)b) + 25UL) = *(byte*)((ulong)((long)source) + 25UL);
            *(byte*)((ulong)((long)b) + 26UL) = *(byte*)((ulong)((long)source) + 26UL);
            *(byte*)((ulong)((long)b) + 27UL) = *(byte*)((ulong)((long)source) + 27UL);
            *(byte*)((ulong)((long)b) + 28UL) = *(byte*)((ulong)((long)source) + 28UL);
            *(byte*)((ulong)((long)b) + 29UL) = *(byte*)((ulong)((long)source) + 29UL);
            Module1.CStringAssign((ATL.be*)((ulong)((long)b) + 32UL), (ATL.be*)((ulong)((long)source) + 32UL));
            Module1.CStringAssign((ATL.be*)((ulong)((long)b) + 36UL), (ATL.be*)((ulong)((long)source) + 36UL));
            *(byte*)((ulong)((long)b) + 40UL) = *(byte*)((ulong)((long)source) + 40UL);
            *(ushort*)((ulong)((long)b) + 42UL) = *(ushort*)((ulong)((long)source) + 42UL);
            // Returns b, the destination, after the listed fields have been copied.
            return b;
        }

        /// <summary>
        /// Performs the same field-by-field transfer as CopyKmcGEstarOpts, offset for offset and in
        /// the same order, and returns b. A change to one routine's field list needs the same
        /// change in the other, or the two will disagree on what is copied.
        /// </summary>
        internal static unsafe CKmcGEstarOpts* AssignKmcGEstarOpts(CKmcGEstarOpts* b, CKmcGEstarOpts* source)
        {
            Module1.CStringAssign((ATL.be*)((ulong)((long)b) + 4UL), (ATL.be*)((ulong)((long)source) + 4UL));
            *(ushort*)((ulong)((long)b) + 8UL) = *(ushort*)((ulong)((long)source) + 8UL);
            *(ushort*)((ulong)((long)b) + 10UL) = *(ushort*)((ulong)((long)source) + 10UL);
            *(double*)((ulong)((long)b) + 16UL) = *(double*)((ulong)((long)source) + 16UL);
            *(byte*)((ulong)((long)b) + 24UL) = *(byte*)((ulong)((long)source) + 24UL);
            *(byte*)((ulong)((long)b) + 25UL) = *(byte*)((ulong)((long)source) + 25UL);
            *(byte*)((ulong)((long)b) + 26UL) = *(byte*)((ulong)((long)source) + 26UL);
            *(byte*)((ulong)((long)b) + 27UL) = *(byte*)((ulong)((long)source) + 27UL);
            *(byte*)((ulong)((long)b) + 28UL) = *(byte*)((ulong)((long)source) + 28UL);
            *(byte*)((ulong)((long)b) + 29UL) = *(byte*)((ulong)((long)source) + 29UL);
            Module1.CStringAssign((ATL.be*)((ulong)((long)b) + 32UL), (ATL.be*)((ulong)((long)source) + 32UL));
            Module1.CStringAssign((ATL.be*)((ulong)((long)b) + 36UL), (ATL.be*)((ulong)((long)source) + 36UL));
            *(byte*)((ulong)((long)b) + 40UL) = *(byte*)((ulong)((long)source) + 40UL);
            *(ushort*)((ulong)((long)b) + 42UL) = *(ushort*)((ulong)((long)source) + 42UL);
            return b;
        }

        /// <summary>
        /// Encoder tone layout: frequency as a double at 8, then a 16-bit length at 16 and a 16-bit
        /// delay at 18, packed right after the double's eight bytes.
        /// </summary>
        internal static unsafe double GetEncToneFrequency(CEncTones* b)
        {
            return *(double*)((ulong)((long)b) + 8UL);
        }

        internal static unsafe void SetEncToneFrequency(CEncTones* b, double freq)
        {
            *(double*)((ulong)((long)b) + 8UL) = freq;
        }

        /// <summary>
        /// Length is an unsigned 16-bit value, ranging from 0 to 65535.
        /// </summary>
        internal static unsafe ushort GetEncToneLength(CEncTones* b)
        {
            return *(ushort*)((ulong)((long)b) + 16UL);
        }

        internal static unsafe void SetEncToneLength(CEncTones* b, ushort len)
        {
            *(ushort*)((ulong)((long)b) + 16UL) = len;
        }

        /// <summary>
        /// This delay is a 16-bit integer, unlike the double delays of the GEstar and tone-sequence
        /// records, so fractional values cannot be stored.
        /// </summary>
        internal static unsafe ushort GetEncToneDelay(CEncTones* b)
        {
            return *(ushort*)((ulong)((long)b) + 18UL);
        }

        internal static unsafe void SetEncToneDelay(CEncTones* b, ushort delay)
        {
            *(ushort*)((ulong)((long)b) + 18UL) = delay;
        }

        /// <summary>
        /// Has an empty body, so calling it releases nothing and leaves every field as it was; it
        /// can be called any number of times.
        /// </summary>
        internal static unsafe void DestroyEncTones(CEncTones* b)
        {
        }

        /// <summary>
        /// Tone sequence layout: 16-bit type at 4, a byte at 6, 16-bit encode trigger at 8, trigger
        /// byte at 10, a 32-bit count at 20, doubles at 32 and 40, and a 16-bit tone at 48.
        /// </summary>
        internal static unsafe ushort GetToneSeqType(CToneSeq* b)
        {
            return *(ushort*)((ulong)((long)b) + 4UL);
        }

        internal static unsafe void SetToneSeqType(CToneSeq* b, ushort type)
        {
            *(ushort*)((ulong)((long)b) + 4UL) = type;
        }

        /// <summary>
        /// The audible byte is returned as stored; it is not reduced to 0 or 1.
        /// </summary>
        internal static unsafe byte GetToneSeqAudible(CToneSeq* b)
        {
            return *(byte*)((ulong)((long)b) + 6UL);
        }

        internal static unsafe void SetToneSeqAudible(CToneSeq* b, byte audible)
        {
            *(byte*)((ulong)((long)b) + 6UL) = audible;
        }

        /// <summary>
        /// The encode trigger is 16 bits wide, while the trigger at 10 is a single byte; the two
        /// are independent fields.
        /// </summary>
        internal static unsafe ushort GetToneSeqEncodeTrigger(CToneSeq* b)
        {
            return *(ushort*)((ulong)((long)b) + 8UL);
        }

        internal static unsafe void SetToneSeqEncodeTrigger(CToneSeq* b, ushort encTrig)
        {
            *(ushort*)((ulong)((long)b) + 8UL) = encTrig;
        }

        internal static unsafe byte GetToneSeqTrigger(CToneSeq* b)
        {
            return *(byte*)((ulong)((long)b) + 10UL);
        }

        internal static unsafe void SetToneSeqTrigger(CToneSeq* b, byte trig)
        {
            *(byte*)((ulong)((long)b) + 10UL) = trig;
        }

        /// <summary>
        /// Reads the 32-bit count at offset 20 and keeps only its low 16 bits, so 65537 reads as 1
        /// and -1 reads as 65535.
        /// </summary>
        internal static unsafe ushort GetToneSeqSize(CToneSeq* b)
        {
            return (ushort)(*(int*)((ulong)((long)b) + 20UL));
        }

        /// <summary>
        /// The two delays are separate 8-byte doubles at 32 and 40, with the tone field following
        /// at 48.
        /// </summary>
        internal static unsafe double GetToneSeqFirstDelay(CToneSeq* b)
        {
            return *(double*)((ulong)((long)b) + 32UL);
        }

        internal static unsafe void SetToneSeqFirstDelay(CToneSeq* b, double delay)
        {
            *(double*)((ulong)((long)b) + 32UL) = delay;
        }

        internal static unsafe double GetToneSeqSecondDelay(CToneSeq* b)
        {
            return *(double*)((ulong)((long)b) + 40UL);
        }

        internal static unsafe void SetToneSeqSecondDelay(CToneSeq* b, double delay)
        {
            *(double*)((ulong)((long)b) + 40UL) = delay;
        }

        /// <summary>
        /// The tone at 48 comes right after the second delay, which spans 40 to 47.
        /// </summary>
        internal static unsafe ushort GetToneSeqTone(CToneSeq* b)
        {
            return *(ushort*)((ulong)((long)b) + 48UL);
        }

        internal static unsafe void SetToneSeqTone(CToneSeq* b, ushort tone)
        {
            *(ushort*)((ulong)((long)b) + 48UL) = tone;
        }

        /// <summary>
        /// Tone encode layout: based-on byte at 4, 16-bit trigger at 6, polarity byte at 8, and a
        /// 32-bit count at 20.
        /// </summary>
        internal static unsafe byte GetToneEncodeBasedOn(CToneEncode* b)
        {
            return *(byte*)((ulong)((long)b) + 4UL);
        }

        internal static unsafe void SetToneEncodeBasedOn(CToneEncode* b, byte basedOn)
        {
            *(byte*)((ulong)((long)b) + 4UL) = basedOn;
        }

        internal static unsafe ushort GetToneEncodeBasedTrigger(CToneEncode* b)
        {
            return *(ushort*)((ulong)((long)b) + 6UL);
        }

        internal static unsafe void SetToneEncodeBasedTrigger(CToneEncode* b, ushort basedTrig)
        {
            *(ushort*)((ulong)((long)b) + 6UL) = basedTrig;
        }

        /// <summary>
        /// Polarity is one byte at 8, right after the 16-bit trigger at 6 to 7.
        /// </summary>
        internal static unsafe byte GetToneEncodePolarity(CToneEncode* b)
        {
            return *(byte*)((ulong)((long)b) + 8UL);
        }

        internal static unsafe void SetToneEncodePolarity(CToneEncode* b, byte pol)
        {
            *(byte*)((ulong)((long)b) + 8UL) = pol;
        }

        /// <summary>
        /// Narrows the 32-bit count at 20 to 16 bits the same way GetToneSeqSize does, so a count
        /// of 70000 returns 4464.
        /// </summary>
        internal static unsafe ushort GetToneEncodeSize(CToneEncode* b)
        {
            return (ushort)(*(int*)((ulong)((long)b) + 20UL));
        }

        /// <summary>
        /// Siren-and-lights layout: a 16-bit siren value at 4, then one byte each at offsets 6
        /// through 16. The option accessors are named by their byte offset.
        /// </summary>
        internal static unsafe ushort GetSirenLightsSiren(CSirenLights* b)
        {
            return *(ushort*)((ulong)((long)b) + 4UL);
        }

        internal static unsafe void SetSirenLightsSiren(CSirenLights* b, ushort siren)
        {
            *(ushort*)((ulong)((long)b) + 4UL) = siren;
        }

        /// <summary>
        /// Each option getter returns the raw byte; nothing here validates or limits its value.
        /// </summary>
        internal static unsafe byte GetSirenLightsOption6(CSirenLights* b)
        {
            return *(byte*)((ulong)((long)b) + 6UL);
        }

        /// <summary>
        /// In the option setters the record pointer is named d and the value is named b. This is
        /// the reverse of the getters and the other setters here, where b is the record, so keep it
        /// in mind when editing these bodies.
        /// </summary>
        internal static unsafe void SetSirenLightsOption6(CSirenLights* d, byte b)
        {
            *(byte*)((ulong)((long)d) + 6UL) = b;
        }

        internal static unsafe byte GetSirenLightsOption7(CSirenLights* b)
        {
            return *(byte*)((ulong)((long)b) + 7UL);
        }

        internal static unsafe void SetSirenLightsOption7(CSirenLights* d, byte b)
        {
            *(byte*)((ulong)((long)d) + 7UL) = b;
        }

        internal static unsafe byte GetSirenLightsOption8(CSirenLights* b)
        {
            return *(byte*)((ulong)((long)b) + 8UL);
        }

        internal static unsafe void SetSirenLightsOption8(CSirenLights* d, byte b)
        {
            *(byte*)((ulong)((long)d) + 8UL) = b;
        }

        internal static unsafe byte GetSirenLightsOption9(CSirenLights* b)
        {
            return *(byte*)((ulong)((long)b) + 9UL);
        }

        internal static unsafe void SetSirenLightsOption9(CSirenLights* d, byte b)
        {
            *(byte*)((ulong)((long)d) + 9UL) = b;
        }

        internal static unsafe byte GetSirenLightsOption10(CSirenLights* b)
        {
            return *(byte*)((ulong)((long)b) + 10UL);
        }

        internal static unsafe void SetSirenLightsOption10(CSirenLights* d, byte b)
        {
            *(byte*)((ulong)((long)d) + 10UL) = b;
        }

        internal static unsafe byte GetSirenLightsOption11(CSirenLights* b)
        {
            return *(byte*)((ulong)((long)b) + 11UL);
        }

        internal static unsafe void SetSirenLightsOption11(CSirenLights* d, byte b)
        {
            *(byte*)((ulong)((long)d) + 11UL) = b;
        }

        internal static unsafe byte GetSirenLightsOption12(CSirenLights* b)
        {
            return *(byte*)((ulong)((long)b) + 12UL);
        }

        internal static unsafe void SetSirenLightsOption12(CSirenLights* d, byte b)
        {
            *(byte*)((ulong)((long)d) + 12UL) = b;
        }

        internal static unsafe byte GetSirenLightsOption13(CSirenLights* b)
        {
            return *(byte*)((ulong)((long)b) + 13UL);
        }

        internal static unsafe void SetSirenLightsOption13(CSirenLights* d, byte b)
        {
            *(byte*)((ulong)((long)d) + 13UL) = b;
        }

        internal static unsafe byte GetSirenLightsOption14(CSirenLights* b)
        {
            return *(byte*)((ulong)((long)b) + 14UL);
        }

        internal static unsafe void SetSirenLightsOption14(CSirenLights* d, byte b)
        {
            *(byte*)((ulong)((long)d) + 14UL) = b;
        }

        /// <summary>
        /// The can byte at 15 sits directly after the option bytes 6 through 14.
        /// </summary>
        internal static unsafe byte GetSirenLightsCan(CSirenLights* b)
        {
            return *(byte*)((ulong)((long)b) + 15UL);
        }

        internal static unsafe void SetSirenLightsCan(CSirenLights* b, byte can)
        {
            *(byte*)((ulong)((long)b) + 15UL) = can;
        }

        /// <summary>
        /// The mode byte at 16 is the last field these accessors reach in the siren-and-lights
        /// record.
        /// </summary>
        internal static unsafe byte GetSirenLightsMode(CSirenLights* b)
        {
            return *(byte*)((ulong)((long)b) + 16UL);
        }

        internal static unsafe void SetSirenLightsMode(CSirenLights* b, byte mode)
        {
            *(byte*)((ulong)((long)b) + 16UL) = mode;
        }

        /// <summary>
        /// Empty body: nothing in the siren-and-lights record is released, and the call has no
        /// effect.
        /// </summary>
        internal static unsafe void DestroySirenLights(CSirenLights* b)
        {
        }

        /// <summary>
        /// The options record keeps a 32-bit count at 16, which is returned cut to its low 16 bits.
        /// </summary>
        internal static unsafe ushort GetSirenLightsOptsSize(CSirenLightsOpts* b)
        {
            return (ushort)(*(int*)((ulong)((long)b) + 16UL));
        }

        /// <summary>
        /// Timeout is a 16-bit value at 4, separate from the count at 16.
        /// </summary>
        internal static unsafe ushort GetSirenLightsTimeout(CSirenLightsOpts* b)
        {
            return *(ushort*)((ulong)((long)b) + 4UL);
        }

        internal static unsafe void SetSirenLightsTimeout(CSirenLightsOpts* b, ushort timeout)
        {
            *(ushort*)((ulong)((long)b) + 4UL) = timeout;
        }

        /// <summary>
        /// The ICall and phone-call records both hold a 32-bit count at offset 12. Each getter
        /// keeps only the low 16 bits, so 65536 reads as 0.
        /// </summary>
        internal static unsafe ushort GetICallSize(CPrgrmICall* b)
        {
            return (ushort)(*(int*)((ulong)((long)b) + 12UL));
        }

        internal static unsafe ushort GetPhoneCallSize(CPrgrmPhoneCall* b)
        {
            return (ushort)(*(int*)((ulong)((long)b) + 12UL));
        }

        /// <summary>
        /// Knob type is one 16-bit value at offset 4.
        /// </summary>
        internal static unsafe ushort GetKnobType(CKnobOpts* b)
        {
            return *(ushort*)((ulong)((long)b) + 4UL);
        }

        internal static unsafe void SetKnobType(CKnobOpts* b, ushort type)
        {
            *(ushort*)((ulong)((long)b) + 4UL) = type;
        }

        /// <summary>
        /// The sensor name is stored as a 32-bit int and reinterpreted as uint. In C#'s default
        /// unchecked context the bits are unchanged, so -1 in memory reads as 4294967295.
        /// </summary>
        internal static unsafe uint GetSensorName(CICSSensor* b)
        {
            return (uint)(*(int*)((ulong)((long)b) + 4UL));
        }

        /// <summary>
        /// Writes the uint back as an int with the same bits in the default unchecked context, so a
        /// name that is read and written back keeps its value.
        /// </summary>
        internal static unsafe void SetSensorName(CICSSensor* b, uint name)
        {
            *(int*)((ulong)((long)b) + 4UL) = (int)name;
        }

        /// <summary>
        /// Any nonzero byte at 8 reads as true. The U1 marshalling attribute returns the result to
        /// native callers as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool GetSensorEnabled(CICSSensor* b)
        {
            return *(byte*)((ulong)((long)b) + 8UL) != 0;
        }

        /// <summary>
        /// A C# bool is stored as one byte holding 0 or 1, so writing true leaves 1 at offset 8
        /// even if a different nonzero value was there.
        /// </summary>
        internal static unsafe void SetSensorEnabled(CICSSensor* b, [MarshalAs(UnmanagedType.U1)] bool sensorenabled)
        {
            *(bool*)((ulong)((long)b) + 8UL) = sensorenabled;
        }

        /// <summary>
        /// Warning and critical thresholds are 32-bit values at 12 and 16, reinterpreted between
        /// int and uint in the same way as the name.
        /// </summary>
        internal static unsafe uint GetSensorWarning(CICSSensor* b)
        {
            return (uint)(*(int*)((ulong)((long)b) + 12UL));
        }

        internal static unsafe void SetSensorWarning(CICSSensor* b, uint warning)
        {
            *(int*)((ulong)((long)b) + 12UL) = (int)warning;
        }

        internal static unsafe uint GetSensorCritical(CICSSensor* b)
        {
            return (uint)(*(int*)((ulong)((long)b) + 16UL));
        }

        internal static unsafe void SetSensorCritical(CICSSensor* b, uint critical)
        {
            *(int*)((ulong)((long)b) + 16UL) = (int)critical;
        }

        /// <summary>
        /// Copies the name, enabled byte, warning and critical fields and returns b; bytes 0–3 and
        /// 9–11 of b are left as they were.
        /// </summary>
        internal static unsafe CICSSensor* CopyICSSensor(CICSSensor* b, CICSSensor* source)
        {
            *(int*)((ulong)((long)b) + 4UL) = *(int*)((ulong)((long)source) + 4UL);
            *(byte*)((ulong)((long)b) + 8UL) = *(byte*)((ulong)((long)source) + 8UL);
            *(int*)((ulong)((long)b) + 12UL) = *(int*)((ulong)((long)source) + 12UL);
            *(int*)((ulong)((long)b) + 16UL) = *(int*)((ulong)((long)source) + 16UL);
            return b;
        }

        /// <summary>
        /// Knob record: a 32-bit count at 12, cut to 16 bits on read, and a 32-bit value at 24.
        /// </summary>
        internal static unsafe ushort GetMrkKnobSize(CMrkKnobOpts* b)
        {
            return (ushort)(*(int*)((ulong)((long)b) + 12UL));
        }

        /// <summary>
        /// Reads the value as a signed 32-bit int, so negative values pass through unchanged.
        /// </summary>
        internal static unsafe int GetMrkKnobValue(CMrkKnobOpts* b)
        {
            return *(int*)((ulong)((long)b) + 24UL);
        }

        /// <summary>
        /// Follows the scalar-deleting-destructor convention: DestroyS825Keys always runs first on the object.
        /// Memory is freed only when bit 0 of flags is set. Bit 2 selects the sized delete, passing
        /// 84 bytes. The pointer is returned either way, but after a free it must not be used.
        /// </summary>
        internal static unsafe void* DeleteS825Keys(CS825Keys* b, uint flags)
        {
            // The object's own teardown runs before any memory is released, so its fields are
            // still in valid memory while DestroyS825Keys works on them.
            Module1.DestroyS825Keys(b);
            // With flags equal to 0, only DestroyS825Keys runs and the memory stays allocated. This suits an
            // object whose storage is owned elsewhere.
            if ((flags & 1u) != 0u)
            {
                // Bit 2 (value 4) is consulted only when bit 0 is set. Flags 1 calls delete(b),
                // flags 5 calls delete(b, 84), and flags 4 frees nothing.
                if ((flags & 4u) == 0u)
                {
                    Module1.delete((void*)b);
                }
                else
                {
                    Module1.delete((void*)b, 84u);
                }
            }
            return (void*)b;
        }

        /// <summary>
        /// Empty body, so destroying an S825 options record has no effect.
        /// </summary>
        internal static unsafe void DestroyS825Opts(CS825Opts* b)
        {
        }

        /// <summary>
        /// Copies the seven bytes at offsets 4 through 10 one by one and returns b; bytes 0–3 and
        /// 11 keep their old values in b.
        /// </summary>
        internal static unsafe CS825Opts* CopyS825Opts(CS825Opts* b, CS825Opts* source)
        {
            *(byte*)((ulong)((long)b) + 4UL) = *(byte*)((ulong)((long)source) + 4UL);
            *(byte*)((ulong)((long)b) + 5UL) = *(byte*)((ulong)((long)source) + 5UL);
            *(byte*)((ulong)((long)b) + 6UL) = *(byte*)((ulong)((long)source) + 6UL);
            *(byte*)((ulong)((long)b) + 7UL) = *(byte*)((ulong)((long)source) + 7UL);
            *(byte*)((ulong)((long)b) + 8UL) = *(byte*)((ulong)((long)source) + 8UL);
            *(byte*)((ulong)((long)b) + 9UL) = *(byte*)((ulong)((long)source) + 9UL);
            *(byte*)((ulong)((long)b) + 10UL) = *(byte*)((ulong)((long)source) + 10UL);
            return b;
        }

        /// <summary>
        /// Makes the same seven byte copies as CopyS825Opts, in the same order; keep the two lists
        /// matched.
        /// </summary>
        internal static unsafe CS825Opts* AssignS825Opts(CS825Opts* b, CS825Opts* source)
        {
            *(byte*)((ulong)((long)b) + 4UL) = *(byte*)((ulong)((long)source) + 4UL);
            *(byte*)((ulong)((long)b) + 5UL) = *(byte*)((ulong)((long)source) + 5UL);
            *(byte*)((ulong)((long)b) + 6UL) = *(byte*)((ulong)((long)source) + 6UL);
            *(byte*)((ulong)((long)b) + 7UL) = *(byte*)((ulong)((long)source) + 7UL);
            *(byte*)((ulong)((long)b) + 8UL) = *(byte*)((ulong)((long)source) + 8UL);
            *(byte*)((ulong)((long)b) + 9UL) = *(byte*)((ulong)((long)source) + 9UL);
            *(byte*)((ulong)((long)b) + 10UL) = *(byte*)((ulong)((long)source) + 10UL);
            return b;
        }

        /// <summary>
        /// Unlike DeleteS825Keys, this runs no destroy step before freeing; DestroyS825Opts has an
        /// empty body, so there would be nothing for it to do. With bit 0 set, bit 2 chooses the
        /// sized delete with 12 bytes: flags 1 calls delete(b), flags 5 calls delete(b, 12), and
        /// flags 0 or 4 free nothing. The pointer is returned in every case and must not be used
        /// after a free.
        /// </summary>
        internal static unsafe void* DeleteS825Opts(CS825Opts* b, uint flags)
        {
            if ((flags & 1u) != 0u)
            {
                if ((flags & 4u) == 0u)
                {
                    Module1.delete((void*)b);
                }
                else
                {
                    Module1.delete((void*)b, 12u);
                }
            }
            return (void*)b;
        }

        /// <summary>
        /// Orion keys record: a 32-bit key at 44 and a 32-bit count at 32, both returned unchanged.
        /// </summary>
        internal static unsafe int GetOrionKey(COrionKeys* b)
        {
            return *(int*)((ulong)((long)b) + 44UL);
        }

        internal static unsafe void SetOrionKey(COrionKeys* b, int key)
        {
            *(int*)((ulong)((long)b) + 44UL) = key;
        }

        /// <summary>
        /// The count at 32 is returned as the full 32-bit int, unlike the record sizes elsewhere
        /// here, which are cut to 16 bits.
        /// </summary>
        internal static unsafe int GetOrionKeyCount(COrionKeys* b)
        {
            return *(int*)((ulong)((long)b) + 32UL);
        }

        /// <summary>
        /// Six single-byte options sit at offsets 64 through 69, each accessor named by its offset.
        /// </summary>
        internal static unsafe byte GetSpdKeysOption64(CSpdKeys* b)
        {
            return *(byte*)((ulong)((long)b) + 64UL);
        }

        internal static unsafe void SetSpdKeysOption64(CSpdKeys* b, byte val)
        {
            *(byte*)((ulong)((long)b) + 64UL) = val;
        }

        internal static unsafe byte GetSpdKeysOption65(CSpdKeys* b)
        {
            return *(byte*)((ulong)((long)b) + 65UL);
        }

        internal static unsafe void SetSpdKeysOption65(CSpdKeys* b, byte val)
        {
            *(byte*)((ulong)((long)b) + 65UL) = val;
        }

        internal static unsafe byte GetSpdKeysOption66(CSpdKeys* b)
        {
            return *(byte*)((ulong)((long)b) + 66UL);
        }

        internal static unsafe void SetSpdKeysOption66(CSpdKeys* b, byte val)
        {
            *(byte*)((ulong)((long)b) + 66UL) = val;
        }

        internal static unsafe byte GetSpdKeysOption67(CSpdKeys* b)
        {
            return *(byte*)((ulong)((long)b) + 67UL);
        }

        internal static unsafe void SetSpdKeysOption67(CSpdKeys* b, byte val)
        {
            *(byte*)((ulong)((long)b) + 67UL) = val;
        }

        internal static unsafe byte GetSpdKeysOption68(CSpdKeys* b)
        {
            return *(byte*)((ulong)((long)b) + 68UL);
        }

        internal static unsafe void SetSpdKeysOption68(CSpdKeys* b, byte val)
        {
            *(byte*)((ulong)((long)b) + 68UL) = val;
        }

        internal static unsafe byte GetSpdKeysOption69(CSpdKeys* b)
        {
            return *(byte*)((ulong)((long)b) + 69UL);
        }

        internal static unsafe void SetSpdKeysOption69(CSpdKeys* b, byte val)
        {
            *(byte*)((ulong)((long)b) + 69UL) = val;
        }

        /// <summary>
        /// Mrk options layout: alarm byte at 4, gain byte at 5, 16-bit time at 6, 16-bit charger at
        /// 8, mode byte at 10, a byte at 11, and 32-bit on and allow values at 12 and 16.
        /// </summary>
        internal static unsafe byte GetMrkAlarm(CMrkOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 4UL);
        }

        internal static unsafe void SetMrkAlarm(CMrkOpts* b, byte alarm)
        {
            *(byte*)((ulong)((long)b) + 4UL) = alarm;
        }

        internal static unsafe byte GetMrkGain(CMrkOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 5UL);
        }

        internal static unsafe void SetMrkGain(CMrkOpts* b, byte gain)
        {
            *(byte*)((ulong)((long)b) + 5UL) = gain;
        }

        /// <summary>
        /// Time and charger are 16-bit unsigned fields, each holding 0 to 65535.
        /// </summary>
        internal static unsafe ushort GetMrkTime(CMrkOpts* b)
        {
            return *(ushort*)((ulong)((long)b) + 6UL);
        }

        internal static unsafe void SetMrkTime(CMrkOpts* b, ushort time)
        {
            *(ushort*)((ulong)((long)b) + 6UL) = time;
        }

        internal static unsafe ushort GetMrkCharger(CMrkOpts* b)
        {
            return *(ushort*)((ulong)((long)b) + 8UL);
        }

        internal static unsafe void SetMrkCharger(CMrkOpts* b, ushort charger)
        {
            *(ushort*)((ulong)((long)b) + 8UL) = charger;
        }

        internal static unsafe byte GetMrkMode(CMrkOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 10UL);
        }

        internal static unsafe void SetMrkMode(CMrkOpts* b, byte mode)
        {
            *(byte*)((ulong)((long)b) + 10UL) = mode;
        }

        internal static unsafe byte GetMrkOption11(CMrkOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 11UL);
        }

        internal static unsafe void SetMrkOption11(CMrkOpts* b, byte d)
        {
            *(byte*)((ulong)((long)b) + 11UL) = d;
        }

        /// <summary>
        /// On and allow are full 32-bit signed values, set and read without any masking.
        /// </summary>
        internal static unsafe int GetMrkOn(CMrkOpts* b)
        {
            return *(int*)((ulong)((long)b) + 12UL);
        }

        internal static unsafe void SetMrkOn(CMrkOpts* b, int on)
        {
            *(int*)((ulong)((long)b) + 12UL) = on;
        }

        internal static unsafe int GetMrkAllow(CMrkOpts* b)
        {
            return *(int*)((ulong)((long)b) + 16UL);
        }

        internal static unsafe void SetMrkAllow(CMrkOpts* b, int allow)
        {
            *(int*)((ulong)((long)b) + 16UL) = allow;
        }

        internal static unsafe void DestroyMrkOpts(CMrkOpts* b)
        {
        }

        /// <summary>
        /// Copies all eight Mrk fields, which cover offsets 4 through 19 with no gaps, and returns
        /// b; only bytes 0–3 of b are left untouched.
        /// </summary>
        internal static unsafe CMrkOpts* CopyMrkOpts(CMrkOpts* b, CMrkOpts* source)
        {
            *(byte*)((ulong)((long)b) + 4UL) = *(byte*)((ulong)((long)source) + 4UL);
            *(byte*)((ulong)((long)b) + 5UL) = *(byte*)((ulong)((long)source) + 5UL);
            *(ushort*)((ulong)((long)b) + 6UL) = *(ushort*)((ulong)((long)source) + 6UL);
            *(ushort*)((ulong)((long)b) + 8UL) = *(ushort*)((ulong)((long)source) + 8UL);
            *(byte*)((ulong)((long)b) + 10UL) = *(byte*)((ulong)((long)source) + 10UL);
            *(byte*)((ulong)((long)b) + 11UL) = *(byte*)((ulong)((long)source) + 11UL);
            *(int*)((ulong)((long)b) + 12UL) = *(int*)((ulong)((long)source) + 12UL);
            *(int*)((ulong)((long)b) + 16UL) = *(int*)((ulong)((long)source) + 16UL);
            return b;
        }

        /// <summary>
        /// Diagnostic options are eight single bytes at offsets 4 through 11: mode, secondary mode,
        /// function, data bits, stop bits, parity, baud and echo.
        /// </summary>
        internal static unsafe byte GetDiagnosticMode(CDiagnosticOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 4UL);
        }

        internal static unsafe void SetDiagnosticMode(CDiagnosticOpts* b, byte mode)
        {
            *(byte*)((ulong)((long)b) + 4UL) = mode;
        }

        internal static unsafe byte GetDiagnosticSecondaryMode(CDiagnosticOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 5UL);
        }

        internal static unsafe void SetDiagnosticSecondaryMode(CDiagnosticOpts* b, byte mode)
        {
            *(byte*)((ulong)((long)b) + 5UL) = mode;
        }

        internal static unsafe byte GetDiagnosticFunction(CDiagnosticOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 6UL);
        }

        internal static unsafe void SetDiagnosticFunction(CDiagnosticOpts* b, byte func)
        {
            *(byte*)((ulong)((long)b) + 6UL) = func;
        }

        /// <summary>
        /// Data bits and stop bits are stored as raw bytes with no range check, so any value from 0
        /// to 255 is accepted.
        /// </summary>
        internal static unsafe byte GetDiagnosticDataBits(CDiagnosticOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 7UL);
        }

        internal static unsafe void SetDiagnosticDataBits(CDiagnosticOpts* b, byte bits)
        {
            *(byte*)((ulong)((long)b) + 7UL) = bits;
        }

        internal static unsafe byte GetDiagnosticStopBits(CDiagnosticOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 8UL);
        }

        internal static unsafe void SetDiagnosticStopBits(CDiagnosticOpts* b, byte bits)
        {
            *(byte*)((ulong)((long)b) + 8UL) = bits;
        }

        internal static unsafe byte GetDiagnosticParity(CDiagnosticOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 9UL);
        }

        internal static unsafe void SetDiagnosticParity(CDiagnosticOpts* b, byte parity)
        {
            *(byte*)((ulong)((long)b) + 9UL) = parity;
        }

        /// <summary>
        /// The baud field is one byte, so it holds 0 to 255; a rate such as 9600 cannot be stored
        /// here directly.
        /// </summary>
        internal static unsafe byte GetDiagnosticBaud(CDiagnosticOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 10UL);
        }

        internal static unsafe void SetDiagnosticBaud(CDiagnosticOpts* b, byte baud)
        {
            *(byte*)((ulong)((long)b) + 10UL) = baud;
        }

        internal static unsafe byte GetDiagnosticEcho(CDiagnosticOpts* b)
        {
            return *(byte*)((ulong)((long)b) + 11UL);
        }

        internal static unsafe void SetDiagnosticEcho(CDiagnosticOpts* b, byte echo)
        {
            *(byte*)((ulong)((long)b) + 11UL) = echo;
        }

        internal static unsafe void DestroyDiagnosticOpts(CDiagnosticOpts* b)
        {
        }

        /// <summary>
        /// Copies the eight bytes at 4 through 11 and returns b; bytes 0–3 of b are left as they
        /// were.
        /// </summary>
        internal static unsafe CDiagnosticOpts* CopyDiagnosticOpts(CDiagnosticOpts* b, CDiagnosticOpts* source)
        {
            *(byte*)((ulong)((long)b) + 4UL) = *(byte*)((ulong)((long)source) + 4UL);
            *(byte*)((ulong)((long)b) + 5UL) = *(byte*)((ulong)((long)source) + 5UL);
            *(byte*)((ulong)((long)b) + 6UL) = *(byte*)((ulong)((long)source) + 6UL);
            *(byte*)((ulong)((long)b) + 7UL) = *(byte*)((ulong)((long)source) + 7UL);
            *(byte*)((ulong)((long)b) + 8UL) = *(byte*)((ulong)((long)source) + 8UL);
            *(byte*)((ulong)((long)b) + 9UL) = *(byte*)((ulong)((long)source) + 9UL);
            *(byte*)((ulong)((long)b) + 10UL) = *(byte*)((ulong)((long)source) + 10UL);
            *(byte*)((ulong)((long)b) + 11UL) = *(byte*)((ulong)((long)source) + 11UL);
            return b;
        }

        /// <summary>
        /// Empty body; destroying an Mpa custom record changes nothing.
        /// </summary>
        internal static unsafe void DestroyMpaCustomOpts(CMpaCustomOpts* b)
        {
        }

        /// <summary>
        /// Copies the fourteen bytes at offsets 4 through 17 one at a time and returns b, leaving
        /// bytes 0–3 of b untouched.
        /// </summary>
        internal static unsafe CMpaCustomOpts* CopyMpaCustomOpts(CMpaCustomOpts* b, CMpaCustomOpts* source)
        {
            *(byte*)((ulong)((long)b) + 4UL) = *(byte*)((ulong)((long)source) + 4UL);
            *(byte*)((ulong)((long)b) + 5UL) = *(byte*)((ulong)((long)source) + 5UL);
            *(byte*)((ulong)((long)b) + 6UL) = *(byte*)((ulong)((long)source) + 6UL);
            *(byte*)((ulong)((long)b) + 7UL) = *(byte*)((ulong)((long)source) + 7UL);
            *(byte*)((ulong)((long)b) + 8UL) = *(byte*)((ulong)((long)source) + 8UL);
            *(byte*)((ulong)((long)b) + 9UL) = *(byte*)((ulong)((long)source) + 9UL);
            *(byte*)((ulong)((long)b) + 10UL) = *(byte*)((ulong)((long)source) + 10UL);
            *(byte*)((ulong)((long)b) + 11UL) = *(byte*)((ulong)((long)source) + 11UL);
            *(byte*)((ulong)((long)b) + 12UL) = *(byte*)((ulong)((long)source) + 12UL);
            *(byte*)((ulong)((long)b) + 13UL) = *(byte*)((ulong)((long)source) + 13UL);
            *(byte*)((ulong)((long)b) + 14UL) = *(byte*)((ulong)((long)source) + 14UL);
            *(byte*)((ulong)((long)b) + 15UL) = *(byte*)((ulong)((long)source) + 15UL);
            *(byte*)((ulong)((long)b) + 16UL) = *(byte*)((ulong)((long)source) + 16UL);
            *(byte*)((ulong)((long)b) + 17UL) = *(byte*)((ulong)((long)source) + 17UL);
            return b;
        }

        /// <summary>
        /// Makes exactly the byte copies of CopyMpaCustomOpts, offsets 4 through 17; any change to
        /// one list must be mirrored in the other.
        /// </summary>
        internal static unsafe CMpaCustomOpts* AssignMpaCustomOpts(CMpaCustomOpts* b, CMpaCustomOpts* source)
        {
            *(byte*)((ulong)((long)b) + 4UL) = *(byte*)((ulong)((long)source) + 4UL);
            *(byte*)((ulong)((long)b) + 5UL) = *(byte*)((ulong)((long)source) + 5UL);
            *(byte*)((ulong)((long)b) + 6UL) = *(byte*)((ulong)((long)source) + 6UL);
            *(byte*)((ulong)((long)b) + 7UL) = *(byte*)((ulong)((long)source) + 7UL);
            *(byte*)((ulong)((long)b) + 8UL) = *(byte*)((ulong)((long)source) + 8UL);
            *(byte*)((ulong)((long)b) + 9UL) = *(byte*)((ulong)((long)source) + 9UL);
            *(byte*)((ulong)((long)b) + 10UL) = *(byte*)((ulong)((long)source) + 10UL);
            *(byte*)((ulong)((long)b) + 11UL) = *(byte*)((ulong)((long)source) + 11UL);
            *(byte*)((ulong)((long)b) + 12UL) = *(byte*)((ulong)((long)source) + 12UL);
            *(byte*)((ulong)((long)b) + 13UL) = *(byte*)((ulong)((long)source) + 13UL);
            *(byte*)((ulong)((long)b) + 14UL) = *(byte*)((ulong)((long)source) + 14UL);
            *(byte*)((ulong)((long)b) + 15UL) = *(byte*)((ulong)((long)source) + 15UL);
            *(byte*)((ulong)((long)b) + 16UL) = *(byte*)((ulong)((long)source) + 16UL);
            *(byte*)((ulong)((long)b) + 17UL) = *(byte*)((ulong)((long)source) + 17UL);
            return b;
        }
    }
