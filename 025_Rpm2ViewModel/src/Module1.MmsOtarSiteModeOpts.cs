/*
 * Gives managed code typed read and write access to fields of native option records by adding a
 * fixed byte offset to a raw record pointer and casting the result to int, ushort, byte, bool or
 * double. Each record type has a getter and setter per field, and many also have a Copy routine
 * that moves the fields one at a time from source to destination and returns the destination.
 * Slots handed to CStringAssign are copied through that call rather than by plain assignment. The
 * getters, setters and Copy routine of a record hard-code the same offsets, so a layout change
 * must be made in all of them. Every routine dereferences its pointer without a null check, so
 * callers must pass a live record.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Reads the 32-bit int at offset 44 and keeps only its low 16 bits. For example, a stored
	/// 70000 comes back as 4464 (70000 minus 65536).
	/// </summary>
	internal static unsafe ushort GetGestarCallsValue(CGestarCalls* calls)
	{
		return (ushort)(*(int*)((byte*)calls + 44));
	}

	/// <summary>
	/// Uses the same int-to-ushort truncation as GetGestarCallsValue, but reads the int at offset
	/// 16.
	/// </summary>
	internal static unsafe ushort GetMultiToneCallsFirstValue(CMultiToneCalls* calls)
	{
		return (ushort)(*(int*)((byte*)calls + 16));
	}

	/// <summary>
	/// Reads the int at offset 44, the same offset the Gestar getter uses, and truncates it to 16
	/// bits in the same way.
	/// </summary>
	internal static unsafe ushort GetMultiToneCallsSecondValue(CMultiToneCalls* calls)
	{
		return (ushort)(*(int*)((byte*)calls + 44));
	}

	internal static unsafe void DestroyPanther300Opts(CPanther300Opts* opts)
	{
	}

	/// <summary>
	/// Copies the seven single bytes at offsets 4 through 10, one at a time. Bytes of opts outside
	/// that range keep their values, offset 0 included. The routine returns opts so the call can be
	/// used as an expression.
	/// </summary>
	internal static unsafe CPanther300Opts* CopyPanther300Opts(CPanther300Opts* opts, CPanther300Opts* source)
	{
		*((byte*)opts + 4) = *((byte*)source + 4);
		*((byte*)opts + 5) = *((byte*)source + 5);
		*((byte*)opts + 6) = *((byte*)source + 6);
		*((byte*)opts + 7) = *((byte*)source + 7);
		*((byte*)opts + 8) = *((byte*)source + 8);
		*((byte*)opts + 9) = *((byte*)source + 9);
		*((byte*)opts + 10) = *((byte*)source + 10);
		return opts;
	}

	/// <summary>
	/// Byte for byte the same body as CopyPanther300Opts: offsets 4 through 10 of opts are
	/// overwritten and opts is returned. A change to either routine needs the same change in the
	/// other, or assignment and copy will diverge.
	/// </summary>
	internal static unsafe CPanther300Opts* AssignPanther300Opts(CPanther300Opts* opts, CPanther300Opts* source)
	{
		*((byte*)opts + 4) = *((byte*)source + 4);
		*((byte*)opts + 5) = *((byte*)source + 5);
		*((byte*)opts + 6) = *((byte*)source + 6);
		*((byte*)opts + 7) = *((byte*)source + 7);
		*((byte*)opts + 8) = *((byte*)source + 8);
		*((byte*)opts + 9) = *((byte*)source + 9);
		*((byte*)opts + 10) = *((byte*)source + 10);
		return opts;
	}

	/// <summary>
	/// Flags are tested as separate bits. With bit 0 clear, nothing is freed and opts comes
	/// straight back. For example, flags 1 calls delete(opts), flags 5 calls delete(opts, 12u), and
	/// flags 4 frees nothing.
	/// </summary>
	internal static unsafe void* DeletePanther300Opts(CPanther300Opts* opts, uint flags)
	{
		if ((flags & 1) > 0)
		{
			// With bit 2 clear, the pointer goes to delete with no size. With bit 2 set, it goes
			// to the overload that also receives 12.
			if ((flags & 4) == 0)
			{
				delete((void*)opts);
			}
			else
			{
				delete((void*)opts, 12u);
			}
		}
		// The same pointer is returned whether or not it was freed, so after a call with bit 0 set
		// the caller must not dereference the result.
		return (void*)opts;
	}

	/// <summary>
	/// The enum is stored as a full 32-bit int at offset 4. The cast back does not check that the
	/// stored number is a defined MsgType member.
	/// </summary>
	internal static unsafe RPM2_ViewModel.MsgType GetMmsMsgType(CMmsMsg* msg)
	{
		return (RPM2_ViewModel.MsgType)(*(int*)((byte*)msg + 4));
	}

	/// <summary>
	/// Writes the enum's underlying int, so any MsgType value, defined or not, lands at offset 4
	/// unchanged.
	/// </summary>
	internal static unsafe void SetMmsMsgType(CMmsMsg* msg, RPM2_ViewModel.MsgType type)
	{
		*(int*)((byte*)msg + 4) = (int)type;
	}

	/// <summary>
	/// Same int-backed enum storage as the message type, at offset 8 instead of 4.
	/// </summary>
	internal static unsafe CMmsMsg.dfltDestIdType GetMmsMsgDefaultDestIdType(CMmsMsg* msg)
	{
		return (CMmsMsg.dfltDestIdType)(*(int*)((byte*)msg + 8));
	}

	internal static unsafe void SetMmsMsgDefaultDestIdType(CMmsMsg* msg, CMmsMsg.dfltDestIdType type)
	{
		*(int*)((byte*)msg + 8) = (int)type;
	}

	/// <summary>
	/// The two plain ints sit at 12 and 16, directly after the two enum slots at 4 and 8.
	/// CopyMmsMsg copies all four as raw ints.
	/// </summary>
	internal static unsafe int GetMmsMsgFirstValue(CMmsMsg* msg)
	{
		return *(int*)((byte*)msg + 12);
	}

	internal static unsafe void SetMmsMsgFirstValue(CMmsMsg* msg, int value)
	{
		*(int*)((byte*)msg + 12) = value;
	}

	internal static unsafe int GetMmsMsgSecondValue(CMmsMsg* msg)
	{
		return *(int*)((byte*)msg + 16);
	}

	internal static unsafe void SetMmsMsgSecondValue(CMmsMsg* msg, int value)
	{
		*(int*)((byte*)msg + 16) = value;
	}

	/// <summary>
	/// Addresses byte 44 plus field, so field 2 reads offset 46. The field number is not
	/// range-checked. CopyMmsMsg copies only fields 0 to 3 (offsets 44 to 47), so a value kept at a
	/// higher field number is not carried across by a copy.
	/// </summary>
	internal static unsafe byte GetMmsMsgField(CMmsMsg* msg, byte field)
	{
		return *((byte*)msg + field + 44);
	}

	/// <summary>
	/// Uses the same 44 plus field addressing as GetMmsMsgField; for example, field 0 writes offset
	/// 44.
	/// </summary>
	internal static unsafe void SetMmsMsgField(CMmsMsg* msg, byte field, byte value)
	{
		*((byte*)msg + field + 44) = value;
	}

	/// <summary>
	/// Runs in three stages: four raw ints at 4 to 16, then six CStringAssign slots at 20 to 40,
	/// then four single bytes at 44 to 47. Offset 0 of msg is left alone.
	/// </summary>
	internal static unsafe CMmsMsg* CopyMmsMsg(CMmsMsg* msg, CMmsMsg* source)
	{
		*(int*)((byte*)msg + 4) = *(int*)((byte*)source + 4);
		*(int*)((byte*)msg + 8) = *(int*)((byte*)source + 8);
		*(int*)((byte*)msg + 12) = *(int*)((byte*)source + 12);
		*(int*)((byte*)msg + 16) = *(int*)((byte*)source + 16);
		// The slots at 20 and 24 go through CStringAssign instead of a plain assignment. Keep the call here
		// when adding fields rather than switching to a raw copy.
		CStringAssign((ATL.be*)((byte*)msg + 20), (ATL.be*)((byte*)source + 20));
		CStringAssign((ATL.be*)((byte*)msg + 24), (ATL.be*)((byte*)source + 24));
		// The loop covers the 4-byte slots at 28, 32, 36 and 40. Together with 20 and 24, that
		// makes six slots copied through CStringAssign, and the run ends exactly where the byte
		// fields at 44 begin.
		byte* ptr = (byte*)msg + 28;
		// This is the byte distance from the destination to the source, so ptr + sourceOffset lands on the
		// matching slot in the source while ptr walks the destination.
		int sourceOffset = (int)((byte*)source - (byte*)msg);
		// Counts down from 4 to 1, so it makes four passes. ptr starts at msg plus 28 and has
		// reached msg plus 44 after the last increment.
		for (int i = 4; i > 0; i--)
		{
			CStringAssign((ATL.be*)ptr, (ATL.be*)(ptr + sourceOffset));
			// One step of 4 moves both the destination slot and, through sourceOffset, the
			// matching source slot, because each slot is treated as 4 bytes wide.
			ptr = ptr + 4;
		}
		*((byte*)msg + 44) = *((byte*)source + 44);
		*((byte*)msg + 45) = *((byte*)source + 45);
		*((byte*)msg + 46) = *((byte*)source + 46);
		*((byte*)msg + 47) = *((byte*)source + 47);
		// Returns the destination so the call can be chained or assigned; source is only read.
		return msg;
	}

	/// <summary>
	/// position is added to 4, so positions 0 to 3 cover the bytes at 4 to 7, just before the
	/// ushort address at 8. For example, position 3 reads offset 7. position is not range-checked.
	/// </summary>
	internal static unsafe byte GetMmsOptsIpByte(CMmsOpts* opts, byte position)
	{
		return *((byte*)opts + position + 4);
	}

	/// <summary>
	/// Uses the same 4 plus position addressing as the getter, one byte per call.
	/// </summary>
	internal static unsafe void SetMmsOptsIpByte(CMmsOpts* opts, byte position, byte value)
	{
		*((byte*)opts + position + 4) = value;
	}

	/// <summary>
	/// A 16-bit value at offset 8, read and written without conversion.
	/// </summary>
	internal static unsafe ushort GetMmsOptsAddress(CMmsOpts* opts)
	{
		return *(ushort*)((byte*)opts + 8);
	}

	internal static unsafe void SetMmsOptsAddress(CMmsOpts* opts, ushort address)
	{
		*(ushort*)((byte*)opts + 8) = address;
	}

	/// <summary>
	/// The number and type are adjacent single bytes at 16 and 17.
	/// </summary>
	internal static unsafe byte GetMmsOptsNumber(CMmsOpts* opts)
	{
		return *((byte*)opts + 16);
	}

	internal static unsafe void SetMmsOptsNumber(CMmsOpts* opts, byte number)
	{
		*((byte*)opts + 16) = number;
	}

	internal static unsafe byte GetMmsOptsType(CMmsOpts* opts)
	{
		return *((byte*)opts + 17);
	}

	internal static unsafe void SetMmsOptsType(CMmsOpts* opts, byte type)
	{
		*((byte*)opts + 17) = type;
	}

	/// <summary>
	/// Reads a 32-bit int at 32 and keeps only its low byte, so a stored 300 returns 44 (300 minus
	/// 256). There is no matching setter.
	/// </summary>
	internal static unsafe byte GetMmsOptsOption(CMmsOpts* opts)
	{
		return (byte)(*(int*)((byte*)opts + 32));
	}

	/// <summary>
	/// Reads the int at 60 and truncates it to 16 bits, the same way the call getters do.
	/// </summary>
	internal static unsafe ushort GetMmsOptsListCount(CMmsOpts* opts)
	{
		return (ushort)(*(int*)((byte*)opts + 60));
	}

	/// <summary>
	/// Passes the address of offset 48 within opts, reinterpreted as a CStringList pointer, to qri.
	/// </summary>
	internal static unsafe void ClearMmsOptsList(CMmsOpts* opts)
	{
		qri((CStringList*)((byte*)opts + 48));
	}

	/// <summary>
	/// The uint is stored through an int cast that keeps the bit pattern, so 4294967295 is held as
	/// -1 and comes back as 4294967295.
	/// </summary>
	internal static unsafe uint GetP25TrkWanAddress(CP25TrkWan* wan)
	{
		return (uint)(*(int*)((byte*)wan + 8));
	}

	internal static unsafe void SetP25TrkWanAddress(CP25TrkWan* wan, uint address)
	{
		*(int*)((byte*)wan + 8) = (int)address;
	}

	/// <summary>
	/// A 16-bit id at offset 12, directly after the 4-byte address at 8. CopyP25TrkWan copies both.
	/// </summary>
	internal static unsafe ushort GetP25TrkWanId(CP25TrkWan* wan)
	{
		return *(ushort*)((byte*)wan + 12);
	}

	internal static unsafe void SetP25TrkWanId(CP25TrkWan* wan, ushort id)
	{
		*(ushort*)((byte*)wan + 12) = id;
	}

	/// <summary>
	/// Offset 4 goes through CStringAssign, followed by the address at 8 and the id at 12. Offsets 14 and up
	/// are not copied.
	/// </summary>
	internal static unsafe CP25TrkWan* CopyP25TrkWan(CP25TrkWan* wan, CP25TrkWan* source)
	{
		CStringAssign((ATL.be*)((byte*)wan + 4), (ATL.be*)((byte*)source + 4));
		*(int*)((byte*)wan + 8) = *(int*)((byte*)source + 8);
		*(ushort*)((byte*)wan + 12) = *(ushort*)((byte*)source + 12);
		return wan;
	}

	/// <summary>
	/// Returns the raw int at 16 with no conversion and has no matching setter.
	/// </summary>
	internal static unsafe int GetP25WanOptsNumber(CP25tWanOpts* opts)
	{
		return *(int*)((byte*)opts + 16);
	}

	/// <summary>
	/// A 16-bit count at offset 36. Its setter writes the same two bytes.
	/// </summary>
	internal static unsafe ushort GetP25WanOptsCount(CP25tWanOpts* opts)
	{
		return *(ushort*)((byte*)opts + 36);
	}

	internal static unsafe void SetP25WanOptsCount(CP25tWanOpts* opts, ushort count)
	{
		*(ushort*)((byte*)opts + 36) = count;
	}

	/// <summary>
	/// The CP25OtarOpts accessors below use this layout: a ushort at 4, a byte at 6, two uints at 8
	/// and 12, four IP bytes at 16 to 19, a ushort port at 20, a CStringAssign slot at 24, and flag
	/// bytes at 28 and 29.
	/// </summary>
	internal static unsafe ushort GetOtarMnp(CP25OtarOpts* opts)
	{
		return *(ushort*)((byte*)opts + 4);
	}

	internal static unsafe void SetOtarMnp(CP25OtarOpts* opts, ushort mnp)
	{
		*(ushort*)((byte*)opts + 4) = mnp;
	}

	internal static unsafe byte GetOtarTimer(CP25OtarOpts* opts)
	{
		return *((byte*)opts + 6);
	}

	internal static unsafe void SetOtarTimer(CP25OtarOpts* opts, byte timer)
	{
		*((byte*)opts + 6) = timer;
	}

	/// <summary>
	/// The two uint values at 8 and 12 go through int casts that keep the bit pattern, so large
	/// unsigned values round-trip unchanged.
	/// </summary>
	internal static unsafe uint GetOtarRsi(CP25OtarOpts* opts)
	{
		return (uint)(*(int*)((byte*)opts + 8));
	}

	internal static unsafe void SetOtarRsi(CP25OtarOpts* opts, uint rsi)
	{
		*(int*)((byte*)opts + 8) = (int)rsi;
	}

	internal static unsafe uint GetOtarSecondRsi(CP25OtarOpts* opts)
	{
		return (uint)(*(int*)((byte*)opts + 12));
	}

	internal static unsafe void SetOtarSecondRsi(CP25OtarOpts* opts, uint rsi)
	{
		*(int*)((byte*)opts + 12) = (int)rsi;
	}

	/// <summary>
	/// Any nonzero byte reads as true, so a raw 2 written into offset 28 still returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetOtarEnabled(CP25OtarOpts* opts)
	{
		return *((byte*)opts + 28) != 0;
	}

	/// <summary>
	/// Writes through a bool pointer, so the single byte at 28 holds the runtime's byte for enable.
	/// A later read through the getter gives back the same truth value.
	/// </summary>
	internal static unsafe void SetOtarEnabled(CP25OtarOpts* opts, [MarshalAs(UnmanagedType.U1)] bool enable)
	{
		*(bool*)((byte*)opts + 28) = enable;
	}

	/// <summary>
	/// position is added to 16, so positions 0 to 3 map to offsets 16 to 19, the four bytes
	/// CopyP25OtarOpts copies one at a time. For example, position 1 reads offset 17.
	/// </summary>
	internal static unsafe byte GetOtarIpByte(CP25OtarOpts* opts, byte position)
	{
		return *((byte*)opts + position + 16);
	}

	internal static unsafe void SetOtarIpByte(CP25OtarOpts* opts, byte position, byte value)
	{
		*((byte*)opts + position + 16) = value;
	}

	/// <summary>
	/// The port is a 16-bit value at 20, directly after the four IP bytes at 16 to 19.
	/// </summary>
	internal static unsafe ushort GetOtarPort(CP25OtarOpts* opts)
	{
		return *(ushort*)((byte*)opts + 20);
	}

	internal static unsafe void SetOtarPort(CP25OtarOpts* opts, ushort port)
	{
		*(ushort*)((byte*)opts + 20) = port;
	}

	/// <summary>
	/// The second flag is the byte at 29, next to the first at 28, with the same nonzero-is-true
	/// reading.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetOtarSecondEnabled(CP25OtarOpts* opts)
	{
		return *((byte*)opts + 29) != 0;
	}

	internal static unsafe void SetOtarSecondEnabled(CP25OtarOpts* opts, [MarshalAs(UnmanagedType.U1)] bool enable)
	{
		*(bool*)((byte*)opts + 29) = enable;
	}

	/// <summary>
	/// Copies every field from offset 4 to 29, including the four IP bytes one at a time and the
	/// two flags at 28 and 29. The gap from 24 to 27 goes through CStringAssign. A new field must be added
	/// here or copies will silently drop it.
	/// </summary>
	internal static unsafe CP25OtarOpts* CopyP25OtarOpts(CP25OtarOpts* opts, CP25OtarOpts* source)
	{
		*(ushort*)((byte*)opts + 4) = *(ushort*)((byte*)source + 4);
		*((byte*)opts + 6) = *((byte*)source + 6);
		*(int*)((byte*)opts + 8) = *(int*)((byte*)source + 8);
		*(int*)((byte*)opts + 12) = *(int*)((byte*)source + 12);
		*((byte*)opts + 16) = *((byte*)source + 16);
		*((byte*)opts + 17) = *((byte*)source + 17);
		*((byte*)opts + 18) = *((byte*)source + 18);
		*((byte*)opts + 19) = *((byte*)source + 19);
		*(ushort*)((byte*)opts + 20) = *(ushort*)((byte*)source + 20);
		// The slot at 24 is handled by CStringAssign, not by a plain int copy. Leave it that way when
		// reordering the lines.
		CStringAssign((ATL.be*)((byte*)opts + 24), (ATL.be*)((byte*)source + 24));
		*((byte*)opts + 28) = *((byte*)source + 28);
		*((byte*)opts + 29) = *((byte*)source + 29);
		return opts;
	}

	/// <summary>
	/// Returns the raw int at offset 12 of the array record. Nothing here writes it.
	/// </summary>
	internal static unsafe int GetOtarArrayCount(COTARArray* array)
	{
		return *(int*)((byte*)array + 12);
	}

	/// <summary>
	/// CSite keeps its order at 4 and two adjacent ushort ids at 12 and 14.
	/// </summary>
	internal static unsafe ushort GetSiteOrder(CSite* site)
	{
		return *(ushort*)((byte*)site + 4);
	}

	internal static unsafe void SetSiteOrder(CSite* site, ushort order)
	{
		*(ushort*)((byte*)site + 4) = order;
	}

	internal static unsafe ushort GetSiteId(CSite* site)
	{
		return *(ushort*)((byte*)site + 12);
	}

	internal static unsafe void SetSiteId(CSite* site, ushort id)
	{
		*(ushort*)((byte*)site + 12) = id;
	}

	internal static unsafe ushort GetSiteSecondId(CSite* site)
	{
		return *(ushort*)((byte*)site + 14);
	}

	internal static unsafe void SetSiteSecondId(CSite* site, ushort id)
	{
		*(ushort*)((byte*)site + 14) = id;
	}

	/// <summary>
	/// Reads the int at offset 16 of the list record and returns it unchanged.
	/// </summary>
	internal static unsafe int GetSiteListCount(CSiteList* list)
	{
		return *(int*)((byte*)list + 16);
	}

	internal static unsafe void ClearSiteList(CSiteList* list)
	{
		// Passes the list pointer to qrh with false as the second argument.
		qrh(list, false);
	}

	/// <summary>
	/// The flag is the byte at 4, read as nonzero-is-true. The five times that follow are 8-byte
	/// doubles.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetEmerChkEnabled(CEmerChkTOpts* opts)
	{
		return *((byte*)opts + 4) != 0;
	}

	internal static unsafe void SetEmerChkEnabled(CEmerChkTOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 4) = value;
	}

	/// <summary>
	/// Each double is 8 bytes wide, so the first time at 8 occupies bytes 8 to 15 and the second
	/// starts at 16.
	/// </summary>
	internal static unsafe double GetEmerChkFirstTime(CEmerChkTOpts* opts)
	{
		return *(double*)((byte*)opts + 8);
	}

	internal static unsafe void SetEmerChkFirstTime(CEmerChkTOpts* opts, double value)
	{
		*(double*)((byte*)opts + 8) = value;
	}

	internal static unsafe double GetEmerChkSecondTime(CEmerChkTOpts* opts)
	{
		return *(double*)((byte*)opts + 16);
	}

	internal static unsafe void SetEmerChkSecondTime(CEmerChkTOpts* opts, double value)
	{
		*(double*)((byte*)opts + 16) = value;
	}

	/// <summary>
	/// The third, fourth and fifth times sit back to back at 32, 40 and 48, each 8 bytes apart.
	/// </summary>
	internal static unsafe double GetEmerChkThirdTime(CEmerChkTOpts* opts)
	{
		return *(double*)((byte*)opts + 32);
	}

	internal static unsafe void SetEmerChkThirdTime(CEmerChkTOpts* opts, double value)
	{
		*(double*)((byte*)opts + 32) = value;
	}

	internal static unsafe double GetEmerChkFourthTime(CEmerChkTOpts* opts)
	{
		return *(double*)((byte*)opts + 40);
	}

	internal static unsafe void SetEmerChkFourthTime(CEmerChkTOpts* opts, double value)
	{
		*(double*)((byte*)opts + 40) = value;
	}

	internal static unsafe double GetEmerChkFifthTime(CEmerChkTOpts* opts)
	{
		return *(double*)((byte*)opts + 48);
	}

	internal static unsafe void SetEmerChkFifthTime(CEmerChkTOpts* opts, double value)
	{
		*(double*)((byte*)opts + 48) = value;
	}

	/// <summary>
	/// Copies the flag at 4, the doubles at 8 and 16, the slot at 24 through CStringAssign, and the doubles
	/// at 32, 40 and 48, in that order.
	/// </summary>
	internal static unsafe CEmerChkTOpts* CopyEmerChkTOpts(CEmerChkTOpts* opts, CEmerChkTOpts* source)
	{
		*((byte*)opts + 4) = *((byte*)source + 4);
		*(double*)((byte*)opts + 8) = *(double*)((byte*)source + 8);
		*(double*)((byte*)opts + 16) = *(double*)((byte*)source + 16);
		// Offset 24 is copied with CStringAssign rather than as a double, which matches the gap between the
		// second and third time accessors.
		CStringAssign((ATL.be*)((byte*)opts + 24), (ATL.be*)((byte*)source + 24));
		*(double*)((byte*)opts + 32) = *(double*)((byte*)source + 32);
		*(double*)((byte*)opts + 40) = *(double*)((byte*)source + 40);
		*(double*)((byte*)opts + 48) = *(double*)((byte*)source + 48);
		return opts;
	}

	/// <summary>
	/// Two flag bytes at 4 and 5 are followed by four uints at 8, 12, 16 and 20. Each uint is
	/// stored through an int cast that keeps the bit pattern.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetHazardModeFirstFlag(CHazardModeOpts* opts)
	{
		return *((byte*)opts + 4) != 0;
	}

	internal static unsafe void SetHazardModeFirstFlag(CHazardModeOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 4) = value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetHazardModeSecondFlag(CHazardModeOpts* opts)
	{
		return *((byte*)opts + 5) != 0;
	}

	internal static unsafe void SetHazardModeSecondFlag(CHazardModeOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 5) = value;
	}

	/// <summary>
	/// Same uint-through-int storage as the OTAR RSI values. The four values are 4 bytes apart,
	/// starting at 8.
	/// </summary>
	internal static unsafe uint GetHazardModeFirstValue(CHazardModeOpts* opts)
	{
		return (uint)(*(int*)((byte*)opts + 8));
	}

	internal static unsafe void SetHazardModeFirstValue(CHazardModeOpts* opts, uint value)
	{
		*(int*)((byte*)opts + 8) = (int)value;
	}

	internal static unsafe uint GetHazardModeSecondValue(CHazardModeOpts* opts)
	{
		return (uint)(*(int*)((byte*)opts + 12));
	}

	internal static unsafe void SetHazardModeSecondValue(CHazardModeOpts* opts, uint value)
	{
		*(int*)((byte*)opts + 12) = (int)value;
	}

	internal static unsafe uint GetHazardModeThirdValue(CHazardModeOpts* opts)
	{
		return (uint)(*(int*)((byte*)opts + 16));
	}

	internal static unsafe void SetHazardModeThirdValue(CHazardModeOpts* opts, uint value)
	{
		*(int*)((byte*)opts + 16) = (int)value;
	}

	internal static unsafe uint GetHazardModeFourthValue(CHazardModeOpts* opts)
	{
		return (uint)(*(int*)((byte*)opts + 20));
	}

	internal static unsafe void SetHazardModeFourthValue(CHazardModeOpts* opts, uint value)
	{
		*(int*)((byte*)opts + 20) = (int)value;
	}

	/// <summary>
	/// Copies every offset that a CHazardModeOpts accessor here uses (4, 5, 8, 12, 16 and 20).
	/// Nothing goes through CStringAssign, so the whole copy is plain assignments.
	/// </summary>
	internal static unsafe CHazardModeOpts* CopyHazardModeOpts(CHazardModeOpts* opts, CHazardModeOpts* source)
	{
		*((byte*)opts + 4) = *((byte*)source + 4);
		*((byte*)opts + 5) = *((byte*)source + 5);
		*(int*)((byte*)opts + 8) = *(int*)((byte*)source + 8);
		*(int*)((byte*)opts + 12) = *(int*)((byte*)source + 12);
		*(int*)((byte*)opts + 16) = *(int*)((byte*)source + 16);
		*(int*)((byte*)opts + 20) = *(int*)((byte*)source + 20);
		return opts;
	}

	/// <summary>
	/// Five flag bytes at offsets 4 to 8 are followed by two uints at 12 and 16. Each flag reads as
	/// true when its byte is nonzero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetSelfcheckFirstFlag(CSelfcheckModeOpts* opts)
	{
		return *((byte*)opts + 4) != 0;
	}

	internal static unsafe void SetSelfcheckFirstFlag(CSelfcheckModeOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 4) = value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetSelfcheckSecondFlag(CSelfcheckModeOpts* opts)
	{
		return *((byte*)opts + 5) != 0;
	}

	internal static unsafe void SetSelfcheckSecondFlag(CSelfcheckModeOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 5) = value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetSelfcheckThirdFlag(CSelfcheckModeOpts* opts)
	{
		return *((byte*)opts + 6) != 0;
	}

	internal static unsafe void SetSelfcheckThirdFlag(CSelfcheckModeOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 6) = value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetSelfcheckFourthFlag(CSelfcheckModeOpts* opts)
	{
		return *((byte*)opts + 7) != 0;
	}

	internal static unsafe void SetSelfcheckFourthFlag(CSelfcheckModeOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 7) = value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetSelfcheckFifthFlag(CSelfcheckModeOpts* opts)
	{
		return *((byte*)opts + 8) != 0;
	}

	internal static unsafe void SetSelfcheckFifthFlag(CSelfcheckModeOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 8) = value;
	}

	/// <summary>
	/// The first uint starts at 12, the next 4-byte boundary after the fifth flag at 8.
	/// </summary>
	internal static unsafe uint GetSelfcheckFirstValue(CSelfcheckModeOpts* opts)
	{
		return (uint)(*(int*)((byte*)opts + 12));
	}

	internal static unsafe void SetSelfcheckFirstValue(CSelfcheckModeOpts* opts, uint value)
	{
		*(int*)((byte*)opts + 12) = (int)value;
	}

	internal static unsafe uint GetSelfcheckSecondValue(CSelfcheckModeOpts* opts)
	{
		return (uint)(*(int*)((byte*)opts + 16));
	}

	internal static unsafe void SetSelfcheckSecondValue(CSelfcheckModeOpts* opts, uint value)
	{
		*(int*)((byte*)opts + 16) = (int)value;
	}

	/// <summary>
	/// Copies each of the five flag bytes and both uints used by the selfcheck accessors, and
	/// returns opts. Offset 0 is not touched.
	/// </summary>
	internal static unsafe CSelfcheckModeOpts* CopySelfcheckModeOpts(CSelfcheckModeOpts* opts, CSelfcheckModeOpts* source)
	{
		*((byte*)opts + 4) = *((byte*)source + 4);
		*((byte*)opts + 5) = *((byte*)source + 5);
		*((byte*)opts + 6) = *((byte*)source + 6);
		*((byte*)opts + 7) = *((byte*)source + 7);
		*((byte*)opts + 8) = *((byte*)source + 8);
		*(int*)((byte*)opts + 12) = *(int*)((byte*)source + 12);
		*(int*)((byte*)opts + 16) = *(int*)((byte*)source + 16);
		return opts;
	}

	/// <summary>
	/// Three flag bytes at 4, 5 and 6 make up every field these accessors use for this record.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetVrMobileFirstFlag(CVRMobileModeOpts* opts)
	{
		return *((byte*)opts + 4) != 0;
	}

	internal static unsafe void SetVrMobileFirstFlag(CVRMobileModeOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 4) = value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetVrMobileSecondFlag(CVRMobileModeOpts* opts)
	{
		return *((byte*)opts + 5) != 0;
	}

	internal static unsafe void SetVrMobileSecondFlag(CVRMobileModeOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 5) = value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetVrMobileThirdFlag(CVRMobileModeOpts* opts)
	{
		return *((byte*)opts + 6) != 0;
	}

	internal static unsafe void SetVrMobileThirdFlag(CVRMobileModeOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 6) = value;
	}

	/// <summary>
	/// Copies exactly the three flag bytes that the VR mobile accessors read, and returns opts.
	/// </summary>
	internal static unsafe CVRMobileModeOpts* CopyVrMobileModeOpts(CVRMobileModeOpts* opts, CVRMobileModeOpts* source)
	{
		*((byte*)opts + 4) = *((byte*)source + 4);
		*((byte*)opts + 5) = *((byte*)source + 5);
		*((byte*)opts + 6) = *((byte*)source + 6);
		return opts;
	}

	/// <summary>
	/// The enabled flag is the byte at 4. Four uints follow at 8, 12, 16 and 20, stored through
	/// bit-preserving int casts.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetIncidentCommandEnabled(CIncidentCommandOpts* opts)
	{
		return *((byte*)opts + 4) != 0;
	}

	internal static unsafe void SetIncidentCommandEnabled(CIncidentCommandOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 4) = value;
	}

	internal static unsafe uint GetIncidentCommandFirstValue(CIncidentCommandOpts* opts)
	{
		return (uint)(*(int*)((byte*)opts + 8));
	}

	internal static unsafe void SetIncidentCommandFirstValue(CIncidentCommandOpts* opts, uint value)
	{
		*(int*)((byte*)opts + 8) = (int)value;
	}

	internal static unsafe uint GetIncidentCommandSecondValue(CIncidentCommandOpts* opts)
	{
		return (uint)(*(int*)((byte*)opts + 12));
	}

	internal static unsafe void SetIncidentCommandSecondValue(CIncidentCommandOpts* opts, uint value)
	{
		*(int*)((byte*)opts + 12) = (int)value;
	}

	internal static unsafe uint GetIncidentCommandThirdValue(CIncidentCommandOpts* opts)
	{
		return (uint)(*(int*)((byte*)opts + 16));
	}

	internal static unsafe void SetIncidentCommandThirdValue(CIncidentCommandOpts* opts, uint value)
	{
		*(int*)((byte*)opts + 16) = (int)value;
	}

	internal static unsafe uint GetIncidentCommandFourthValue(CIncidentCommandOpts* opts)
	{
		return (uint)(*(int*)((byte*)opts + 20));
	}

	internal static unsafe void SetIncidentCommandFourthValue(CIncidentCommandOpts* opts, uint value)
	{
		*(int*)((byte*)opts + 20) = (int)value;
	}

	/// <summary>
	/// Returns the raw int at 32 without the uint conversion the other values get. There is no
	/// matching setter.
	/// </summary>
	internal static unsafe int GetIncidentCommandCount(CIncidentCommandOpts* opts)
	{
		return *(int*)((byte*)opts + 32);
	}

	/// <summary>
	/// The name is a uint held as an int at 4, and the value is a double at 8. CopyFeatureStatus
	/// copies both.
	/// </summary>
	internal static unsafe uint GetFeatureStatusName(CFeatureStatus* status)
	{
		return (uint)(*(int*)((byte*)status + 4));
	}

	internal static unsafe void SetFeatureStatusName(CFeatureStatus* status, uint statusName)
	{
		*(int*)((byte*)status + 4) = (int)statusName;
	}

	internal static unsafe double GetFeatureStatusValue(CFeatureStatus* status)
	{
		return *(double*)((byte*)status + 8);
	}

	internal static unsafe void SetFeatureStatusValue(CFeatureStatus* status, double statusValue)
	{
		*(double*)((byte*)status + 8) = statusValue;
	}

	/// <summary>
	/// Copies the int name and the double value as raw assignments; no slot here goes through
	/// CStringAssign.
	/// </summary>
	internal static unsafe CFeatureStatus* CopyFeatureStatus(CFeatureStatus* status, CFeatureStatus* source)
	{
		*(int*)((byte*)status + 4) = *(int*)((byte*)source + 4);
		*(double*)((byte*)status + 8) = *(double*)((byte*)source + 8);
		return status;
	}

	/// <summary>
	/// The code is a uint held through a bit-preserving int cast at 4, next to the CStringAssign
	/// slot at 8.
	/// </summary>
	internal static unsafe uint GetApplianceCode(CApplianceMenu* menu)
	{
		return (uint)(*(int*)((byte*)menu + 4));
	}

	internal static unsafe void SetApplianceCode(CApplianceMenu* menu, uint applianceCode)
	{
		*(int*)((byte*)menu + 4) = (int)applianceCode;
	}

	/// <summary>
	/// The code at 4 is copied as an int, and the slot at 8 goes through CStringAssign.
	/// </summary>
	internal static unsafe CApplianceMenu* CopyApplianceMenu(CApplianceMenu* menu, CApplianceMenu* source)
	{
		*(int*)((byte*)menu + 4) = *(int*)((byte*)source + 4);
		CStringAssign((ATL.be*)((byte*)menu + 8), (ATL.be*)((byte*)source + 8));
		return menu;
	}

	/// <summary>
	/// Same storage as the appliance code: a uint held as an int at offset 4.
	/// </summary>
	internal static unsafe uint GetSeatMenuCode(CSeatMenu* menu)
	{
		return (uint)(*(int*)((byte*)menu + 4));
	}

	internal static unsafe void SetSeatMenuCode(CSeatMenu* menu, uint seatMenuCode)
	{
		*(int*)((byte*)menu + 4) = (int)seatMenuCode;
	}

	/// <summary>
	/// Same shape as CopyApplianceMenu: an int code at 4 and a CString slot at 8.
	/// </summary>
	internal static unsafe CSeatMenu* CopySeatMenu(CSeatMenu* menu, CSeatMenu* source)
	{
		*(int*)((byte*)menu + 4) = *(int*)((byte*)source + 4);
		CStringAssign((ATL.be*)((byte*)menu + 8), (ATL.be*)((byte*)source + 8));
		return menu;
	}

	/// <summary>
	/// Flag n lives at byte offset n plus 3, so Flag1 is at 4 and Flag9 at 12. Each getter reads
	/// one byte as nonzero-is-true, and each setter writes one bool byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetEventLoggingFlag1(CEventLoggingOpts* opts)
	{
		return *((byte*)opts + 4) != 0;
	}

	internal static unsafe void SetEventLoggingFlag1(CEventLoggingOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 4) = value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetEventLoggingFlag2(CEventLoggingOpts* opts)
	{
		return *((byte*)opts + 5) != 0;
	}

	internal static unsafe void SetEventLoggingFlag2(CEventLoggingOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 5) = value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetEventLoggingFlag3(CEventLoggingOpts* opts)
	{
		return *((byte*)opts + 6) != 0;
	}

	internal static unsafe void SetEventLoggingFlag3(CEventLoggingOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 6) = value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetEventLoggingFlag4(CEventLoggingOpts* opts)
	{
		return *((byte*)opts + 7) != 0;
	}

	internal static unsafe void SetEventLoggingFlag4(CEventLoggingOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 7) = value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetEventLoggingFlag5(CEventLoggingOpts* opts)
	{
		return *((byte*)opts + 8) != 0;
	}

	internal static unsafe void SetEventLoggingFlag5(CEventLoggingOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 8) = value;
	}

	/// <summary>
	/// Flags 6 to 9 continue the run of single bytes at 9, 10, 11 and 12, with no gaps.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetEventLoggingFlag6(CEventLoggingOpts* opts)
	{
		return *((byte*)opts + 9) != 0;
	}

	internal static unsafe void SetEventLoggingFlag6(CEventLoggingOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 9) = value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetEventLoggingFlag7(CEventLoggingOpts* opts)
	{
		return *((byte*)opts + 10) != 0;
	}

	internal static unsafe void SetEventLoggingFlag7(CEventLoggingOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 10) = value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetEventLoggingFlag8(CEventLoggingOpts* opts)
	{
		return *((byte*)opts + 11) != 0;
	}

	internal static unsafe void SetEventLoggingFlag8(CEventLoggingOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 11) = value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetEventLoggingFlag9(CEventLoggingOpts* opts)
	{
		return *((byte*)opts + 12) != 0;
	}

	internal static unsafe void SetEventLoggingFlag9(CEventLoggingOpts* opts, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(bool*)((byte*)opts + 12) = value;
	}
}
