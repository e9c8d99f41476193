/*
 * Reads and writes single fields of several native option records by adding a fixed byte offset to
 * a raw record pointer and reading or writing a byte, UInt16, int, double or bool at that offset.
 * Each getter and setter pair shares one offset, and each record type also has a copy method that
 * moves its fields from a source to a destination one by one and returns the destination. Some of
 * these copy methods pass 4-byte slots through CStringAssign instead of assigning them. Two delete
 * methods free a record according to flag bits, and one of them destroys its contents first. No
 * method checks its pointer, so every call needs a live record of the matching type.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

    partial class Module1
    {
        /// <summary>
        /// Each getter in this group reads the field's width at its offset, and the setter that
        /// follows it writes the same offset and width. The flags at 15 to 19 are single bytes and
        /// come back exactly as they were stored, with no mapping to true or false.
        /// </summary>
        internal static unsafe byte iwg(CSupervisoryOpts* supervisoryOptions) => *(byte*)((IntPtr)supervisoryOptions + 16);

        /// <summary>
        /// Writes only byte 16, so the neighbouring flags at 15, 17, 18 and 19 keep their values.
        /// </summary>
        internal static unsafe void iwh(CSupervisoryOpts* supervisoryOptions, byte dataTxRxIndication)
        {
            *(byte*)((IntPtr)supervisoryOptions + 16) = dataTxRxIndication;
        }

        /// <summary>
        /// Offset 17 is the byte right after iwg's flag at 16.
        /// </summary>
        internal static unsafe byte iwi(CSupervisoryOpts* supervisoryOptions) => *(byte*)((IntPtr)supervisoryOptions + 17);

        internal static unsafe void iwj(CSupervisoryOpts* supervisoryOptions, byte dataEnableDisplayOnRxCall)
        {
            *(byte*)((IntPtr)supervisoryOptions + 17) = dataEnableDisplayOnRxCall;
        }

        /// <summary>
        /// Offset 18, which iwl writes back one byte wide.
        /// </summary>
        internal static unsafe byte iwk(CSupervisoryOpts* supervisoryOptions) => *(byte*)((IntPtr)supervisoryOptions + 18);

        internal static unsafe void iwl(CSupervisoryOpts* supervisoryOptions, byte dataOTAPRejectAccept)
        {
            *(byte*)((IntPtr)supervisoryOptions + 18) = dataOTAPRejectAccept;
        }

        /// <summary>
        /// Offset 19 is the last flag byte before bytes 20 to 23, which no method here reads,
        /// writes or copies.
        /// </summary>
        internal static unsafe byte iwm(CSupervisoryOpts* supervisoryOptions) => *(byte*)((IntPtr)supervisoryOptions + 19);

        internal static unsafe void iwn(CSupervisoryOpts* supervisoryOptions, byte dataPlayToneOnVolumeKnobChange)
        {
            *(byte*)((IntPtr)supervisoryOptions + 19) = dataPlayToneOnVolumeKnobChange;
        }

        /// <summary>
        /// Offset 15 is lower than the 16 to 19 block that the getters above it use. ixh copies it
        /// along with bytes 4 to 14, which have no getter in this group.
        /// </summary>
        internal static unsafe byte iwo(CSupervisoryOpts* supervisoryOptions) => *(byte*)((IntPtr)supervisoryOptions + 15);

        internal static unsafe void iwp(CSupervisoryOpts* supervisoryOptions, byte annunciationReminders)
        {
            *(byte*)((IntPtr)supervisoryOptions + 15) = annunciationReminders;
        }

        /// <summary>
        /// The doubles sit at multiples of 8: 24, 32, 40, 48, 56 and 72. ixh also copies the ones
        /// at 32 and 56, though no getter here reads them.
        /// </summary>
        internal static unsafe double iwq(CSupervisoryOpts* supervisoryOptions) => *(double*)((IntPtr)supervisoryOptions + 24);

        /// <summary>
        /// Writes all 8 bytes from 24 to 31, and the value is stored unchanged.
        /// </summary>
        internal static unsafe void iwr(CSupervisoryOpts* supervisoryOptions, double keyDelay)
        {
            *(double*)((IntPtr)supervisoryOptions + 24) = keyDelay;
        }

        /// <summary>
        /// Offset 40, not the 48 that iwu reads, even though both setters take a parameter named
        /// timeout.
        /// </summary>
        internal static unsafe double iws(CSupervisoryOpts* supervisoryOptions) => *(double*)((IntPtr)supervisoryOptions + 40);

        internal static unsafe void iwt(CSupervisoryOpts* supervisoryOptions, double timeout)
        {
            *(double*)((IntPtr)supervisoryOptions + 40) = timeout;
        }

        /// <summary>
        /// Offset 48 is a separate double from iws's 40, so the two timeouts can hold different
        /// values.
        /// </summary>
        internal static unsafe double iwu(CSupervisoryOpts* supervisoryOptions) => *(double*)((IntPtr)supervisoryOptions + 48);

        internal static unsafe void iwv(CSupervisoryOpts* supervisoryOptions, double timeout)
        {
            *(double*)((IntPtr)supervisoryOptions + 48) = timeout;
        }

        /// <summary>
        /// Any nonzero byte at 80 reads as true, so a stored 2 also reads back as true. U1 marshals
        /// the result as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool iww(CSupervisoryOpts* supervisoryOptions) => *(byte*)((IntPtr)supervisoryOptions + 80) != 0;

        /// <summary>
        /// Stores through a bool pointer, which writes exactly one byte at 80 and leaves bytes 81
        /// to 83 as they were.
        /// </summary>
        internal static unsafe void iwx(CSupervisoryOpts* supervisoryOptions, [MarshalAs(UnmanagedType.U1)] bool status)
        {
            *(bool*)((IntPtr)supervisoryOptions + 80) = status;
        }

        /// <summary>
        /// Offset 72 comes after the 4-byte int at 64 that ixh copies. Bytes 68 to 71 lie between
        /// them and no method here touches them.
        /// </summary>
        internal static unsafe double iwy(CSupervisoryOpts* supervisoryOptions) => *(double*)((IntPtr)supervisoryOptions + 72);

        /// <summary>
        /// Writes 8 bytes, 72 to 79, which ends just below the bool at 80.
        /// </summary>
        internal static unsafe void iwz(CSupervisoryOpts* supervisoryOptions, double oneButtonEmerClearButtonDelay)
        {
            *(double*)((IntPtr)supervisoryOptions + 72) = oneButtonEmerClearButtonDelay;
        }

        /// <summary>
        /// Bytes 81, 82 and 83 follow the bool at 80, and 83 is the highest byte ixh copies.
        /// </summary>
        internal static unsafe byte ixa(CSupervisoryOpts* supervisoryOptions) => *(byte*)((IntPtr)supervisoryOptions + 81);

        internal static unsafe void ixb(CSupervisoryOpts* supervisoryOptions, byte value)
        {
            *(byte*)((IntPtr)supervisoryOptions + 81) = value;
        }

        /// <summary>
        /// Offset 82 is read as a plain byte, with no range applied.
        /// </summary>
        internal static unsafe byte ixc(CSupervisoryOpts* supervisoryOptions) => *(byte*)((IntPtr)supervisoryOptions + 82);

        internal static unsafe void ixd(CSupervisoryOpts* supervisoryOptions, byte value)
        {
            *(byte*)((IntPtr)supervisoryOptions + 82) = value;
        }

        /// <summary>
        /// Offset 83 is the last byte of the record that any method here reaches.
        /// </summary>
        internal static unsafe byte ixe(CSupervisoryOpts* supervisoryOptions) => *(byte*)((IntPtr)supervisoryOptions + 83);

        internal static unsafe void ixf(CSupervisoryOpts* supervisoryOptions, byte value)
        {
            *(byte*)((IntPtr)supervisoryOptions + 83) = value;
        }

        /// <summary>
        /// The body is empty, so a call leaves every byte of the record as it was.
        /// </summary>
        internal static unsafe void ixg(CSupervisoryOpts* supervisoryOptions)
        {
        }

        /// <summary>
        /// Copies each byte from 4 to 19 one at a time, then the doubles, the int at 64 and the
        /// bytes 80 to 83, each at the width its getter uses. Bytes 0 to 3, 20 to 23 and 68 to 71
        /// are not copied and keep the destination's values.
        /// </summary>
        internal static unsafe CSupervisoryOpts* ixh(CSupervisoryOpts* supervisoryOptions, CSupervisoryOpts* source)
        {
            *(byte*)((IntPtr)supervisoryOptions + 4) = *(byte*)((IntPtr)source + 4);
            *(byte*)((IntPtr)supervisoryOptions + 5) = *(byte*)((IntPtr)source + 5);
            *(byte*)((IntPtr)supervisoryOptions + 6) = *(byte*)((IntPtr)source + 6);
            *(byte*)((IntPtr)supervisoryOptions + 7) = *(byte*)((IntPtr)source + 7);
            *(byte*)((IntPtr)supervisoryOptions + 8) = *(byte*)((IntPtr)source + 8);
            *(byte*)((IntPtr)supervisoryOptions + 9) = *(byte*)((IntPtr)source + 9);
            *(byte*)((IntPtr)supervisoryOptions + 10) = *(byte*)((IntPtr)source + 10);
            *(byte*)((IntPtr)supervisoryOptions + 11) = *(byte*)((IntPtr)source + 11);
            *(byte*)((IntPtr)supervisoryOptions + 12) = *(byte*)((IntPtr)source + 12);
            *(byte*)((IntPtr)supervisoryOptions + 13) = *(byte*)((IntPtr)source + 13);
            *(byte*)((IntPtr)supervisoryOptions + 14) = *(byte*)((IntPtr)source + 14);
            *(byte*)((IntPtr)supervisoryOptions + 15) = *(byte*)((IntPtr)source + 15);
            *(byte*)((IntPtr)supervisoryOptions + 16) = *(byte*)((IntPtr)source + 16);
            *(byte*)((IntPtr)supervisoryOptions + 17) = *(byte*)((IntPtr)source + 17);
            *(byte*)((IntPtr)supervisoryOptions + 18) = *(byte*)((IntPtr)source + 18);
            *(byte*)((IntPtr)supervisoryOptions + 19) = *(byte*)((IntPtr)source + 19);
            *(double*)((IntPtr)supervisoryOptions + 24) = *(double*)((IntPtr)source + 24);
            *(double*)((IntPtr)supervisoryOptions + 32) = *(double*)((IntPtr)source + 32);
            *(double*)((IntPtr)supervisoryOptions + 40) = *(double*)((IntPtr)source + 40);
            *(double*)((IntPtr)supervisoryOptions + 48) = *(double*)((IntPtr)source + 48);
            *(double*)((IntPtr)supervisoryOptions + 56) = *(double*)((IntPtr)source + 56);
            *(int*)((IntPtr)supervisoryOptions + 64) = *(int*)((IntPtr)source + 64);
            *(double*)((IntPtr)supervisoryOptions + 72) = *(double*)((IntPtr)source + 72);
            *(byte*)((IntPtr)supervisoryOptions + 80) = *(byte*)((IntPtr)source + 80);
            *(byte*)((IntPtr)supervisoryOptions + 81) = *(byte*)((IntPtr)source + 81);
            *(byte*)((IntPtr)supervisoryOptions + 82) = *(byte*)((IntPtr)source + 82);
            *(byte*)((IntPtr)supervisoryOptions + 83) = *(byte*)((IntPtr)source + 83);
            // Returning the destination lets a caller chain calls. The source record is only read.
            return supervisoryOptions;
        }

        /// <summary>
        /// Both fields are full 4-byte ints at offsets 4 and 8, and that 12-byte span is the size
        /// DeleteFlashLights passes to the sized delete.
        /// </summary>
        internal static unsafe int ixj(CFlashLights* flashLightsOptions) => *(int*)((IntPtr)flashLightsOptions + 4);

        /// <summary>
        /// Writes a full 4-byte int, so a value such as 300 is kept whole and not cut to a byte.
        /// </summary>
        internal static unsafe void ixk(CFlashLights* flashLightsOptions, int bPriority)
        {
            *(int*)((IntPtr)flashLightsOptions + 4) = bPriority;
        }

        /// <summary>
        /// Offset 8 holds the second int, right after ixj's at 4.
        /// </summary>
        internal static unsafe int ixl(CFlashLights* flashLightsOptions) => *(int*)((IntPtr)flashLightsOptions + 8);

        internal static unsafe void ixm(CFlashLights* flashLightsOptions, int bChannel)
        {
            *(int*)((IntPtr)flashLightsOptions + 8) = bChannel;
        }

        /// <summary>
        /// The body is empty, so calling it changes nothing in the record.
        /// </summary>
        internal static unsafe void ixn(CFlashLights* flashLightsOptions)
        {
        }

        /// <summary>
        /// Copies only the two ints at 4 and 8. Bytes 0 to 3 of the destination stay as they were.
        /// </summary>
        internal static unsafe CFlashLights* ixo(CFlashLights* flashLightsOptions, CFlashLights* source)
        {
            *(int*)((IntPtr)flashLightsOptions + 4) = *(int*)((IntPtr)source + 4);
            *(int*)((IntPtr)flashLightsOptions + 8) = *(int*)((IntPtr)source + 8);
            return flashLightsOptions;
        }

        /// <summary>
        /// Frees the record when bit 1 of flags is set and returns the pointer either way. Unlike
        /// DeleteKmcConvScanOpts, it runs no destroy step before freeing.
        /// </summary>
        internal static unsafe void* DeleteFlashLights(CFlashLights* flashLightsOptions, uint flags)
        {
            // Bit 1 alone decides whether memory is freed. With flags 0 or 4 nothing is freed and
            // the pointer just comes back.
            if ((flags & 1) != 0)
            {
                // Bit 4 chooses the delete form. Flags 1 uses the plain delete and flags 5 uses
                // the sized delete.
                if ((flags & 4) == 0)
                {
                    delete((void*)flashLightsOptions);
                }
                else
                {
                    // Bits other than 1 and 4 are ignored, so flags 7 behaves the same as flags 5.
                    delete((void*)flashLightsOptions, 12u);
                }
            }
            // After a call with bit 1 set, the returned pointer refers to freed memory and must
            // not be dereferenced.
            return flashLightsOptions;
        }

        /// <summary>
        /// A UInt16 at offset 4. Bytes 6 and 7 lie unused between it and the double at 8.
        /// </summary>
        internal static unsafe UInt16 ixr(CTimerOpts* timerOptions) => *(UInt16*)((IntPtr)timerOptions + 4);

        /// <summary>
        /// Writes two bytes, 4 and 5. Any UInt16 value from 0 to 65535 is stored as is.
        /// </summary>
        internal static unsafe void ixs(CTimerOpts* timerOptions, UInt16 lockout)
        {
            *(UInt16*)((IntPtr)timerOptions + 4) = lockout;
        }

        /// <summary>
        /// The double at 8 runs through byte 15, ending just below the second UInt16 at 16.
        /// </summary>
        internal static unsafe double ixt(CTimerOpts* timerOptions) => *(double*)((IntPtr)timerOptions + 8);

        internal static unsafe void ixu(CTimerOpts* timerOptions, double timeout)
        {
            *(double*)((IntPtr)timerOptions + 8) = timeout;
        }

        /// <summary>
        /// Offset 16 is a second UInt16, separate from ixr's at 4, although both setters take a
        /// parameter named lockout.
        /// </summary>
        internal static unsafe UInt16 ixv(CTimerOpts* timerOptions) => *(UInt16*)((IntPtr)timerOptions + 16);

        internal static unsafe void ixw(CTimerOpts* timerOptions, UInt16 lockout)
        {
            *(UInt16*)((IntPtr)timerOptions + 16) = lockout;
        }

        /// <summary>
        /// Six doubles sit back to back at 24, 32, 40, 48, 56 and 64, filling bytes 24 to 71.
        /// </summary>
        internal static unsafe double ixx(CTimerOpts* timerOptions) => *(double*)((IntPtr)timerOptions + 24);

        internal static unsafe void ixy(CTimerOpts* timerOptions, double timeout)
        {
            *(double*)((IntPtr)timerOptions + 24) = timeout;
        }

        internal static unsafe double ixz(CTimerOpts* timerOptions) => *(double*)((IntPtr)timerOptions + 32);

        /// <summary>
        /// Stores a double even though the parameter is named mode, so a value such as 2.5 keeps
        /// its fraction.
        /// </summary>
        internal static unsafe void iya(CTimerOpts* timerOptions, double mode)
        {
            *(double*)((IntPtr)timerOptions + 32) = mode;
        }

        internal static unsafe double iyb(CTimerOpts* timerOptions) => *(double*)((IntPtr)timerOptions + 40);

        /// <summary>
        /// Offset 40 is next to iya's 32, and the two are independent doubles.
        /// </summary>
        internal static unsafe void iyc(CTimerOpts* timerOptions, double mode)
        {
            *(double*)((IntPtr)timerOptions + 40) = mode;
        }

        internal static unsafe double iyd(CTimerOpts* timerOptions) => *(double*)((IntPtr)timerOptions + 48);

        /// <summary>
        /// Offset 48, while iyg uses 56, so the two timeout setters write different slots.
        /// </summary>
        internal static unsafe void iye(CTimerOpts* timerOptions, double timeout)
        {
            *(double*)((IntPtr)timerOptions + 48) = timeout;
        }

        internal static unsafe double iyf(CTimerOpts* timerOptions) => *(double*)((IntPtr)timerOptions + 56);

        internal static unsafe void iyg(CTimerOpts* timerOptions, double timeout)
        {
            *(double*)((IntPtr)timerOptions + 56) = timeout;
        }

        internal static unsafe double iyh(CTimerOpts* timerOptions) => *(double*)((IntPtr)timerOptions + 64);

        /// <summary>
        /// Offset 64 is the last of the six doubles, so it ends at byte 71.
        /// </summary>
        internal static unsafe void iyi(CTimerOpts* timerOptions, double cct)
        {
            *(double*)((IntPtr)timerOptions + 64) = cct;
        }

        /// <summary>
        /// A UInt16 at 72, followed by bytes at 74 and 75 and a UInt16 at 76. izc copies byte 75 as
        /// well, though no getter here reads it.
        /// </summary>
        internal static unsafe UInt16 iyj(CTimerOpts* timerOptions) => *(UInt16*)((IntPtr)timerOptions + 72);

        internal static unsafe void iyk(CTimerOpts* timerOptions, UInt16 time)
        {
            *(UInt16*)((IntPtr)timerOptions + 72) = time;
        }

        internal static unsafe byte iyl(CTimerOpts* timerOptions) => *(byte*)((IntPtr)timerOptions + 74);

        /// <summary>
        /// Writes byte 74 only, so the UInt16 at 72 and byte 75 are unchanged.
        /// </summary>
        internal static unsafe void iym(CTimerOpts* timerOptions, byte time)
        {
            *(byte*)((IntPtr)timerOptions + 74) = time;
        }

        /// <summary>
        /// Offset 76 is 2-aligned and sits right after the bytes at 74 and 75.
        /// </summary>
        internal static unsafe UInt16 iyn(CTimerOpts* timerOptions) => *(UInt16*)((IntPtr)timerOptions + 76);

        internal static unsafe void iyo(CTimerOpts* timerOptions, UInt16 val)
        {
            *(UInt16*)((IntPtr)timerOptions + 76) = val;
        }

        /// <summary>
        /// A double at 80, the first double after the small fields from 72 to 77.
        /// </summary>
        internal static unsafe double iyp(CTimerOpts* timerOptions) => *(double*)((IntPtr)timerOptions + 80);

        internal static unsafe void iyq(CTimerOpts* timerOptions, double delaytime)
        {
            *(double*)((IntPtr)timerOptions + 80) = delaytime;
        }

        /// <summary>
        /// Reads byte 101, which comes right after the bool at 100 and is the last byte izc copies.
        /// It is a different slot from iyq's double at 80, although both setters take a parameter
        /// named delaytime.
        /// </summary>
        internal static unsafe byte iyr(CTimerOpts* timerOptions) => *(byte*)((IntPtr)timerOptions + 101);

        internal static unsafe void iys(CTimerOpts* timerOptions, byte delaytime)
        {
            *(byte*)((IntPtr)timerOptions + 101) = delaytime;
        }

        internal static unsafe double iyt(CTimerOpts* timerOptions) => *(double*)((IntPtr)timerOptions + 88);

        /// <summary>
        /// Offset 88 ends at byte 95, just below the bool at 96.
        /// </summary>
        internal static unsafe void iyu(CTimerOpts* timerOptions, double hangtime)
        {
            *(double*)((IntPtr)timerOptions + 88) = hangtime;
        }

        /// <summary>
        /// Any nonzero byte at 96 reads as true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool iyv(CTimerOpts* timerOptions) => *(byte*)((IntPtr)timerOptions + 96) != 0;

        /// <summary>
        /// Writes one byte at 96 through a bool pointer. Byte 97 and the UInt16 at 98 are left
        /// alone.
        /// </summary>
        internal static unsafe void iyw(CTimerOpts* timerOptions, [MarshalAs(UnmanagedType.U1)] bool val)
        {
            *(bool*)((IntPtr)timerOptions + 96) = val;
        }

        /// <summary>
        /// The UInt16 at 98 follows byte 97, which no method here reads or copies.
        /// </summary>
        internal static unsafe UInt16 iyx(CTimerOpts* timerOptions) => *(UInt16*)((IntPtr)timerOptions + 98);

        internal static unsafe void iyy(CTimerOpts* timerOptions, UInt16 timeout)
        {
            *(UInt16*)((IntPtr)timerOptions + 98) = timeout;
        }

        /// <summary>
        /// Reads byte 100 as a bool, nonzero meaning true. The plain byte at 101 is next to it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool iyz(CTimerOpts* timerOptions) => *(byte*)((IntPtr)timerOptions + 100) != 0;

        /// <summary>
        /// Writes byte 100 only, so the byte at 101 keeps its value.
        /// </summary>
        internal static unsafe void iza(CTimerOpts* timerOptions, [MarshalAs(UnmanagedType.U1)] bool val)
        {
            *(bool*)((IntPtr)timerOptions + 100) = val;
        }

        /// <summary>
        /// The body is empty, so a call has no effect on the record.
        /// </summary>
        internal static unsafe void izb(CTimerOpts* timerOptions)
        {
        }

        /// <summary>
        /// Copies every field at the width its getter uses, plus byte 75. Bytes 0 to 3, 6 and 7, 18
        /// to 23 and 97 are not copied.
        /// </summary>
        internal static unsafe CTimerOpts* izc(CTimerOpts* timerOptions, CTimerOpts* source)
        {
            *(UInt16*)((IntPtr)timerOptions + 4) = *(UInt16*)((IntPtr)source + 4);
            *(double*)((IntPtr)timerOptions + 8) = *(double*)((IntPtr)source + 8);
            *(UInt16*)((IntPtr)timerOptions + 16) = *(UInt16*)((IntPtr)source + 16);
            *(double*)((IntPtr)timerOptions + 24) = *(double*)((IntPtr)source + 24);
            *(double*)((IntPtr)timerOptions + 32) = *(double*)((IntPtr)source + 32);
            *(double*)((IntPtr)timerOptions + 40) = *(double*)((IntPtr)source + 40);
            *(double*)((IntPtr)timerOptions + 48) = *(double*)((IntPtr)source + 48);
            *(double*)((IntPtr)timerOptions + 56) = *(double*)((IntPtr)source + 56);
            *(double*)((IntPtr)timerOptions + 64) = *(double*)((IntPtr)source + 64);
            *(UInt16*)((IntPtr)timerOptions + 72) = *(UInt16*)((IntPtr)source + 72);
            *(byte*)((IntPtr)timerOptions + 74) = *(byte*)((IntPtr)source + 74);
            *(byte*)((IntPtr)timerOptions + 75) = *(byte*)((IntPtr)source + 75);
            *(UInt16*)((IntPtr)timerOptions + 76) = *(UInt16*)((IntPtr)source + 76);
            *(double*)((IntPtr)timerOptions + 80) = *(double*)((IntPtr)source + 80);
            *(double*)((IntPtr)timerOptions + 88) = *(double*)((IntPtr)source + 88);
            *(byte*)((IntPtr)timerOptions + 96) = *(byte*)((IntPtr)source + 96);
            *(UInt16*)((IntPtr)timerOptions + 98) = *(UInt16*)((IntPtr)source + 98);
            *(byte*)((IntPtr)timerOptions + 100) = *(byte*)((IntPtr)source + 100);
            *(byte*)((IntPtr)timerOptions + 101) = *(byte*)((IntPtr)source + 101);
            return timerOptions;
        }

        /// <summary>
        /// A byte at 4. Byte 5 is not read, written or copied, and the UInt16 at 6 follows it.
        /// </summary>
        internal static unsafe byte izd(CSystemScanOpts* systemScanOptions) => *(byte*)((IntPtr)systemScanOptions + 4);

        internal static unsafe void ize(CSystemScanOpts* systemScanOptions, byte priScan)
        {
            *(byte*)((IntPtr)systemScanOptions + 4) = priScan;
        }

        /// <summary>
        /// Offset 6 is 2-aligned, and izg's write covers bytes 6 and 7.
        /// </summary>
        internal static unsafe UInt16 izf(CSystemScanOpts* systemScanOptions) => *(UInt16*)((IntPtr)systemScanOptions + 6);

        internal static unsafe void izg(CSystemScanOpts* systemScanOptions, UInt16 scanType)
        {
            *(UInt16*)((IntPtr)systemScanOptions + 6) = scanType;
        }

        /// <summary>
        /// Offset 8. izq also copies a UInt16 at 10, which no getter here reads.
        /// </summary>
        internal static unsafe UInt16 izh(CSystemScanOpts* systemScanOptions) => *(UInt16*)((IntPtr)systemScanOptions + 8);

        internal static unsafe void izi(CSystemScanOpts* systemScanOptions, UInt16 time)
        {
            *(UInt16*)((IntPtr)systemScanOptions + 8) = time;
        }

        internal static unsafe double izj(CSystemScanOpts* systemScanOptions) => *(double*)((IntPtr)systemScanOptions + 16);

        /// <summary>
        /// Stores a double even though the parameter is named count, so it is not limited to whole
        /// numbers.
        /// </summary>
        internal static unsafe void izk(CSystemScanOpts* systemScanOptions, double count)
        {
            *(double*)((IntPtr)systemScanOptions + 16) = count;
        }

        internal static unsafe double izl(CSystemScanOpts* systemScanOptions) => *(double*)((IntPtr)systemScanOptions + 24);

        internal static unsafe void izm(CSystemScanOpts* systemScanOptions, double time)
        {
            *(double*)((IntPtr)systemScanOptions + 24) = time;
        }

        /// <summary>
        /// Byte 32 is the last byte any method here touches in this record.
        /// </summary>
        internal static unsafe byte izn(CSystemScanOpts* systemScanOptions) => *(byte*)((IntPtr)systemScanOptions + 32);

        internal static unsafe void izo(CSystemScanOpts* systemScanOptions, byte beep)
        {
            *(byte*)((IntPtr)systemScanOptions + 32) = beep;
        }

        internal static unsafe void izp(CSystemScanOpts* systemScanOptions)
        {
        }

        /// <summary>
        /// Copies each field at its width, including the UInt16 at 10. Bytes 0 to 3, 5 and 12 to 15
        /// are not copied.
        /// </summary>
        internal static unsafe CSystemScanOpts* izq(CSystemScanOpts* systemScanOptions, CSystemScanOpts* source)
        {
            *(byte*)((IntPtr)systemScanOptions + 4) = *(byte*)((IntPtr)source + 4);
            *(UInt16*)((IntPtr)systemScanOptions + 6) = *(UInt16*)((IntPtr)source + 6);
            *(UInt16*)((IntPtr)systemScanOptions + 8) = *(UInt16*)((IntPtr)source + 8);
            *(UInt16*)((IntPtr)systemScanOptions + 10) = *(UInt16*)((IntPtr)source + 10);
            *(double*)((IntPtr)systemScanOptions + 16) = *(double*)((IntPtr)source + 16);
            *(double*)((IntPtr)systemScanOptions + 24) = *(double*)((IntPtr)source + 24);
            *(byte*)((IntPtr)systemScanOptions + 32) = *(byte*)((IntPtr)source + 32);
            return systemScanOptions;
        }

        /// <summary>
        /// A byte at 4. Doubles follow at 8 and 16.
        /// </summary>
        internal static unsafe byte izr(CProSoundOpts* proSoundOptions) => *(byte*)((IntPtr)proSoundOptions + 4);

        internal static unsafe void izs(CProSoundOpts* proSoundOptions, byte toneSup)
        {
            *(byte*)((IntPtr)proSoundOptions + 4) = toneSup;
        }

        internal static unsafe double izt(CProSoundOpts* proSoundOptions) => *(double*)((IntPtr)proSoundOptions + 8);

        /// <summary>
        /// Writes the 8 bytes from 8 to 15.
        /// </summary>
        internal static unsafe void izu(CProSoundOpts* proSoundOptions, double sens)
        {
            *(double*)((IntPtr)proSoundOptions + 8) = sens;
        }

        internal static unsafe double izv(CProSoundOpts* proSoundOptions) => *(double*)((IntPtr)proSoundOptions + 16);

        internal static unsafe void izw(CProSoundOpts* proSoundOptions, double time)
        {
            *(double*)((IntPtr)proSoundOptions + 16) = time;
        }

        /// <summary>
        /// Five UInt16 fields sit back to back at 24, 26, 28, 30 and 32, and a byte at 34 ends the
        /// copied range.
        /// </summary>
        internal static unsafe UInt16 izx(CProSoundOpts* proSoundOptions) => *(UInt16*)((IntPtr)proSoundOptions + 24);

        internal static unsafe void izy(CProSoundOpts* proSoundOptions, UInt16 delta)
        {
            *(UInt16*)((IntPtr)proSoundOptions + 24) = delta;
        }

        internal static unsafe UInt16 izz(CProSoundOpts* proSoundOptions) => *(UInt16*)((IntPtr)proSoundOptions + 26);

        /// <summary>
        /// Offset 26 is the second of the five consecutive UInt16 slots.
        /// </summary>
        internal static unsafe void jaa(CProSoundOpts* proSoundOptions, UInt16 level)
        {
            *(UInt16*)((IntPtr)proSoundOptions + 26) = level;
        }

        internal static unsafe UInt16 jab(CProSoundOpts* proSoundOptions) => *(UInt16*)((IntPtr)proSoundOptions + 28);

        internal static unsafe void jac(CProSoundOpts* proSoundOptions, UInt16 level)
        {
            *(UInt16*)((IntPtr)proSoundOptions + 28) = level;
        }

        internal static unsafe UInt16 jad(CProSoundOpts* proSoundOptions) => *(UInt16*)((IntPtr)proSoundOptions + 30);

        internal static unsafe void jae(CProSoundOpts* proSoundOptions, UInt16 level)
        {
            *(UInt16*)((IntPtr)proSoundOptions + 30) = level;
        }

        internal static unsafe UInt16 jaf(CProSoundOpts* proSoundOptions) => *(UInt16*)((IntPtr)proSoundOptions + 32);

        internal static unsafe void jag(CProSoundOpts* proSoundOptions, UInt16 level)
        {
            *(UInt16*)((IntPtr)proSoundOptions + 32) = level;
        }

        /// <summary>
        /// Byte 34 follows the last UInt16, which occupies 32 and 33.
        /// </summary>
        internal static unsafe byte jah(CProSoundOpts* proSoundOptions) => *(byte*)((IntPtr)proSoundOptions + 34);

        internal static unsafe void jai(CProSoundOpts* proSoundOptions, byte value)
        {
            *(byte*)((IntPtr)proSoundOptions + 34) = value;
        }

        /// <summary>
        /// The body is empty, so calling it leaves the record unchanged.
        /// </summary>
        internal static unsafe void jaj(CProSoundOpts* proSoundOptions)
        {
        }

        /// <summary>
        /// Copies fields 4 through 34 at their widths and leaves bytes 0 to 3 and 5 to 7 as they
        /// were.
        /// </summary>
        internal static unsafe CProSoundOpts* jak(CProSoundOpts* proSoundOptions, CProSoundOpts* source)
        {
            *(byte*)((IntPtr)proSoundOptions + 4) = *(byte*)((IntPtr)source + 4);
            *(double*)((IntPtr)proSoundOptions + 8) = *(double*)((IntPtr)source + 8);
            *(double*)((IntPtr)proSoundOptions + 16) = *(double*)((IntPtr)source + 16);
            *(UInt16*)((IntPtr)proSoundOptions + 24) = *(UInt16*)((IntPtr)source + 24);
            *(UInt16*)((IntPtr)proSoundOptions + 26) = *(UInt16*)((IntPtr)source + 26);
            *(UInt16*)((IntPtr)proSoundOptions + 28) = *(UInt16*)((IntPtr)source + 28);
            *(UInt16*)((IntPtr)proSoundOptions + 30) = *(UInt16*)((IntPtr)source + 30);
            *(UInt16*)((IntPtr)proSoundOptions + 32) = *(UInt16*)((IntPtr)source + 32);
            *(byte*)((IntPtr)proSoundOptions + 34) = *(byte*)((IntPtr)source + 34);
            return proSoundOptions;
        }

        /// <summary>
        /// Bytes 4 to 10 are seven consecutive one-byte flags, and each setter writes only its own
        /// byte.
        /// </summary>
        internal static unsafe byte jal(CConvScanOpts* convScanOptions) => *(byte*)((IntPtr)convScanOptions + 4);

        internal static unsafe void jam(CConvScanOpts* convScanOptions, byte scan)
        {
            *(byte*)((IntPtr)convScanOptions + 4) = scan;
        }

        internal static unsafe byte jan(CConvScanOpts* convScanOptions) => *(byte*)((IntPtr)convScanOptions + 5);

        internal static unsafe void jao(CConvScanOpts* convScanOptions, byte offHook)
        {
            *(byte*)((IntPtr)convScanOptions + 5) = offHook;
        }

        internal static unsafe byte jap(CConvScanOpts* convScanOptions) => *(byte*)((IntPtr)convScanOptions + 6);

        internal static unsafe void jaq(CConvScanOpts* convScanOptions, byte across)
        {
            *(byte*)((IntPtr)convScanOptions + 6) = across;
        }

        internal static unsafe byte jar(CConvScanOpts* convScanOptions) => *(byte*)((IntPtr)convScanOptions + 7);

        internal static unsafe void jas(CConvScanOpts* convScanOptions, byte withCG)
        {
            *(byte*)((IntPtr)convScanOptions + 7) = withCG;
        }

        internal static unsafe byte jat(CConvScanOpts* convScanOptions) => *(byte*)((IntPtr)convScanOptions + 8);

        internal static unsafe void jau(CConvScanOpts* convScanOptions, byte always)
        {
            *(byte*)((IntPtr)convScanOptions + 8) = always;
        }

        internal static unsafe byte jav(CConvScanOpts* convScanOptions) => *(byte*)((IntPtr)convScanOptions + 9);

        internal static unsafe void jaw(CConvScanOpts* convScanOptions, byte fixedList)
        {
            *(byte*)((IntPtr)convScanOptions + 9) = fixedList;
        }

        internal static unsafe byte jax(CConvScanOpts* convScanOptions) => *(byte*)((IntPtr)convScanOptions + 10);

        internal static unsafe void jay(CConvScanOpts* convScanOptions, byte hang)
        {
            *(byte*)((IntPtr)convScanOptions + 10) = hang;
        }

        /// <summary>
        /// A UInt16 at 12. Byte 11 lies between it and the flag at 10.
        /// </summary>
        internal static unsafe UInt16 jaz(CConvScanOpts* convScanOptions) => *(UInt16*)((IntPtr)convScanOptions + 12);

        internal static unsafe void jba(CConvScanOpts* convScanOptions, UInt16 delay)
        {
            *(UInt16*)((IntPtr)convScanOptions + 12) = delay;
        }

        /// <summary>
        /// A double at 16, with bytes 14 and 15 between it and the UInt16 at 12.
        /// </summary>
        internal static unsafe double jbb(CConvScanOpts* convScanOptions) => *(double*)((IntPtr)convScanOptions + 16);

        internal static unsafe void jbc(CConvScanOpts* convScanOptions, double time)
        {
            *(double*)((IntPtr)convScanOptions + 16) = time;
        }

        /// <summary>
        /// Byte 24. jbo also copies a double at 32, which no getter here reads.
        /// </summary>
        internal static unsafe byte jbd(CConvScanOpts* convScanOptions) => *(byte*)((IntPtr)convScanOptions + 24);

        internal static unsafe void jbe(CConvScanOpts* convScanOptions, byte cnt)
        {
            *(byte*)((IntPtr)convScanOptions + 24) = cnt;
        }

        /// <summary>
        /// Offsets 48 and 49 come after the two CStringAssign-copied slots at 40 and 44.
        /// </summary>
        internal static unsafe byte jbj(CConvScanOpts* convScanOptions) => *(byte*)((IntPtr)convScanOptions + 48);

        internal static unsafe void jbk(CConvScanOpts* convScanOptions, byte alt)
        {
            *(byte*)((IntPtr)convScanOptions + 48) = alt;
        }

        internal static unsafe byte jbl(CConvScanOpts* convScanOptions) => *(byte*)((IntPtr)convScanOptions + 49);

        internal static unsafe void jbm(CConvScanOpts* convScanOptions, byte timer)
        {
            *(byte*)((IntPtr)convScanOptions + 49) = timer;
        }

        /// <summary>
        /// Assigns fields 4 to 32 directly, then copies the slots at 40 and 44 through
        /// CStringAssign, then assigns the bytes at 48 and 49.
        /// </summary>
        internal static unsafe CConvScanOpts* jbo(CConvScanOpts* convScanOptions, CConvScanOpts* source)
        {
            *(byte*)((IntPtr)convScanOptions + 4) = *(byte*)((IntPtr)source + 4);
            *(byte*)((IntPtr)convScanOptions + 5) = *(byte*)((IntPtr)source + 5);
            *(byte*)((IntPtr)convScanOptions + 6) = *(byte*)((IntPtr)source + 6);
            *(byte*)((IntPtr)convScanOptions + 7) = *(byte*)((IntPtr)source + 7);
            *(byte*)((IntPtr)convScanOptions + 8) = *(byte*)((IntPtr)source + 8);
            *(byte*)((IntPtr)convScanOptions + 9) = *(byte*)((IntPtr)source + 9);
            *(byte*)((IntPtr)convScanOptions + 10) = *(byte*)((IntPtr)source + 10);
            *(UInt16*)((IntPtr)convScanOptions + 12) = *(UInt16*)((IntPtr)source + 12);
            *(double*)((IntPtr)convScanOptions + 16) = *(double*)((IntPtr)source + 16);
            *(byte*)((IntPtr)convScanOptions + 24) = *(byte*)((IntPtr)source + 24);
            *(double*)((IntPtr)convScanOptions + 32) = *(double*)((IntPtr)source + 32);
            // The slots at offsets 40 and 44 go through CStringAssign, while every other field here is
            // copied by plain assignment. Replacing these two calls with raw assignment would
            // bypass CStringAssign.
            CStringAssign((ATL.be*)((IntPtr)convScanOptions + 40), (ATL.be*)((IntPtr)source + 40));
            // As in the other CStringAssign calls, the destination slot is the first argument and
            // the source slot the second.
            CStringAssign((ATL.be*)((IntPtr)convScanOptions + 44), (ATL.be*)((IntPtr)source + 44));
            *(byte*)((IntPtr)convScanOptions + 48) = *(byte*)((IntPtr)source + 48);
            *(byte*)((IntPtr)convScanOptions + 49) = *(byte*)((IntPtr)source + 49);
            // Returns the destination. Bytes 0 to 3, 11, 14 and 15, and 25 to 31 are not copied.
            return convScanOptions;
        }

        /// <summary>
        /// Copies the four 4-byte slots at offsets 4, 8, 12 and 16 through CStringAssign rather than by plain
        /// assignment. That keeps whatever per-field handling CStringAssign does, instead of a raw bit copy.
        /// Bytes 0 to 3 of the destination are left as they were, and the destination pointer is
        /// returned so calls can be chained.
        /// </summary>
        internal static unsafe CKmcConvScanOpts* CopyKmcConvScanOpts(CKmcConvScanOpts* kmcConvScanOptions, CKmcConvScanOpts* source)
        {
            // Each call takes the destination slot first and the source slot second. Swapping them
            // would overwrite the source.
            CStringAssign((ATL.be*)((IntPtr)kmcConvScanOptions + 4), (ATL.be*)((IntPtr)source + 4));
            CStringAssign((ATL.be*)((IntPtr)kmcConvScanOptions + 8), (ATL.be*)((IntPtr)source + 8));
            CStringAssign((ATL.be*)((IntPtr)kmcConvScanOptions + 12), (ATL.be*)((IntPtr)source + 12));
            CStringAssign((ATL.be*)((IntPtr)kmcConvScanOptions + 16), (ATL.be*)((IntPtr)source + 16));
            return kmcConvScanOptions;
        }
        
        /// <summary>
        /// Its body matches CopyKmcConvScanOpts slot for slot. A change to one of them has to be made to both, or
        /// the two copies of a CKmcConvScanOpts record will drift apart.
        /// </summary>
        internal static unsafe CKmcConvScanOpts* AssignKmcConvScanOpts(CKmcConvScanOpts* kmcConvScanOptions, CKmcConvScanOpts* source)
        {
            CStringAssign((ATL.be*)((IntPtr)kmcConvScanOptions + 4), (ATL.be*)((IntPtr)source + 4));
            CStringAssign((ATL.be*)((IntPtr)kmcConvScanOptions + 8), (ATL.be*)((IntPtr)source + 8));
            CStringAssign((ATL.be*)((IntPtr)kmcConvScanOptions + 12), (ATL.be*)((IntPtr)source + 12));
            CStringAssign((ATL.be*)((IntPtr)kmcConvScanOptions + 16), (ATL.be*)((IntPtr)source + 16));
            return kmcConvScanOptions;
        }

        /// <summary>
        /// Runs DestroyKmcConvScanOpts on the record first, then frees the memory only when bit 1 of flags is set.
        /// When bit 4 is also set, the sized form of delete is used with 20 bytes, the byte span
        /// that CopyKmcConvScanOpts and AssignKmcConvScanOpts touch (offsets 4 through 19). The pointer is returned whether or not it
        /// was freed, so callers must not dereference it after a call with bit 1 set.
        /// </summary>
        internal static unsafe void* DeleteKmcConvScanOpts(CKmcConvScanOpts* kmcConvScanOptions, uint flags)
        {
            // The destroy step runs before the flags are checked, so even flags 0 tears down the
            // record's contents without freeing its memory.
            DestroyKmcConvScanOpts(kmcConvScanOptions);
            // With flags 1 the record is destroyed and then freed with the plain delete. With
            // flags 4 it is destroyed only.
            if ((flags & 1) != 0)
            {
                if ((flags & 4) == 0)
                {
                    delete((void*)kmcConvScanOptions);
                }
                else
                {
                    // This branch is reached with flags such as 5 or 7. Bits other than 1 and 4
                    // have no effect.
                    delete((void*)kmcConvScanOptions, 20u);
                }
            }
            return kmcConvScanOptions;
        }

        /// <summary>
        /// Bytes 4 and 5 are one-byte flags. Five UInt16 fields follow back to back at 6, 8, 10, 12
        /// and 14.
        /// </summary>
        internal static unsafe byte jbu(CScanOpts* scanOptions) => *(byte*)((IntPtr)scanOptions + 4);

        internal static unsafe void jbv(CScanOpts* scanOptions, byte p1Always)
        {
            *(byte*)((IntPtr)scanOptions + 4) = p1Always;
        }

        internal static unsafe byte jbw(CScanOpts* scanOptions) => *(byte*)((IntPtr)scanOptions + 5);

        internal static unsafe void jbx(CScanOpts* scanOptions, byte grpScan)
        {
            *(byte*)((IntPtr)scanOptions + 5) = grpScan;
        }

        internal static unsafe UInt16 jby(CScanOpts* scanOptions) => *(UInt16*)((IntPtr)scanOptions + 6);

        internal static unsafe void jbz(CScanOpts* scanOptions, UInt16 sel)
        {
            *(UInt16*)((IntPtr)scanOptions + 6) = sel;
        }

        internal static unsafe UInt16 jca(CScanOpts* scanOptions) => *(UInt16*)((IntPtr)scanOptions + 8);

        internal static unsafe void jcb(CScanOpts* scanOptions, UInt16 list)
        {
            *(UInt16*)((IntPtr)scanOptions + 8) = list;
        }

        internal static unsafe UInt16 jcc(CScanOpts* scanOptions) => *(UInt16*)((IntPtr)scanOptions + 10);

        internal static unsafe void jcd(CScanOpts* scanOptions, UInt16 p1Prog)
        {
            *(UInt16*)((IntPtr)scanOptions + 10) = p1Prog;
        }

        /// <summary>
        /// Offset 12, while jch uses 14, although both setters take a parameter named lockout.
        /// </summary>
        internal static unsafe UInt16 jce(CScanOpts* scanOptions) => *(UInt16*)((IntPtr)scanOptions + 12);

        internal static unsafe void jcf(CScanOpts* scanOptions, UInt16 lockout)
        {
            *(UInt16*)((IntPtr)scanOptions + 12) = lockout;
        }

        internal static unsafe UInt16 jcg(CScanOpts* scanOptions) => *(UInt16*)((IntPtr)scanOptions + 14);

        internal static unsafe void jch(CScanOpts* scanOptions, UInt16 lockout)
        {
            *(UInt16*)((IntPtr)scanOptions + 14) = lockout;
        }

        /// <summary>
        /// Doubles at 16 and 24 fill bytes 16 to 31.
        /// </summary>
        internal static unsafe double jci(CScanOpts* scanOptions) => *(double*)((IntPtr)scanOptions + 16);

        internal static unsafe void jcj(CScanOpts* scanOptions, double time)
        {
            *(double*)((IntPtr)scanOptions + 16) = time;
        }

        internal static unsafe double jck(CScanOpts* scanOptions) => *(double*)((IntPtr)scanOptions + 24);

        internal static unsafe void jcl(CScanOpts* scanOptions, double time)
        {
            *(double*)((IntPtr)scanOptions + 24) = time;
        }

        /// <summary>
        /// A byte at 32. Byte 33 is not touched, and a UInt16 follows at 34.
        /// </summary>
        internal static unsafe byte jcm(CScanOpts* scanOptions) => *(byte*)((IntPtr)scanOptions + 32);

        internal static unsafe void jcn(CScanOpts* scanOptions, byte p2Prog)
        {
            *(byte*)((IntPtr)scanOptions + 32) = p2Prog;
        }

        internal static unsafe UInt16 jco(CScanOpts* scanOptions) => *(UInt16*)((IntPtr)scanOptions + 34);

        internal static unsafe void jcp(CScanOpts* scanOptions, UInt16 time)
        {
            *(UInt16*)((IntPtr)scanOptions + 34) = time;
        }

        /// <summary>
        /// Bytes 36 and 37 are the last two fields and are written one byte each.
        /// </summary>
        internal static unsafe byte jcq(CScanOpts* scanOptions) => *(byte*)((IntPtr)scanOptions + 36);

        internal static unsafe void jcr(CScanOpts* scanOptions, byte minimize)
        {
            *(byte*)((IntPtr)scanOptions + 36) = minimize;
        }

        internal static unsafe byte jcs(CScanOpts* scanOptions) => *(byte*)((IntPtr)scanOptions + 37);

        internal static unsafe void jct(CScanOpts* scanOptions, byte val)
        {
            *(byte*)((IntPtr)scanOptions + 37) = val;
        }

        internal static unsafe void jcu(CScanOpts* scanOptions)
        {
        }

        /// <summary>
        /// Copies every field from 4 to 37 at its width and leaves bytes 0 to 3 and 33 as they
        /// were.
        /// </summary>
        internal static unsafe CScanOpts* jcv(CScanOpts* scanOptions, CScanOpts* source)
        {
            *(byte*)((IntPtr)scanOptions + 4) = *(byte*)((IntPtr)source + 4);
            *(byte*)((IntPtr)scanOptions + 5) = *(byte*)((IntPtr)source + 5);
            *(UInt16*)((IntPtr)scanOptions + 6) = *(UInt16*)((IntPtr)source + 6);
            *(UInt16*)((IntPtr)scanOptions + 8) = *(UInt16*)((IntPtr)source + 8);
            *(UInt16*)((IntPtr)scanOptions + 10) = *(UInt16*)((IntPtr)source + 10);
            *(UInt16*)((IntPtr)scanOptions + 12) = *(UInt16*)((IntPtr)source + 12);
            *(UInt16*)((IntPtr)scanOptions + 14) = *(UInt16*)((IntPtr)source + 14);
            *(double*)((IntPtr)scanOptions + 16) = *(double*)((IntPtr)source + 16);
            *(double*)((IntPtr)scanOptions + 24) = *(double*)((IntPtr)source + 24);
            *(byte*)((IntPtr)scanOptions + 32) = *(byte*)((IntPtr)source + 32);
            *(UInt16*)((IntPtr)scanOptions + 34) = *(UInt16*)((IntPtr)source + 34);
            *(byte*)((IntPtr)scanOptions + 36) = *(byte*)((IntPtr)source + 36);
            *(byte*)((IntPtr)scanOptions + 37) = *(byte*)((IntPtr)source + 37);
            return scanOptions;
        }

        /// <summary>
        /// Index 0 maps to offset 4 and index 3 to offset 7. Nothing checks the index, so the
        /// caller must keep it inside the record's tone bytes, because a negative index reaches
        /// into bytes 0 to 3.
        /// </summary>
        internal static unsafe byte jcw(CTones* tones, int index) => *(byte*)((IntPtr)tones + index + 4);

        /// <summary>
        /// Writes exactly one byte at offset index plus 4.
        /// </summary>
        internal static unsafe void jcx(CTones* tones, int index, byte tone)
        {
            *(byte*)((IntPtr)tones + index + 4) = tone;
        }

        /// <summary>
        /// The body is empty, so a call changes nothing.
        /// </summary>
        internal static unsafe void jcy(CTones* tones)
        {
        }

        /// <summary>
        /// A byte at 4, followed by four doubles at 8, 16, 24 and 32.
        /// </summary>
        internal static unsafe byte jdd(CT99* t99) => *(byte*)((IntPtr)t99 + 4);

        internal static unsafe void jde(CT99* t99, byte format)
        {
            *(byte*)((IntPtr)t99 + 4) = format;
        }

        internal static unsafe double jdf(CT99* t99) => *(double*)((IntPtr)t99 + 8);

        /// <summary>
        /// Writes the 8 bytes from 8 to 15. The other three double setters cover the next three
        /// 8-byte slots.
        /// </summary>
        internal static unsafe void jdg(CT99* t99, double tone)
        {
            *(double*)((IntPtr)t99 + 8) = tone;
        }

        internal static unsafe double jdh(CT99* t99) => *(double*)((IntPtr)t99 + 16);

        internal static unsafe void jdi(CT99* t99, double tone)
        {
            *(double*)((IntPtr)t99 + 16) = tone;
        }

        internal static unsafe double jdj(CT99* t99) => *(double*)((IntPtr)t99 + 24);

        internal static unsafe void jdk(CT99* t99, double tone)
        {
            *(double*)((IntPtr)t99 + 24) = tone;
        }

        internal static unsafe double jdl(CT99* t99) => *(double*)((IntPtr)t99 + 32);

        internal static unsafe void jdm(CT99* t99, double tone)
        {
            *(double*)((IntPtr)t99 + 32) = tone;
        }

        /// <summary>
        /// The body is empty, so calling it leaves the record as it was.
        /// </summary>
        internal static unsafe void jdn(CT99* t99)
        {
        }

        /// <summary>
        /// Two one-byte fields at 4 and 5, each written by its own setter without touching the
        /// other.
        /// </summary>
        internal static unsafe byte jdo(CType99Opts* type99Options) => *(byte*)((IntPtr)type99Options + 4);

        internal static unsafe void jdp(CType99Opts* type99Options, byte dis)
        {
            *(byte*)((IntPtr)type99Options + 4) = dis;
        }

        internal static unsafe byte jdq(CType99Opts* type99Options) => *(byte*)((IntPtr)type99Options + 5);

        internal static unsafe void jdr(CType99Opts* type99Options, byte reset)
        {
            *(byte*)((IntPtr)type99Options + 5) = reset;
        }
    }
