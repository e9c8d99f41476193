/*
 * Reads and writes fields of native option records by raw byte offset. Each accessor takes a
 * pointer to a record, adds a fixed offset to its address, and loads or stores a value of one
 * width there. The record types serve only as pointer targets here, so their layout is defined
 * only by these offsets, and a getter and its setter must agree on both offset and width. The Copy
 * methods move a whole record between two pointers: they store plain values directly, pass some
 * slots to CStringAssign, and return the destination. No method checks for null or for the size of
 * the record behind the pointer, so every caller must pass a live record of the matching type.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Writes one byte at offset 56, directly below the byte at 57 that the Dynamic pair uses.
	/// </summary>
	internal static unsafe void SetDataOptsT2(CDataOpts* b, byte t2)
	{
		*(byte*)((long)b + 56L) = t2;
	}

	/// <summary>
	/// Dynamic occupies the single byte at offset 57. The getter and setter must keep that offset
	/// in step, since nothing else ties them together.
	/// </summary>
	internal static unsafe byte GetDataOptsDynamic(CDataOpts* b)
	{
		return *(byte*)((long)b + 57L);
	}

	internal static unsafe void SetDataOptsDynamic(CDataOpts* b, byte @dynamic)
	{
		*(byte*)((long)b + 57L) = @dynamic;
	}

	/// <summary>
	/// The uint fields at 64, 68, 72 and 76 are stored through int pointers. In the default
	/// unchecked context the casts keep the bit pattern, so 4294967295 is written as the int -1 and
	/// read back as 4294967295.
	/// </summary>
	internal static unsafe uint GetDataOptsField64(CDataOpts* b)
	{
		return (uint)(*(int*)((long)b + 64));
	}

	internal static unsafe void SetDataOptsField64(CDataOpts* b, uint value)
	{
		*(int*)((long)b + 64) = (int)value;
	}

	internal static unsafe uint GetDataOptsField68(CDataOpts* b)
	{
		return (uint)(*(int*)((long)b + 68));
	}

	internal static unsafe void SetDataOptsField68(CDataOpts* b, uint value)
	{
		*(int*)((long)b + 68) = (int)value;
	}

	internal static unsafe uint GetDataOptsField72(CDataOpts* b)
	{
		return (uint)(*(int*)((long)b + 72));
	}

	internal static unsafe void SetDataOptsField72(CDataOpts* b, uint value)
	{
		*(int*)((long)b + 72) = (int)value;
	}

	internal static unsafe uint GetDataOptsField76(CDataOpts* b)
	{
		return (uint)(*(int*)((long)b + 76));
	}

	internal static unsafe void SetDataOptsField76(CDataOpts* b, uint value)
	{
		*(int*)((long)b + 76) = (int)value;
	}

	/// <summary>
	/// Addresses byte 80 + p, so a byte p reaches offsets 80 to 335. A p from 4 to 7 lands on bytes
	/// 84 to 87, which GetDataOptsField84 reads as part of its uint, so writes here with small p
	/// change that field.
	/// </summary>
	internal static unsafe byte GetDataOptsByte(CDataOpts* b, byte p)
	{
		// p is widened to long before the addition, so the sum is computed in 64 bits and does not
		// wrap at 255.
		return *(byte*)((long)b + p + 80L);
	}

	/// <summary>
	/// In this setter, d is the record and b is the value, which is the reverse of the getter's
	/// naming.
	/// </summary>
	internal static unsafe void SetDataOptsByte(CDataOpts* d, byte p, byte b)
	{
		*(byte*)((long)d + p + 80L) = b;
	}

	internal static unsafe uint GetDataOptsField84(CDataOpts* b)
	{
		return (uint)(*(int*)((long)b + 84));
	}

	internal static unsafe void SetDataOptsField84(CDataOpts* b, uint value)
	{
		*(int*)((long)b + 84) = (int)value;
	}

	internal static unsafe uint GetDataOptsField88(CDataOpts* b)
	{
		return (uint)(*(int*)((long)b + 88));
	}

	internal static unsafe void SetDataOptsField88(CDataOpts* b, uint value)
	{
		*(int*)((long)b + 88) = (int)value;
	}

	internal static unsafe uint GetDataOptsField92(CDataOpts* b)
	{
		return (uint)(*(int*)((long)b + 92));
	}

	internal static unsafe void SetDataOptsField92(CDataOpts* b, uint value)
	{
		*(int*)((long)b + 92) = (int)value;
	}

	internal static unsafe uint GetDataOptsField96(CDataOpts* b)
	{
		return (uint)(*(int*)((long)b + 96));
	}

	internal static unsafe void SetDataOptsField96(CDataOpts* b, uint value)
	{
		*(int*)((long)b + 96) = (int)value;
	}

	/// <summary>
	/// Field108 and Field128 have only getters and return signed ints, unlike the uint fields from
	/// 64 to 96.
	/// </summary>
	internal static unsafe int GetDataOptsField108(CDataOpts* b)
	{
		return *(int*)((long)b + 108);
	}

	internal static unsafe int GetDataOptsField128(CDataOpts* b)
	{
		return *(int*)((long)b + 128);
	}

	/// <summary>
	/// Both agency records keep a 16-bit count at offset 4. The setter writes through a short
	/// pointer, so 65535 is stored with the bit pattern of -1 and comes back as 65535 from the
	/// ushort getter.
	/// </summary>
	internal static unsafe ushort GetAgencyDataNumAgencies(CAgencyData* b)
	{
		return *(ushort*)((long)b + 4);
	}

	internal static unsafe void SetAgencyDataNumAgencies(CAgencyData* b, ushort numAgencies)
	{
		*(short*)((long)b + 4) = (short)numAgencies;
	}

	internal static unsafe ushort GetExtAddAgencyDataNumEaAgencies(CExtAddAgencyData* b)
	{
		return *(ushort*)((long)b + 4);
	}

	internal static unsafe void SetExtAddAgencyDataNumEaAgencies(CExtAddAgencyData* b, ushort numEaAgencies)
	{
		*(short*)((long)b + 4) = (short)numEaAgencies;
	}

	/// <summary>
	/// Unlike the 16-bit count at 4, the default fleet count at 28 is a signed 32-bit int, stored
	/// and read with no conversion.
	/// </summary>
	internal static unsafe int GetExtAddAgencyDataDefaultNumFleets(CExtAddAgencyData* b)
	{
		return *(int*)((long)b + 28);
	}

	internal static unsafe void SetExtAddAgencyDataDefaultNumFleets(CExtAddAgencyData* b, int defaultNumFleets)
	{
		*(int*)((long)b + 28) = defaultNumFleets;
	}

	/// <summary>
	/// Reads a full 32-bit int but returns only its low 16 bits. A stored 0x00012345 comes back as
	/// 0x2345, so anything above 65535 loses its high part.
	/// </summary>
	internal static unsafe ushort GetSystemGroupKeysField12(CSystemGroupKeys* b)
	{
		return (ushort)(*(int*)((long)b + 12));
	}

	internal static unsafe int GetSystemGroupKeysField24(CSystemGroupKeys* b)
	{
		return *(int*)((long)b + 24);
	}

	/// <summary>
	/// The message id is 16 bits at offset 8 and follows the same short/ushort round trip as the
	/// agency counts.
	/// </summary>
	internal static unsafe ushort GetStatusMessageId(CStatusMessage* b)
	{
		return *(ushort*)((long)b + 8);
	}

	internal static unsafe void SetStatusMessageId(CStatusMessage* b, ushort id)
	{
		*(short*)((long)b + 8) = (short)id;
	}

	/// <summary>
	/// CStatus has single bytes at 4, 5 and 6 and again at 28, 29 and 30, plus a getter-only int at
	/// 16. No accessor here touches offsets 7 to 15 or 20 to 27, and no method here copies a
	/// CStatus as a whole.
	/// </summary>
	internal static unsafe byte GetStatusTime(CStatus* b)
	{
		return *(byte*)((long)b + 4);
	}

	internal static unsafe void SetStatusTime(CStatus* b, byte time)
	{
		*(byte*)((long)b + 4) = time;
	}

	internal static unsafe byte GetStatusTime2(CStatus* b)
	{
		return *(byte*)((long)b + 5);
	}

	internal static unsafe void SetStatusTime2(CStatus* b, byte time)
	{
		*(byte*)((long)b + 5) = time;
	}

	internal static unsafe byte GetStatusType(CStatus* b)
	{
		return *(byte*)((long)b + 6);
	}

	internal static unsafe void SetStatusType(CStatus* b, byte type)
	{
		*(byte*)((long)b + 6) = type;
	}

	internal static unsafe byte GetStatusReset(CStatus* b)
	{
		return *(byte*)((long)b + 28);
	}

	internal static unsafe void SetStatusReset(CStatus* b, byte reset)
	{
		*(byte*)((long)b + 28) = reset;
	}

	internal static unsafe int GetStatusField16(CStatus* b)
	{
		return *(int*)((long)b + 16);
	}

	internal static unsafe byte GetStatusFormat(CStatus* b)
	{
		return *(byte*)((long)b + 29);
	}

	internal static unsafe void SetStatusFormat(CStatus* b, byte statusFormat)
	{
		*(byte*)((long)b + 29) = statusFormat;
	}

	internal static unsafe byte GetStatusRttMessage(CStatus* b)
	{
		return *(byte*)((long)b + 30);
	}

	internal static unsafe void SetStatusRttMessage(CStatus* b, byte rttMessage)
	{
		*(byte*)((long)b + 30) = rttMessage;
	}

	internal static unsafe int GetMessageField12(CMessage* b)
	{
		return *(int*)((long)b + 12);
	}

	/// <summary>
	/// The single-byte settings of CPowerUpOpts occupy offsets 4 to 12. The 16-bit settings start
	/// at 24, after the two slots at 16 and 20 that CopyPowerUpOpts hands to CStringAssign.
	/// </summary>
	internal static unsafe byte GetPowerUpOptsSysGrp(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 4);
	}

	internal static unsafe void SetPowerUpOptsSysGrp(CPowerUpOpts* b, byte sysGrp)
	{
		*(byte*)((long)b + 4) = sysGrp;
	}

	internal static unsafe byte GetPowerUpOptsScan(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 5);
	}

	internal static unsafe void SetPowerUpOptsScan(CPowerUpOpts* b, byte scan)
	{
		*(byte*)((long)b + 5) = scan;
	}

	internal static unsafe byte GetPowerUpOptsScanState(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 6);
	}

	internal static unsafe void SetPowerUpOptsScanState(CPowerUpOpts* b, byte scanState)
	{
		*(byte*)((long)b + 6) = scanState;
	}

	internal static unsafe byte GetPowerUpOptsLock(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 7);
	}

	internal static unsafe void SetPowerUpOptsLock(CPowerUpOpts* b, byte @lock)
	{
		*(byte*)((long)b + 7) = @lock;
	}

	internal static unsafe byte GetPowerUpOptsState(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 8);
	}

	internal static unsafe void SetPowerUpOptsState(CPowerUpOpts* b, byte state)
	{
		*(byte*)((long)b + 8) = state;
	}

	internal static unsafe byte GetPowerUpOptsLogin(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 9);
	}

	internal static unsafe void SetPowerUpOptsLogin(CPowerUpOpts* b, byte login)
	{
		*(byte*)((long)b + 9) = login;
	}

	internal static unsafe byte GetPowerUpOptsExtAlarm(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 10);
	}

	internal static unsafe void SetPowerUpOptsExtAlarm(CPowerUpOpts* b, byte extAlarm)
	{
		*(byte*)((long)b + 10) = extAlarm;
	}

	internal static unsafe byte GetPowerUpOptsTone(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 11);
	}

	internal static unsafe void SetPowerUpOptsTone(CPowerUpOpts* b, byte tone)
	{
		*(byte*)((long)b + 11) = tone;
	}

	internal static unsafe byte GetPowerUpOptsVolState(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 12);
	}

	internal static unsafe void SetPowerUpOptsVolState(CPowerUpOpts* b, byte volState)
	{
		*(byte*)((long)b + 12) = volState;
	}

	/// <summary>
	/// Volume and backlight are 16-bit values at 24 and 26, written through short pointers. A
	/// ushort above 32767 is held as a negative short and read back unchanged.
	/// </summary>
	internal static unsafe ushort GetPowerUpOptsVol(CPowerUpOpts* b)
	{
		return *(ushort*)((long)b + 24);
	}

	internal static unsafe void SetPowerUpOptsVol(CPowerUpOpts* b, ushort vol)
	{
		*(short*)((long)b + 24) = (short)vol;
	}

	internal static unsafe ushort GetPowerUpOptsBacklight(CPowerUpOpts* b)
	{
		return *(ushort*)((long)b + 26);
	}

	internal static unsafe void SetPowerUpOptsBacklight(CPowerUpOpts* b, ushort backlight)
	{
		*(short*)((long)b + 26) = (short)backlight;
	}

	/// <summary>
	/// ExtAlarm2 sits at 28 while ExtAlarm3 sits at 77 beside the AbSwitch byte at 76, so the three
	/// ExtAlarm settings are not next to each other in the record.
	/// </summary>
	internal static unsafe byte GetPowerUpOptsExtAlarm2(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 28);
	}

	internal static unsafe void SetPowerUpOptsExtAlarm2(CPowerUpOpts* b, byte extAlarm)
	{
		*(byte*)((long)b + 28) = extAlarm;
	}

	internal static unsafe byte GetPowerUpOptsExtAlarm3(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 77);
	}

	internal static unsafe void SetPowerUpOptsExtAlarm3(CPowerUpOpts* b, byte extAlarm)
	{
		*(byte*)((long)b + 77) = extAlarm;
	}

	internal static unsafe byte GetPowerUpOptsContrast(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 29);
	}

	internal static unsafe void SetPowerUpOptsContrast(CPowerUpOpts* b, byte contrast)
	{
		*(byte*)((long)b + 29) = contrast;
	}

	internal static unsafe byte GetPowerUpOptsPvtMode(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 30);
	}

	internal static unsafe void SetPowerUpOptsPvtMode(CPowerUpOpts* b, byte pvtMode)
	{
		*(byte*)((long)b + 30) = pvtMode;
	}

	internal static unsafe byte GetPowerUpOptsSquelch(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 31);
	}

	internal static unsafe void SetPowerUpOptsSquelch(CPowerUpOpts* b, byte squelch)
	{
		*(byte*)((long)b + 31) = squelch;
	}

	internal static unsafe byte GetPowerUpOptsAlmRestart(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 32);
	}

	internal static unsafe void SetPowerUpOptsAlmRestart(CPowerUpOpts* b, byte almRestart)
	{
		*(byte*)((long)b + 32) = almRestart;
	}

	/// <summary>
	/// Contrast2, Contrast3 and Squelch2 are 16-bit values at 34, 36 and 38. They are separate
	/// storage from the byte-wide Contrast at 29 and Squelch at 31, so setting one never changes
	/// the other.
	/// </summary>
	internal static unsafe ushort GetPowerUpOptsContrast2(CPowerUpOpts* b)
	{
		return *(ushort*)((long)b + 34);
	}

	internal static unsafe void SetPowerUpOptsContrast2(CPowerUpOpts* b, ushort contrast)
	{
		*(short*)((long)b + 34) = (short)contrast;
	}

	internal static unsafe ushort GetPowerUpOptsContrast3(CPowerUpOpts* b)
	{
		return *(ushort*)((long)b + 36);
	}

	internal static unsafe void SetPowerUpOptsContrast3(CPowerUpOpts* b, ushort contrast)
	{
		*(short*)((long)b + 36) = (short)contrast;
	}

	internal static unsafe ushort GetPowerUpOptsSquelch2(CPowerUpOpts* b)
	{
		return *(ushort*)((long)b + 38);
	}

	internal static unsafe void SetPowerUpOptsSquelch2(CPowerUpOpts* b, ushort squelch)
	{
		*(short*)((long)b + 38) = (short)squelch;
	}

	internal static unsafe byte GetPowerUpOptsMode(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 40);
	}

	internal static unsafe void SetPowerUpOptsMode(CPowerUpOpts* b, byte mode)
	{
		*(byte*)((long)b + 40) = mode;
	}

	internal static unsafe byte GetPowerUpOptsSpk(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 41);
	}

	internal static unsafe void SetPowerUpOptsSpk(CPowerUpOpts* b, byte spk)
	{
		*(byte*)((long)b + 41) = spk;
	}

	/// <summary>
	/// PinLen, MaxEntries and ZeroizeEntries are bytes at 48, 49 and 50, between the slots at 44
	/// and 52 that are copied through CStringAssign.
	/// </summary>
	internal static unsafe byte GetPowerUpOptsPinLen(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 48);
	}

	internal static unsafe void SetPowerUpOptsPinLen(CPowerUpOpts* b, byte PinLen)
	{
		*(byte*)((long)b + 48) = PinLen;
	}

	internal static unsafe byte GetPowerUpOptsMaxEntries(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 49);
	}

	internal static unsafe void SetPowerUpOptsMaxEntries(CPowerUpOpts* b, byte MaxEntries)
	{
		*(byte*)((long)b + 49) = MaxEntries;
	}

	internal static unsafe byte GetPowerUpOptsZeroizeEntries(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 50);
	}

	internal static unsafe void SetPowerUpOptsZeroizeEntries(CPowerUpOpts* b, byte ZeroizeEntries)
	{
		*(byte*)((long)b + 50) = ZeroizeEntries;
	}

	/// <summary>
	/// The int at 64 has only a getter, while the zone index at 68 and the zone group index at 72
	/// have both. CopyPowerUpOpts copies all three as plain ints.
	/// </summary>
	internal static unsafe int GetPowerUpOptsField64(CPowerUpOpts* b)
	{
		return *(int*)((long)b + 64);
	}

	internal static unsafe void SetPowerUpOptsIndexOfZone(CPowerUpOpts* b, int indexOfZone)
	{
		*(int*)((long)b + 68) = indexOfZone;
	}

	internal static unsafe int GetPowerUpOptsIndexOfZone(CPowerUpOpts* b)
	{
		return *(int*)((long)b + 68);
	}

	internal static unsafe void SetPowerUpOptsIndexOfZoneGroup(CPowerUpOpts* b, int indexOfZoneGroup)
	{
		*(int*)((long)b + 72) = indexOfZoneGroup;
	}

	internal static unsafe int GetPowerUpOptsIndexOfZoneGroup(CPowerUpOpts* b)
	{
		return *(int*)((long)b + 72);
	}

	internal static unsafe byte GetPowerUpOptsAbSwitch(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 76);
	}

	internal static unsafe void SetPowerUpOptsAbSwitch(CPowerUpOpts* b, byte abSwitch)
	{
		*(byte*)((long)b + 76) = abSwitch;
	}

	/// <summary>
	/// Offset 78 is the highest byte CopyPowerUpOpts copies, so it marks the end of the range that
	/// copy covers.
	/// </summary>
	internal static unsafe byte GetPowerUpOptsField78(CPowerUpOpts* b)
	{
		return *(byte*)((long)b + 78);
	}

	internal static unsafe void SetPowerUpOptsField78(CPowerUpOpts* b, byte value)
	{
		*(byte*)((long)b + 78) = value;
	}

	/// <summary>
	/// Copies, in ascending order, each offset from 4 to 78 that an accessor above uses. It leaves
	/// bytes 0 to 3 of the destination as they were, along with the unused gaps at 13 to 15, 33, 42
	/// to 43 and 51. It returns the destination pointer, so the call can be chained or used as an
	/// assignment result.
	/// </summary>
	internal static unsafe CPowerUpOpts* CopyPowerUpOpts(CPowerUpOpts* b, CPowerUpOpts* source)
	{
		*(byte*)((long)b + 4) = *(byte*)((long)source + 4);
		*(byte*)((long)b + 5) = *(byte*)((long)source + 5);
		*(byte*)((long)b + 6) = *(byte*)((long)source + 6);
		*(byte*)((long)b + 7) = *(byte*)((long)source + 7);
		*(byte*)((long)b + 8) = *(byte*)((long)source + 8);
		*(byte*)((long)b + 9) = *(byte*)((long)source + 9);
		*(byte*)((long)b + 10) = *(byte*)((long)source + 10);
		*(byte*)((long)b + 11) = *(byte*)((long)source + 11);
		*(byte*)((long)b + 12) = *(byte*)((long)source + 12);
		// The slots at 16, 20, 44, 52, 56 and 60 go through CStringAssign instead of a plain store. Keep
		// them on that call, and keep the same offsets on both sides, when changing the copy.
		CStringAssign((ATL.be*)((long)b + 16), (ATL.be*)((long)source + 16));
		// The slots at 16 and 20 begin four bytes apart, which matches the step between the slots
		// at 52, 56 and 60 further down.
		CStringAssign((ATL.be*)((long)b + 20), (ATL.be*)((long)source + 20));
		*(short*)((long)b + 24) = *(short*)((long)source + 24);
		*(short*)((long)b + 26) = *(short*)((long)source + 26);
		*(byte*)((long)b + 28) = *(byte*)((long)source + 28);
		*(byte*)((long)b + 29) = *(byte*)((long)source + 29);
		*(byte*)((long)b + 30) = *(byte*)((long)source + 30);
		*(byte*)((long)b + 31) = *(byte*)((long)source + 31);
		*(byte*)((long)b + 32) = *(byte*)((long)source + 32);
		*(short*)((long)b + 34) = *(short*)((long)source + 34);
		*(short*)((long)b + 36) = *(short*)((long)source + 36);
		*(short*)((long)b + 38) = *(short*)((long)source + 38);
		*(byte*)((long)b + 40) = *(byte*)((long)source + 40);
		*(byte*)((long)b + 41) = *(byte*)((long)source + 41);
		CStringAssign((ATL.be*)((long)b + 44), (ATL.be*)((long)source + 44));
		*(byte*)((long)b + 48) = *(byte*)((long)source + 48);
		*(byte*)((long)b + 49) = *(byte*)((long)source + 49);
		*(byte*)((long)b + 50) = *(byte*)((long)source + 50);
		CStringAssign((ATL.be*)((long)b + 52), (ATL.be*)((long)source + 52));
		CStringAssign((ATL.be*)((long)b + 56), (ATL.be*)((long)source + 56));
		CStringAssign((ATL.be*)((long)b + 60), (ATL.be*)((long)source + 60));
		*(int*)((long)b + 64) = *(int*)((long)source + 64);
		*(int*)((long)b + 68) = *(int*)((long)source + 68);
		*(int*)((long)b + 72) = *(int*)((long)source + 72);
		*(byte*)((long)b + 76) = *(byte*)((long)source + 76);
		*(byte*)((long)b + 77) = *(byte*)((long)source + 77);
		*(byte*)((long)b + 78) = *(byte*)((long)source + 78);
		return b;
	}

	/// <summary>
	/// Value at 4 and Id at 12 sit on either side of offset 8, which no accessor here reads. Any
	/// change to this layout must move these offsets and those in CopyArc4KeyData together.
	/// </summary>
	internal static unsafe int GetArc4KeyDataValue(CARC4KeyData* b)
	{
		return *(int*)((long)b + 4);
	}

	internal static unsafe void SetArc4KeyDataValue(CARC4KeyData* b, int value)
	{
		*(int*)((long)b + 4) = value;
	}

	internal static unsafe int GetArc4KeyDataId(CARC4KeyData* b)
	{
		return *(int*)((long)b + 12);
	}

	internal static unsafe void SetArc4KeyDataId(CARC4KeyData* b, int id)
	{
		*(int*)((long)b + 12) = id;
	}

	/// <summary>
	/// Copies the key record field by field: Value at 4, the slot at 8 through CStringAssign, then Id at 12.
	/// Bytes 0 to 3 are left as they were in the destination.
	/// </summary>
	internal static unsafe CARC4KeyData* CopyArc4KeyData(CARC4KeyData* b, CARC4KeyData* source)
	{
		*(int*)((long)b + 4) = *(int*)((long)source + 4);
		// The slot at 8 is copied between the two plain int stores, in the same position it holds
		// in the layout.
		CStringAssign((ATL.be*)((long)b + 8), (ATL.be*)((long)source + 8));
		*(int*)((long)b + 12) = *(int*)((long)source + 12);
		return b;
	}

	/// <summary>
	/// The byte settings of CVgOpts run from 4 to 9, with Field9 the last of them. The 16-bit
	/// settings start at 16, so no accessor here uses offsets 10 to 15.
	/// </summary>
	internal static unsafe byte GetVgOptsPolarity(CVgOpts* b)
	{
		return *(byte*)((long)b + 4);
	}

	internal static unsafe void SetVgOptsPolarity(CVgOpts* b, byte polarity)
	{
		*(byte*)((long)b + 4) = polarity;
	}

	internal static unsafe byte GetVgOptsPolarity2(CVgOpts* b)
	{
		return *(byte*)((long)b + 5);
	}

	internal static unsafe void SetVgOptsPolarity2(CVgOpts* b, byte polarity)
	{
		*(byte*)((long)b + 5) = polarity;
	}

	internal static unsafe byte GetVgOptsKeySize(CVgOpts* b)
	{
		return *(byte*)((long)b + 6);
	}

	internal static unsafe void SetVgOptsKeySize(CVgOpts* b, byte keySize)
	{
		*(byte*)((long)b + 6) = keySize;
	}

	internal static unsafe byte GetVgOptsPvtDisplay(CVgOpts* b)
	{
		return *(byte*)((long)b + 7);
	}

	internal static unsafe void SetVgOptsPvtDisplay(CVgOpts* b, byte pvtDisplay)
	{
		*(byte*)((long)b + 7) = pvtDisplay;
	}

	internal static unsafe byte GetVgOptsOption(CVgOpts* b)
	{
		return *(byte*)((long)b + 8);
	}

	internal static unsafe void SetVgOptsOption(CVgOpts* b, byte option)
	{
		*(byte*)((long)b + 8) = option;
	}

	/// <summary>
	/// Delay, EncType, EncMode and KeyBank are unsigned 16-bit values from 16 to 22. The audio
	/// scalars and gains from 24 to 34 are signed shorts, stored and read with no conversion, so a
	/// value such as -3 round-trips directly.
	/// </summary>
	internal static unsafe ushort GetVgOptsDelay(CVgOpts* b)
	{
		return *(ushort*)((long)b + 16);
	}

	internal static unsafe void SetVgOptsDelay(CVgOpts* b, ushort delay)
	{
		*(short*)((long)b + 16) = (short)delay;
	}

	internal static unsafe ushort GetVgOptsEncType(CVgOpts* b)
	{
		return *(ushort*)((long)b + 18);
	}

	internal static unsafe void SetVgOptsEncType(CVgOpts* b, ushort encType)
	{
		*(short*)((long)b + 18) = (short)encType;
	}

	internal static unsafe ushort GetVgOptsEncMode(CVgOpts* b)
	{
		return *(ushort*)((long)b + 20);
	}

	internal static unsafe void SetVgOptsEncMode(CVgOpts* b, ushort encMode)
	{
		*(short*)((long)b + 20) = (short)encMode;
	}

	internal static unsafe ushort GetVgOptsKeyBank(CVgOpts* b)
	{
		return *(ushort*)((long)b + 22);
	}

	internal static unsafe void SetVgOptsKeyBank(CVgOpts* b, ushort keyBank)
	{
		*(short*)((long)b + 22) = (short)keyBank;
	}

	internal static unsafe short GetVgOptsP25ExtAudioInputScalar(CVgOpts* b)
	{
		return *(short*)((long)b + 24);
	}

	internal static unsafe void SetVgOptsP25ExtAudioInputScalar(CVgOpts* b, short P25ExtAudioInputScalar)
	{
		*(short*)((long)b + 24) = P25ExtAudioInputScalar;
	}

	internal static unsafe short GetVgOptsP25AudioOutputScalar(CVgOpts* b)
	{
		return *(short*)((long)b + 26);
	}

	internal static unsafe void SetVgOptsP25AudioOutputScalar(CVgOpts* b, short P25AudioOutputScalar)
	{
		*(short*)((long)b + 26) = P25AudioOutputScalar;
	}

	internal static unsafe short GetVgOptsProvoiceExtAudioInputScalar(CVgOpts* b)
	{
		return *(short*)((long)b + 28);
	}

	internal static unsafe void SetVgOptsProvoiceExtAudioInputScalar(CVgOpts* b, short ProvoiceExtAudioInputScalar)
	{
		*(short*)((long)b + 28) = ProvoiceExtAudioInputScalar;
	}

	internal static unsafe short GetVgOptsProvoiceAudioOutputScalar(CVgOpts* b)
	{
		return *(short*)((long)b + 30);
	}

	internal static unsafe void SetVgOptsProvoiceAudioOutputScalar(CVgOpts* b, short ProvoiceAudioOutputScalar)
	{
		*(short*)((long)b + 30) = ProvoiceAudioOutputScalar;
	}

	internal static unsafe short GetVgOptsAnalogMicInputGain(CVgOpts* b)
	{
		return *(short*)((long)b + 32);
	}

	internal static unsafe void SetVgOptsAnalogMicInputGain(CVgOpts* b, short analogMicInputGain)
	{
		*(short*)((long)b + 32) = analogMicInputGain;
	}

	internal static unsafe short GetVgOptsAnalogSpeaker(CVgOpts* b)
	{
		return *(short*)((long)b + 34);
	}

	internal static unsafe void SetVgOptsAnalogSpeaker(CVgOpts* b, short analogSpeaker)
	{
		*(short*)((long)b + 34) = analogSpeaker;
	}

	/// <summary>
	/// MarshalAs U1 makes the bool cross the native boundary as a single byte instead of the
	/// default four-byte form.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetVgOptsFlag(CVgOpts* b)
	{
		// Any nonzero byte counts as true, so a stored 2 also reads as true. Reading through sbyte
		// does not change the comparison with zero.
		return *(sbyte*)((long)b + 36) != 0;
	}

	/// <summary>
	/// Stores exactly 1 or 0, so a value set here reads back as the same bool.
	/// </summary>
	internal static unsafe void SetVgOptsFlag(CVgOpts* b, [MarshalAs(UnmanagedType.U1)] bool val)
	{
		*(byte*)((long)b + 36) = (val ? ((byte)1) : ((byte)0));
	}

	/// <summary>
	/// Field40 and Field44 are plain signed ints with both accessors, while Field64 below has only
	/// a getter.
	/// </summary>
	internal static unsafe int GetVgOptsField40(CVgOpts* b)
	{
		return *(int*)((long)b + 40);
	}

	internal static unsafe void SetVgOptsField40(CVgOpts* b, int val)
	{
		*(int*)((long)b + 40) = val;
	}

	internal static unsafe int GetVgOptsField44(CVgOpts* b)
	{
		return *(int*)((long)b + 44);
	}

	internal static unsafe void SetVgOptsField44(CVgOpts* b, int val)
	{
		*(int*)((long)b + 44) = val;
	}

	/// <summary>
	/// Reinterpreting the byte as sbyte and back gives the stored value: 200 becomes -56 and then
	/// 200 again.
	/// </summary>
	internal static unsafe byte GetVgOptsField9(CVgOpts* b)
	{
		sbyte b2 = (sbyte)(*(byte*)((long)b + 9));
		return (byte)b2;
	}

	internal static unsafe void SetVgOptsField9(CVgOpts* b, byte value)
	{
		*(byte*)((long)b + 9) = value;
	}

	internal static unsafe int GetVgOptsField64(CVgOpts* b)
	{
		return *(int*)((long)b + 64);
	}

	/// <summary>
	/// CDTMFOpts has bytes at 4 and 5 and a 16-bit delay at 6. Six doubles follow at 8 to 48, each
	/// eight bytes apart, then an int at 56.
	/// </summary>
	internal static unsafe byte GetDtmfOptsDtmf(CDTMFOpts* b)
	{
		return *(byte*)((long)b + 4);
	}

	internal static unsafe void SetDtmfOptsDtmf(CDTMFOpts* b, byte dtmf)
	{
		*(byte*)((long)b + 4) = dtmf;
	}

	internal static unsafe byte GetDtmfOptsSidetone(CDTMFOpts* b)
	{
		return *(byte*)((long)b + 5);
	}

	internal static unsafe void SetDtmfOptsSidetone(CDTMFOpts* b, byte sidetone)
	{
		*(byte*)((long)b + 5) = sidetone;
	}

	internal static unsafe ushort GetDtmfOptsDelay(CDTMFOpts* b)
	{
		return *(ushort*)((long)b + 6);
	}

	internal static unsafe void SetDtmfOptsDelay(CDTMFOpts* b, ushort delay)
	{
		*(short*)((long)b + 6) = (short)delay;
	}

	/// <summary>
	/// The delays and lengths held as doubles are returned exactly as stored, with no range check,
	/// so negative values come back unchanged.
	/// </summary>
	internal static unsafe double GetDtmfOptsDelay2(CDTMFOpts* b)
	{
		return *(double*)((long)b + 8);
	}

	internal static unsafe void SetDtmfOptsDelay2(CDTMFOpts* b, double delay)
	{
		*(double*)((long)b + 8) = delay;
	}

	internal static unsafe double GetDtmfOptsDelay3(CDTMFOpts* b)
	{
		return *(double*)((long)b + 16);
	}

	internal static unsafe void SetDtmfOptsDelay3(CDTMFOpts* b, double delay)
	{
		*(double*)((long)b + 16) = delay;
	}

	internal static unsafe double GetDtmfOptsDelay4(CDTMFOpts* b)
	{
		return *(double*)((long)b + 24);
	}

	internal static unsafe void SetDtmfOptsDelay4(CDTMFOpts* b, double delay)
	{
		*(double*)((long)b + 24) = delay;
	}

	internal static unsafe double GetDtmfOptsDelay5(CDTMFOpts* b)
	{
		return *(double*)((long)b + 32);
	}

	internal static unsafe void SetDtmfOptsDelay5(CDTMFOpts* b, double delay)
	{
		*(double*)((long)b + 32) = delay;
	}

	internal static unsafe double GetDtmfOptsLength(CDTMFOpts* b)
	{
		return *(double*)((long)b + 40);
	}

	internal static unsafe void SetDtmfOptsLength(CDTMFOpts* b, double length)
	{
		*(double*)((long)b + 40) = length;
	}

	internal static unsafe double GetDtmfOptsLength2(CDTMFOpts* b)
	{
		return *(double*)((long)b + 48);
	}

	internal static unsafe void SetDtmfOptsLength2(CDTMFOpts* b, double length)
	{
		*(double*)((long)b + 48) = length;
	}

	/// <summary>
	/// NoPreemp is a 32-bit int at 56 rather than a byte, so any int value can be stored and read
	/// there.
	/// </summary>
	internal static unsafe int GetDtmfOptsNoPreemp(CDTMFOpts* b)
	{
		return *(int*)((long)b + 56);
	}

	internal static unsafe void SetDtmfOptsNoPreemp(CDTMFOpts* b, int noPreemp)
	{
		*(int*)((long)b + 56) = noPreemp;
	}

	internal static unsafe void DisposeDtmfOpts(CDTMFOpts* b)
	{
	}

	/// <summary>
	/// Copies every field the DTMF accessors cover, from 4 through the int at 56, using plain
	/// stores only, with no CStringAssign call. Bytes 0 to 3 of the destination stay as they were,
	/// and the destination pointer is returned.
	/// </summary>
	internal static unsafe CDTMFOpts* CopyDtmfOpts(CDTMFOpts* b, CDTMFOpts* source)
	{
		*(byte*)((long)b + 4) = *(byte*)((long)source + 4);
		*(byte*)((long)b + 5) = *(byte*)((long)source + 5);
		*(short*)((long)b + 6) = *(short*)((long)source + 6);
		*(double*)((long)b + 8) = *(double*)((long)source + 8);
		*(double*)((long)b + 16) = *(double*)((long)source + 16);
		*(double*)((long)b + 24) = *(double*)((long)source + 24);
		*(double*)((long)b + 32) = *(double*)((long)source + 32);
		*(double*)((long)b + 40) = *(double*)((long)source + 40);
		*(double*)((long)b + 48) = *(double*)((long)source + 48);
		*(int*)((long)b + 56) = *(int*)((long)source + 56);
		return b;
	}

	/// <summary>
	/// Copies four shorts at 4, 6, 8 and 10, then the slot at 12 through CStringAssign. No accessors for this
	/// record are shown, so these offsets are the only description of its layout here.
	/// </summary>
	internal static unsafe CKmcDTMF* CopyKmcDtmf(CKmcDTMF* b, CKmcDTMF* source)
	{
		*(short*)((long)b + 4) = *(short*)((long)source + 4);
		*(short*)((long)b + 6) = *(short*)((long)source + 6);
		*(short*)((long)b + 8) = *(short*)((long)source + 8);
		*(short*)((long)b + 10) = *(short*)((long)source + 10);
		CStringAssign((ATL.be*)((long)b + 12), (ATL.be*)((long)source + 12));
		return b;
	}

	/// <summary>
	/// Performs the same stores in the same order as CopyKmcDtmf, so both leave the destination in
	/// the same state and return it.
	/// </summary>
	internal static unsafe CKmcDTMF* AssignKmcDtmf(CKmcDTMF* b, CKmcDTMF* source)
	{
		*(short*)((long)b + 4) = *(short*)((long)source + 4);
		*(short*)((long)b + 6) = *(short*)((long)source + 6);
		*(short*)((long)b + 8) = *(short*)((long)source + 8);
		*(short*)((long)b + 10) = *(short*)((long)source + 10);
		CStringAssign((ATL.be*)((long)b + 12), (ATL.be*)((long)source + 12));
		return b;
	}

	/// <summary>
	/// Reads a 32-bit int and keeps only its low 16 bits: a stored 70000 comes back as 4464, which
	/// is 70000 minus 65536.
	/// </summary>
	internal static unsafe ushort GetMacroActivate(CMacro* b)
	{
		return (ushort)(*(int*)((long)b + 4));
	}

	/// <summary>
	/// Zero-extends the ushort into the full int, so after this call the upper 16 bits are zero and
	/// the getter returns exactly the value set.
	/// </summary>
	internal static unsafe void SetMacroActivate(CMacro* b, ushort activate)
	{
		*(int*)((long)b + 4) = activate;
	}

	/// <summary>
	/// Stroke is a 16-bit value at 8, directly after the 32-bit Activate slot that spans offsets 4
	/// to 7.
	/// </summary>
	internal static unsafe ushort GetMacroStroke(CMacro* b)
	{
		return *(ushort*)((long)b + 8);
	}

	internal static unsafe void SetMacroStroke(CMacro* b, ushort stroke)
	{
		*(short*)((long)b + 8) = (short)stroke;
	}

	internal static unsafe void DisposeMacro(CMacro* b)
	{
	}

	/// <summary>
	/// The only CMacroKeys value accessed here is the byte at offset 24.
	/// </summary>
	internal static unsafe byte GetMacroKeysActivate(CMacroKeys* b)
	{
		return *(byte*)((long)b + 24);
	}

	internal static unsafe void SetMacroKeysActivate(CMacroKeys* b, byte activate)
	{
		*(byte*)((long)b + 24) = activate;
	}

	/// <summary>
	/// CSupervisoryOpts keeps a single byte setting at each offset from 4 to 14. Its doubles sit at
	/// 32 and 56 and its unsigned 32-bit value at 64, so the order of accessors in source does not
	/// follow the layout.
	/// </summary>
	internal static unsafe byte GetSupervisoryOptsSuper(CSupervisoryOpts* b)
	{
		return *(byte*)((long)b + 4);
	}

	internal static unsafe void SetSupervisoryOptsSuper(CSupervisoryOpts* b, byte super)
	{
		*(byte*)((long)b + 4) = super;
	}

	internal static unsafe byte GetSupervisoryOptsFsDisplay(CSupervisoryOpts* b)
	{
		return *(byte*)((long)b + 5);
	}

	internal static unsafe void SetSupervisoryOptsFsDisplay(CSupervisoryOpts* b, byte fsDisplay)
	{
		*(byte*)((long)b + 5) = fsDisplay;
	}

	internal static unsafe byte GetSupervisoryOptsDecEmer(CSupervisoryOpts* b)
	{
		return *(byte*)((long)b + 6);
	}

	internal static unsafe void SetSupervisoryOptsDecEmer(CSupervisoryOpts* b, byte decEmer)
	{
		*(byte*)((long)b + 6) = decEmer;
	}

	/// <summary>
	/// FailsoftTone is a double at 32, well past the byte settings, and it is returned with no
	/// range check.
	/// </summary>
	internal static unsafe double GetSupervisoryOptsFailsoftTone(CSupervisoryOpts* b)
	{
		return *(double*)((long)b + 32);
	}

	internal static unsafe void SetSupervisoryOptsFailsoftTone(CSupervisoryOpts* b, double failsoftTone)
	{
		*(double*)((long)b + 32) = failsoftTone;
	}

	internal static unsafe byte GetSupervisoryOptsClearEmer(CSupervisoryOpts* b)
	{
		return *(byte*)((long)b + 7);
	}

	internal static unsafe void SetSupervisoryOptsClearEmer(CSupervisoryOpts* b, byte clearEmer)
	{
		*(byte*)((long)b + 7) = clearEmer;
	}

	internal static unsafe byte GetSupervisoryOptsLock(CSupervisoryOpts* b)
	{
		return *(byte*)((long)b + 8);
	}

	internal static unsafe void SetSupervisoryOptsLock(CSupervisoryOpts* b, byte @lock)
	{
		*(byte*)((long)b + 8) = @lock;
	}

	internal static unsafe byte GetSupervisoryOptsLid(CSupervisoryOpts* b)
	{
		return *(byte*)((long)b + 9);
	}

	internal static unsafe void SetSupervisoryOptsLid(CSupervisoryOpts* b, byte lid)
	{
		*(byte*)((long)b + 9) = lid;
	}

	internal static unsafe byte GetSupervisoryOptsSendEmerInClear(CSupervisoryOpts* b)
	{
		return *(byte*)((long)b + 10);
	}

	internal static unsafe void SetSupervisoryOptsSendEmerInClear(CSupervisoryOpts* b, byte SendEmerInClear)
	{
		*(byte*)((long)b + 10) = SendEmerInClear;
	}

	internal static unsafe byte GetSupervisoryOptsMultiRegionICallViaKeypad(CSupervisoryOpts* b)
	{
		return *(byte*)((long)b + 11);
	}

	internal static unsafe void SetSupervisoryOptsMultiRegionICallViaKeypad(CSupervisoryOpts* b, byte multiRegionICallViaKeypad)
	{
		*(byte*)((long)b + 11) = multiRegionICallViaKeypad;
	}

	internal static unsafe byte GetSupervisoryOptsInfiniteQueueTime(CSupervisoryOpts* b)
	{
		return *(byte*)((long)b + 12);
	}

	internal static unsafe void SetSupervisoryOptsInfiniteQueueTime(CSupervisoryOpts* b, byte InfiniteQueueTime)
	{
		*(byte*)((long)b + 12) = InfiniteQueueTime;
	}

	internal static unsafe byte GetSupervisoryOptsDrop(CSupervisoryOpts* b)
	{
		return *(byte*)((long)b + 13);
	}

	internal static unsafe void SetSupervisoryOptsDrop(CSupervisoryOpts* b, byte drop)
	{
		*(byte*)((long)b + 13) = drop;
	}

	internal static unsafe byte GetSupervisoryOptsLastSysGrp(CSupervisoryOpts* b)
	{
		return *(byte*)((long)b + 14);
	}

	internal static unsafe void SetSupervisoryOptsLastSysGrp(CSupervisoryOpts* b, byte lastSysGrp)
	{
		*(byte*)((long)b + 14) = lastSysGrp;
	}

	/// <summary>
	/// The emergency cancellation delay is a double at 56, eight bytes after FailsoftTone's slot
	/// begins at 32 plus room for the bytes between.
	/// </summary>
	internal static unsafe double GetSupervisoryOptsEmerCancellationDelay(CSupervisoryOpts* b)
	{
		return *(double*)((long)b + 56);
	}

	internal static unsafe void SetSupervisoryOptsEmerCancellationDelay(CSupervisoryOpts* b, double emerCancellationDelay)
	{
		*(double*)((long)b + 56) = emerCancellationDelay;
	}

	/// <summary>
	/// The minimum emergency volume is unsigned but stored through an int pointer. The bit pattern
	/// is kept, so 3000000000 is held as a negative int and read back as 3000000000.
	/// </summary>
	internal static unsafe uint GetSupervisoryOptsEmergencyMinVolume(CSupervisoryOpts* b)
	{
		return (uint)(*(int*)((long)b + 64));
	}

	internal static unsafe void SetSupervisoryOptsEmergencyMinVolume(CSupervisoryOpts* b, uint emergencyMinVolume)
	{
		*(int*)((long)b + 64) = (int)emergencyMinVolume;
	}
}
