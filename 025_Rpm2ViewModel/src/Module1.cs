/*
 * Provides flat static accessors over unmanaged record layouts, plus a few numeric helpers for
 * percentage scaling. Each accessor takes a raw pointer to a set, channel, group or library helper
 * object and reads or writes one field at a fixed byte offset. These offsets must match the memory
 * layout exactly, because a wrong offset silently reads or overwrites a neighbouring field.
 * CP25GroupSetAssign and CP25ConvSetAssign first copy the shared set part through CSetAssign, then
 * copy each remaining field, sending the 4-byte slots through CStringAssign. ValueToPercent and
 * PercentToValue both produce their integer result through RoundPositiveNumber.
 */
using RPM2_ViewModel;
using System;

internal partial class Module1
{

    /// <summary>
    /// Scales val against max only. The ratio is computed in double, multiplied by 100, and then
    /// rounded by RoundPositiveNumber, so exact halves round down.
    /// </summary>
    internal static uint ValueToPercent(uint val, uint max, uint min)
    {
        uint percent = default;

        // Worked example: val 50 and max 200 give 0.25, which becomes 25.0 and then 25. Val 1 and
        // max 3 give 33.33, which becomes 33.
        percent = Module1.RoundPositiveNumber(((double)((double)val / (double)max)) * 100);
        
        return percent;
    }

    /// <summary>
    /// Converts a percentage back into a value on the 0 to max scale. It adds a small offset before
    /// multiplying, and caps the result at max before rounding.
    /// </summary>
    internal static uint PercentToValue(uint pcnt, uint max, uint min)
    {
        double dbl;
        double dblMax;
        uint value = default;
        
        dblMax = max;
        // The 0.0001 nudges exact halves upward so they round up. With pcnt 50 and max 255, the
        // product is 127.5255 and gives 128. Without the offset it would be exactly 127.5, and
        // RoundPositiveNumber would return 127.
        dbl = (((double)pcnt / 100) + 0.0001) * dblMax;
        // Caps the result at max when pcnt is over 100, or when the offset pushes 100 percent past
        // max. For example, pcnt 150 with max 10 gives 15.0015, which is reduced to 10.
        if ((dbl > dblMax))
        {
            dbl = dblMax;
        }

        value = Module1.RoundPositiveNumber(dbl);

        return value;
    }
    
     /// <summary>
     /// This function rounds a positive floating point number.
     /// <param name="num">A double precision value.</param>
     /// <return>A rounded, positive integer.</return>
     /// </summary>
    internal static uint RoundPositiveNumber(double num)
    {
        //Check for negative values, return 0.
        if (num < 0)
        {
            return 0;
        }

        // The cast truncates toward zero. For a non-negative num this equals Math.Floor(num), so
        // only a possible step up by one remains.
        uint roundedNum = (uint) num;
        
        // Steps up only when the fractional part is strictly greater than the distance to the next
        // integer. Values 2.6 and 2.5 give 3 and 2. A whole number such as 4.0 has floor equal to
        // ceiling, so both sides are 0 and it stays 4.
        if (num - Math.Floor(num) > Math.Ceiling(num) - num)
        {
            roundedNum++;
        }

        return roundedNum;
    }

	/// <summary>
	/// Reads the element count from the int at offset 8 and the element base from the int at offset
	/// 4. It returns the address of a 4-byte slot, with no copy made.
	/// </summary>
	internal unsafe static ATL.be* CStringArrayGetAt(CStringArray* b, int nIndex)
	{
		if (nIndex >= 0 && nIndex < *(int*)((nint)b + 8))
		{
			// The slot address is computed in 32-bit int arithmetic as base plus nIndex times 4.
			// For a base of 4096 and nIndex 3, this gives 4108.
			return (ATL.be*)(nIndex * 4 + *(int*)((nint)b + 4));
		}
		// Any negative index, or any index equal to or beyond the count, goes to
		// AfxThrowInvalidArgException. The null return is reached only if that call comes back.
		AfxThrowInvalidArgException();
		return null;
	}

	/// <summary>
	/// Reads the same offset-8 count that CStringArrayGetAt checks against. Indexes from 0 to this
	/// value minus 1 are the valid ones.
	/// </summary>
	internal unsafe static int CStringArrayGetSize(CStringArray* b)
	{
		return *(int*)((nint)b + 8);
	}

	/// <summary>
	/// The lower-bound and upper-bound getters both read the int at offset 20. The lower bound
	/// keeps its low 16 bits and the upper bound keeps its high 16 bits.
	/// </summary>
	internal unsafe static ushort CSetGetLowerBound(CSet* b)
	{
		return (ushort)(*(int*)((nint)b + 20));
	}

	internal unsafe static ushort CSetGetUpperBound(CSet* b)
	{
		// The arithmetic shift keeps the high half of the int. A stored 0x00640001 yields 100 here
		// and 1 from CSetGetLowerBound.
		return (ushort)(*(int*)((nint)b + 20) >> 16);
	}

	/// <summary>
	/// Passes the index on to qsg and then returns the argument unchanged, whatever qsg does with
	/// it.
	/// </summary>
	internal unsafe static int CSetSetStartIndex(CSet* b, int startIdx)
	{
		qsg(b, startIdx);
		return startIdx;
	}

	/// <summary>
	/// The set type and scope are adjacent bytes at 36 and 37. Only the scope has a setter here.
	/// </summary>
	internal unsafe static byte CSetGetSetType(CSet* b)
	{
		return *(byte*)((nint)b + 36);
	}

	internal unsafe static byte CSetGetScope(CSet* b)
	{
		return *(byte*)((nint)b + 37);
	}

	internal unsafe static void CSetSetScope(CSet* b, byte scope)
	{
		*(byte*)((nint)b + 37) = scope;
	}

	/// <summary>
	/// Returns the constant 1 for every set. Nothing is read through b.
	/// </summary>
	internal unsafe static int CSetGetStep(CSet* b)
	{
		return 1;
	}

	/// <summary>
	/// A trunk channel keeps its first and last frequencies as doubles at offsets 8 and 16. These
	/// are the same offsets used for channel and transmit frequency in the conventional channel
	/// types below.
	/// </summary>
	internal unsafe static double CTrunkChannelGetFirstChannel(CTrunkChannel* b)
	{
		return *(double*)((nint)b + 8);
	}

	internal unsafe static void CTrunkChannelSetFirstChannel(CTrunkChannel* b, double freq)
	{
		*(double*)((nint)b + 8) = freq;
	}

	internal unsafe static double CTrunkChannelGetLastChannel(CTrunkChannel* b)
	{
		return *(double*)((nint)b + 16);
	}

	internal unsafe static void CTrunkChannelSetLastChannel(CTrunkChannel* b, double freq)
	{
		*(double*)((nint)b + 16) = freq;
	}

	/// <summary>
	/// Fields after the frequencies are packed: a ushort at 24, a byte at 26, a ushort at 28, and
	/// bytes at 30 and 31.
	/// </summary>
	internal unsafe static ushort CTrunkChannelGetOutwardSystemChannel(CTrunkChannel* b)
	{
		return *(ushort*)((nint)b + 24);
	}

	internal unsafe static void CTrunkChannelSetOutwardSystemChannel(CTrunkChannel* b, ushort osc)
	{
		*(ushort*)((nint)b + 24) = osc;
	}

	internal unsafe static byte CTrunkChannelGetOutwardSystem(CTrunkChannel* b)
	{
		return *(byte*)((nint)b + 26);
	}

	internal unsafe static void CTrunkChannelSetOutwardSystem(CTrunkChannel* b, byte os)
	{
		*(byte*)((nint)b + 26) = os;
	}

	internal unsafe static ushort CTrunkChannelGetChannelSelect(CTrunkChannel* b)
	{
		return *(ushort*)((nint)b + 28);
	}

	internal unsafe static void CTrunkChannelSetChannelSelect(CTrunkChannel* b, ushort type)
	{
		*(ushort*)((nint)b + 28) = type;
	}

	internal unsafe static byte CTrunkChannelGetIdleBaudRate(CTrunkChannel* b)
	{
		return *(byte*)((nint)b + 30);
	}

	internal unsafe static void CTrunkChannelSetIdleBaudRate(CTrunkChannel* b, byte baud)
	{
		*(byte*)((nint)b + 30) = baud;
	}

	internal unsafe static byte CTrunkChannelGetNpspacRf(CTrunkChannel* b)
	{
		return *(byte*)((nint)b + 31);
	}

	internal unsafe static void CTrunkChannelSetNpspacRf(CTrunkChannel* b, byte npspac)
	{
		*(byte*)((nint)b + 31) = npspac;
	}

	/// <summary>
	/// Has an empty body, so calling it changes nothing in the channel.
	/// </summary>
	internal unsafe static void CTrunkChannelRefresh(CTrunkChannel* b)
	{
	}

	/// <summary>
	/// Trunk-set fields start at offset 40, after the shared set part. The doubles at 40, 48, 56
	/// and 64 hold the first and last receive and transmit channels.
	/// </summary>
	internal unsafe static double CTrunkSetGetFirstChannel(CTrunkSet* b)
	{
		return *(double*)((nint)b + 40);
	}

	internal unsafe static void CTrunkSetSetFirstChannel(CTrunkSet* b, double freq)
	{
		*(double*)((nint)b + 40) = freq;
	}

	internal unsafe static double CTrunkSetGetFirstTxChannel(CTrunkSet* b)
	{
		return *(double*)((nint)b + 48);
	}

	internal unsafe static void CTrunkSetSetFirstTxChannel(CTrunkSet* b, double freq)
	{
		*(double*)((nint)b + 48) = freq;
	}

	internal unsafe static double CTrunkSetGetLastChannel(CTrunkSet* b)
	{
		return *(double*)((nint)b + 56);
	}

	internal unsafe static void CTrunkSetSetLastChannel(CTrunkSet* b, double freq)
	{
		*(double*)((nint)b + 56) = freq;
	}

	internal unsafe static double CTrunkSetGetLastTxChannel(CTrunkSet* b)
	{
		return *(double*)((nint)b + 64);
	}

	internal unsafe static void CTrunkSetSetLastTxChannel(CTrunkSet* b, double freq)
	{
		*(double*)((nint)b + 64) = freq;
	}

	/// <summary>
	/// Power is the byte at 72. It is followed by ushorts at 74, 76 and 78 and single bytes at 80
	/// to 83, so each setter touches only its own slot.
	/// </summary>
	internal unsafe static byte CTrunkSetGetPower(CTrunkSet* b)
	{
		return *(byte*)((nint)b + 72);
	}

	internal unsafe static void CTrunkSetSetPower(CTrunkSet* b, byte power)
	{
		*(byte*)((nint)b + 72) = power;
	}

	internal unsafe static ushort CTrunkSetGetSite(CTrunkSet* b)
	{
		return *(ushort*)((nint)b + 74);
	}

	internal unsafe static void CTrunkSetSetSite(CTrunkSet* b, ushort site)
	{
		*(ushort*)((nint)b + 74) = site;
	}

	internal unsafe static ushort CTrunkSetGetControlChannelLimit(CTrunkSet* b)
	{
		return *(ushort*)((nint)b + 76);
	}

	internal unsafe static void CTrunkSetSetControlChannelLimit(CTrunkSet* b, ushort ccLim)
	{
		*(ushort*)((nint)b + 76) = ccLim;
	}

	internal unsafe static ushort CTrunkSetGetVoiceChannelUse(CTrunkSet* b)
	{
		return *(ushort*)((nint)b + 78);
	}

	internal unsafe static void CTrunkSetSetVoiceChannelUse(CTrunkSet* b, ushort chan)
	{
		*(ushort*)((nint)b + 78) = chan;
	}

	internal unsafe static byte CTrunkSetGetDataRate(CTrunkSet* b)
	{
		return *(byte*)((nint)b + 80);
	}

	internal unsafe static void CTrunkSetSetDataRate(CTrunkSet* b, byte rate)
	{
		*(byte*)((nint)b + 80) = rate;
	}

	internal unsafe static byte CTrunkSetGetGroupCallBandwidth(CTrunkSet* b)
	{
		return *(byte*)((nint)b + 81);
	}

	internal unsafe static void CTrunkSetSetGroupCallBandwidth(CTrunkSet* b, byte bw)
	{
		*(byte*)((nint)b + 81) = bw;
	}

	internal unsafe static byte CTrunkSetGetVoiceChannelAccessTime(CTrunkSet* b)
	{
		return *(byte*)((nint)b + 82);
	}

	internal unsafe static void CTrunkSetSetVoiceChannelAccessTime(CTrunkSet* b, byte amp)
	{
		*(byte*)((nint)b + 82) = amp;
	}

	internal unsafe static byte CTrunkSetGetVoiceChannelMessageTime(CTrunkSet* b)
	{
		return *(byte*)((nint)b + 83);
	}

	internal unsafe static void CTrunkSetSetVoiceChannelMessageTime(CTrunkSet* b, byte mess)
	{
		*(byte*)((nint)b + 83) = mess;
	}

	/// <summary>
	/// Reads a ushort at offset 96. None of the other trunk-set accessors here use that offset.
	/// </summary>
	internal unsafe static ushort CTrunkSetGetMaxChannels(CTrunkSet* b)
	{
		return *(ushort*)((nint)b + 96);
	}

	/// <summary>
	/// Returns int.MaxValue, which is 2147483647.
	/// </summary>
	internal unsafe static int GetMaximumInt()
	{
		return int.MaxValue;
	}

	/// <summary>
	/// Hands the exception pointer to __ExceptionPtrDestroy; this wrapper adds no checks of its
	/// own.
	/// </summary>
	internal unsafe static void DestroyExceptionPtr(std.exception_ptr* b)
	{
		__ExceptionPtrDestroy(b);
	}

	/// <summary>
	/// Copies _Rhs into b through __ExceptionPtrCopy and returns b, so the call can be chained like
	/// an assignment operator.
	/// </summary>
	internal unsafe static std.exception_ptr* AssignExceptionPtr(std.exception_ptr* b, std.exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy(b, _Rhs);
		return b;
	}

	/// <summary>
	/// Copies exactly one byte from _Right to _Left, with no terminator handling.
	/// </summary>
	internal unsafe static void AssignChar(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	/// <summary>
	/// Has an empty body, so calling it has no effect on the container.
	/// </summary>
	internal unsafe static void ContainerBase0Orphan(std._Container_base0* b)
	{
	}

	/// <summary>
	/// The first word of the destination is set to zero, and nothing is taken from source. After
	/// assignment, the destination therefore never shares that word with the source.
	/// </summary>
	internal unsafe static std._Container_base12* AssignContainerBase12(std._Container_base12* b, std._Container_base12* source)
	{
		*(int*)b = 0;
		// Returns the destination so the call can be chained. The source pointer is never
		// dereferenced.
		return b;
	}

	/// <summary>
	/// Copies the parent's first word into the iterator's first word. With a null parent the
	/// iterator is left untouched.
	/// </summary>
	internal unsafe static void IteratorBase12Adopt(std._Iterator_base12* b, std._Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(int*)b = *(int*)_Parent;
		}
	}

	/// <summary>
	/// Returns _Count unchanged with no limit applied; CheckStringLength does the same for lengths.
	/// </summary>
	internal unsafe static uint CheckAllocationCount(uint _Count)
	{
		return _Count;
	}

	internal unsafe static uint CheckStringLength(uint _Len)
	{
		return _Len;
	}

	/// <summary>
	/// CGroup fields begin at offset 12 with a ushort group id, followed by single-byte flags at 14
	/// to 17.
	/// </summary>
	internal unsafe static ushort CGroupGetGroupId(CGroup* b)
	{
		return *(ushort*)((nint)b + 12);
	}

	internal unsafe static void CGroupSetGroupId(CGroup* b, ushort id)
	{
		*(ushort*)((nint)b + 12) = id;
	}

	internal unsafe static byte CGroupGetTransmit(CGroup* b)
	{
		return *(byte*)((nint)b + 14);
	}

	internal unsafe static void CGroupSetTransmit(CGroup* b, byte tx)
	{
		*(byte*)((nint)b + 14) = tx;
	}

	internal unsafe static byte CGroupGetReceive(CGroup* b)
	{
		return *(byte*)((nint)b + 15);
	}

	internal unsafe static void CGroupSetReceive(CGroup* b, byte rx)
	{
		*(byte*)((nint)b + 15) = rx;
	}

	internal unsafe static byte CGroupGetCalls(CGroup* b)
	{
		return *(byte*)((nint)b + 16);
	}

	internal unsafe static void CGroupSetCalls(CGroup* b, byte calls)
	{
		*(byte*)((nint)b + 16) = calls;
	}

	internal unsafe static byte CGroupGetAlertTone(CGroup* b)
	{
		return *(byte*)((nint)b + 17);
	}

	internal unsafe static void CGroupSetAlertTone(CGroup* b, byte alert)
	{
		*(byte*)((nint)b + 17) = alert;
	}

	/// <summary>
	/// Scan is at offset 19, so byte 18 is not touched by any accessor here. Keypad illumination
	/// follows at 20.
	/// </summary>
	internal unsafe static byte CGroupGetScan(CGroup* b)
	{
		return *(byte*)((nint)b + 19);
	}

	internal unsafe static void CGroupSetScan(CGroup* b, byte scan)
	{
		*(byte*)((nint)b + 19) = scan;
	}

	internal unsafe static byte CGroupGetKeypadIllumination(CGroup* b)
	{
		return *(byte*)((nint)b + 20);
	}

	internal unsafe static void CGroupSetKeypadIllumination(CGroup* b, byte light)
	{
		*(byte*)((nint)b + 20) = light;
	}

	/// <summary>
	/// The encryption key is a ushort at 22. The later ushort at 28 holds the alternate key, and
	/// bytes 26 and 27 sit between them.
	/// </summary>
	internal unsafe static ushort CGroupGetEncryptionKey(CGroup* b)
	{
		return *(ushort*)((nint)b + 22);
	}

	internal unsafe static void CGroupSetEncryptionKey(CGroup* b, ushort key)
	{
		*(ushort*)((nint)b + 22) = key;
	}

	internal unsafe static byte CGroupGetScanGroupMember(CGroup* b)
	{
		return *(byte*)((nint)b + 26);
	}

	internal unsafe static void CGroupSetScanGroupMember(CGroup* b, byte scanMember)
	{
		*(byte*)((nint)b + 26) = scanMember;
	}

	internal unsafe static byte CGroupGetVoiceMode(CGroup* b)
	{
		return *(byte*)((nint)b + 27);
	}

	internal unsafe static void CGroupSetVoiceMode(CGroup* b, byte vm)
	{
		*(byte*)((nint)b + 27) = vm;
	}

	internal unsafe static ushort CGroupGetAlternateKey(CGroup* b)
	{
		return *(ushort*)((nint)b + 28);
	}

	internal unsafe static void CGroupSetAlternateKey(CGroup* b, ushort key)
	{
		*(ushort*)((nint)b + 28) = key;
	}

	/// <summary>
	/// The attribute byte at 40 is the highest CGroup offset used here. The extended-group
	/// accessors below work at 44 and 48.
	/// </summary>
	internal unsafe static byte CGroupGetAttribute(CGroup* b)
	{
		return *(byte*)((nint)b + 40);
	}

	internal unsafe static void CGroupSetAttribute(CGroup* b, byte val)
	{
		*(byte*)((nint)b + 40) = val;
	}

	/// <summary>
	/// The extended id is a full uint at 44, and the bank is a ushort at 48.
	/// </summary>
	internal unsafe static uint CExtAddGroupGetExtendedId(CExtAddGroup* b)
	{
		return *(uint*)((nint)b + 44);
	}

	/// <summary>
	/// The unchecked cast keeps the bit pattern. For example, 4294967295 is stored as -1 and read
	/// back by the getter as 4294967295.
	/// </summary>
	internal unsafe static void CExtAddGroupSetExtendedId(CExtAddGroup* b, uint id)
	{
		*(int*)((nint)b + 44) = unchecked((int)id);
	}

	internal unsafe static ushort CExtAddGroupGetBank(CExtAddGroup* b)
	{
		return *(ushort*)((nint)b + 48);
	}

	internal unsafe static void CExtAddGroupSetBank(CExtAddGroup* b, ushort bank)
	{
		*(ushort*)((nint)b + 48) = bank;
	}

	/// <summary>
	/// Reads an int at 72 and keeps only its low 16 bits. A stored 70000 comes back as 4464.
	/// </summary>
	internal unsafe static ushort CGroupSetGetMaxGroups(CGroupSet* b)
	{
		return (ushort)(*(int*)((nint)b + 72));
	}

	/// <summary>
	/// Initializes the set part by passing it to qse together with SetType.bitset_type.
	/// </summary>
	internal unsafe static void CGroupSetInitialize(CGroupSet* b)
	{
		qse((CSet*)b, SetType.bitset_type);
	}

	/// <summary>
	/// Assignment and copy both delegate entirely to CSetAssign on the set part, so this type holds no
	/// fields of its own that need copying here.
	/// </summary>
	internal unsafe static CGmcGroupSet* CGmcGroupSetAssign(CGmcGroupSet* b, CGmcGroupSet* source)
	{
		CSetAssign((CSet*)b, (CSet*)source);
		return b;
	}

	internal unsafe static CGmcGroupSet* CGmcGroupSetCopy(CGmcGroupSet* b, CGmcGroupSet* source)
	{
		CSetAssign((CSet*)b, (CSet*)source);
		return b;
	}

	/// <summary>
	/// The P25 group id is a uint at offset 12, and a second uint at 20 holds the key id. Bytes 16
	/// to 18 and 24 to 33 hold single-byte settings.
	/// </summary>
	internal unsafe static uint CP25GroupGetGroupId(CP25Group* b)
	{
		return *(uint*)((nint)b + 12);
	}

	/// <summary>
	/// Stores the uint through an int pointer. The unchecked cast preserves every bit, so large ids
	/// round-trip unchanged.
	/// </summary>
	internal unsafe static void CP25GroupSetGroupId(CP25Group* b, uint id)
	{
		*(int*)((nint)b + 12) = unchecked((int)id);
	}

	internal unsafe static byte CP25GroupGetEncryptionMode(CP25Group* b)
	{
		return *(byte*)((nint)b + 16);
	}

	internal unsafe static void CP25GroupSetEncryptionMode(CP25Group* b, byte encMode)
	{
		*(byte*)((nint)b + 16) = encMode;
	}

	internal unsafe static byte CP25GroupGetEncryption(CP25Group* b)
	{
		return *(byte*)((nint)b + 17);
	}

	internal unsafe static void CP25GroupSetEncryption(CP25Group* b, byte enc)
	{
		*(byte*)((nint)b + 17) = enc;
	}

	internal unsafe static byte CP25GroupGetSecondaryEncryption(CP25Group* b)
	{
		return *(byte*)((nint)b + 18);
	}

	internal unsafe static void CP25GroupSetSecondaryEncryption(CP25Group* b, byte enc)
	{
		*(byte*)((nint)b + 18) = enc;
	}

	internal unsafe static uint CP25GroupGetKeyId(CP25Group* b)
	{
		return *(uint*)((nint)b + 20);
	}

	internal unsafe static void CP25GroupSetKeyId(CP25Group* b, uint id)
	{
		*(int*)((nint)b + 20) = unchecked((int)id);
	}

	internal unsafe static byte CP25GroupGetSuppress(CP25Group* b)
	{
		return *(byte*)((nint)b + 24);
	}

	internal unsafe static void CP25GroupSetSuppress(CP25Group* b, byte suppress)
	{
		*(byte*)((nint)b + 24) = suppress;
	}

	internal unsafe static byte CP25GroupGetSignalFormat(CP25Group* b)
	{
		return *(byte*)((nint)b + 25);
	}

	internal unsafe static void CP25GroupSetSignalFormat(CP25Group* b, byte sf)
	{
		*(byte*)((nint)b + 25) = sf;
	}

	internal unsafe static byte CP25GroupGetTransmit(CP25Group* b)
	{
		return *(byte*)((nint)b + 26);
	}

	internal unsafe static void CP25GroupSetTransmit(CP25Group* b, byte tx)
	{
		*(byte*)((nint)b + 26) = tx;
	}

	internal unsafe static byte CP25GroupGetReceive(CP25Group* b)
	{
		return *(byte*)((nint)b + 27);
	}

	internal unsafe static void CP25GroupSetReceive(CP25Group* b, byte rx)
	{
		*(byte*)((nint)b + 27) = rx;
	}

	internal unsafe static byte CP25GroupGetCalls(CP25Group* b)
	{
		return *(byte*)((nint)b + 28);
	}

	internal unsafe static void CP25GroupSetCalls(CP25Group* b, byte calls)
	{
		*(byte*)((nint)b + 28) = calls;
	}

	internal unsafe static byte CP25GroupGetAlertTone(CP25Group* b)
	{
		return *(byte*)((nint)b + 29);
	}

	internal unsafe static void CP25GroupSetAlertTone(CP25Group* b, byte at)
	{
		*(byte*)((nint)b + 29) = at;
	}

	internal unsafe static byte CP25GroupGetScan(CP25Group* b)
	{
		return *(byte*)((nint)b + 30);
	}

	internal unsafe static void CP25GroupSetScan(CP25Group* b, byte scan)
	{
		*(byte*)((nint)b + 30) = scan;
	}

	internal unsafe static byte CP25GroupGetBacklight(CP25Group* b)
	{
		return *(byte*)((nint)b + 31);
	}

	internal unsafe static void CP25GroupSetBacklight(CP25Group* b, byte bl)
	{
		*(byte*)((nint)b + 31) = bl;
	}

	internal unsafe static byte CP25GroupGetScanGroupMember(CP25Group* b)
	{
		return *(byte*)((nint)b + 32);
	}

	internal unsafe static void CP25GroupSetScanGroupMember(CP25Group* b, byte scanMember)
	{
		*(byte*)((nint)b + 32) = scanMember;
	}

	internal unsafe static byte CP25GroupGetType(CP25Group* b)
	{
		return *(byte*)((nint)b + 33);
	}

	internal unsafe static void CP25GroupSetType(CP25Group* b, byte type)
	{
		*(byte*)((nint)b + 33) = type;
	}

	/// <summary>
	/// Talk group and subgroup are bytes at 40 and 41. Offsets 34 to 39 are not used by these
	/// accessors.
	/// </summary>
	internal unsafe static byte CP25GroupGetTalkGroup(CP25Group* b)
	{
		return *(byte*)((nint)b + 40);
	}

	internal unsafe static void CP25GroupSetTalkGroup(CP25Group* b, byte tg)
	{
		*(byte*)((nint)b + 40) = tg;
	}

	internal unsafe static byte CP25GroupGetSubgroup(CP25Group* b)
	{
		return *(byte*)((nint)b + 41);
	}

	internal unsafe static void CP25GroupSetSubgroup(CP25Group* b, byte subgrp)
	{
		*(byte*)((nint)b + 41) = subgrp;
	}

	/// <summary>
	/// The bytes at 52 to 55 are declared out of offset order. Group type is at 53, between
	/// bandwidth at 52 and the frequency index at 54.
	/// </summary>
	internal unsafe static byte CP25GroupGetGroupCallBandwidth(CP25Group* b)
	{
		return *(byte*)((nint)b + 52);
	}

	internal unsafe static void CP25GroupSetGroupCallBandwidth(CP25Group* b, byte val)
	{
		*(byte*)((nint)b + 52) = val;
	}

	internal unsafe static byte CP25GroupGetGroupConvFreqIndex(CP25Group* b)
	{
		return *(byte*)((nint)b + 54);
	}

	internal unsafe static void CP25GroupSetGroupConvFreqIndex(CP25Group* b, byte val)
	{
		*(byte*)((nint)b + 54) = val;
	}

	internal unsafe static byte CP25GroupGetGroupType(CP25Group* b)
	{
		return *(byte*)((nint)b + 53);
	}

	internal unsafe static void CP25GroupSetGroupType(CP25Group* b, byte val)
	{
		*(byte*)((nint)b + 53) = val;
	}

	internal unsafe static byte CP25GroupGetKeyGroup(CP25Group* b)
	{
		return *(byte*)((nint)b + 55);
	}

	internal unsafe static void CP25GroupSetKeyGroup(CP25Group* b, byte val)
	{
		*(byte*)((nint)b + 55) = val;
	}

	/// <summary>
	/// The option flag byte sits at 64, past the key-group byte at 55.
	/// </summary>
	internal unsafe static byte CP25GroupGetOptionFlag(CP25Group* b)
	{
		return *(byte*)((nint)b + 64);
	}

	internal unsafe static void CP25GroupSetOptionFlag(CP25Group* b, byte val)
	{
		*(byte*)((nint)b + 64) = val;
	}

	/// <summary>
	/// This byte at 40 is copied directly by CP25GroupSetAssign, while the neighbouring 4-byte
	/// slots go through CStringAssign.
	/// </summary>
	internal unsafe static byte CP25GroupSetGetConvEmergencyHomeSystem(CP25GroupSet* b)
	{
		return *(byte*)((nint)b + 40);
	}

	internal unsafe static void CP25GroupSetSetConvEmergencyHomeSystem(CP25GroupSet* b, byte convemerhomesys)
	{
		*(byte*)((nint)b + 40) = convemerhomesys;
	}

	/// <summary>
	/// The system id is the int at 60, which CP25GroupSetAssign copies directly between its string
	/// slots.
	/// </summary>
	internal unsafe static uint CP25GroupSetGetSystemId(CP25GroupSet* b)
	{
		return *(uint*)((nint)b + 60);
	}

	internal unsafe static void CP25GroupSetSetSystemId(CP25GroupSet* b, uint id)
	{
		*(int*)((nint)b + 60) = unchecked((int)id);
	}

	/// <summary>
	/// The group id ushort at 72 and the counter byte at 74 are the last fields CP25GroupSetAssign
	/// copies.
	/// </summary>
	internal unsafe static ushort CP25GroupSetGetGroupId(CP25GroupSet* b)
	{
		return *(ushort*)((nint)b + 72);
	}

	internal unsafe static void CP25GroupSetSetGroupId(CP25GroupSet* b, ushort GrpID)
	{
		*(ushort*)((nint)b + 72) = GrpID;
	}

	internal unsafe static byte CP25GroupSetGetGroupCounter(CP25GroupSet* b)
	{
		return *(byte*)((nint)b + 74);
	}

	internal unsafe static void CP25GroupSetSetGroupCounter(CP25GroupSet* b, byte GrpCntr)
	{
		*(byte*)((nint)b + 74) = GrpCntr;
	}

	/// <summary>
	/// The shared set part is copied through CSetAssign first. The remaining fields are then copied one by
	/// one. The 4-byte slots at 44 to 56 and 64 to 68 go through CStringAssign rather than a raw copy, while
	/// the byte at 40, the int at 60, the ushort at 72 and the byte at 74 are copied directly.
	/// </summary>
	internal unsafe static CP25GroupSet* CP25GroupSetAssign(CP25GroupSet* b, CP25GroupSet* source)
	{
		// The shared set part is copied before the P25-specific fields at 40 and above.
		CSetAssign((CSet*)b, (CSet*)source);
		*(byte*)((nint)b + 40) = *(byte*)((nint)source + 40);
		CStringAssign((ATL.be*)((nint)b + 44), (ATL.be*)((nint)source + 44));
		CStringAssign((ATL.be*)((nint)b + 48), (ATL.be*)((nint)source + 48));
		CStringAssign((ATL.be*)((nint)b + 52), (ATL.be*)((nint)source + 52));
		CStringAssign((ATL.be*)((nint)b + 56), (ATL.be*)((nint)source + 56));
		*(int*)((nint)b + 60) = *(int*)((nint)source + 60);
		CStringAssign((ATL.be*)((nint)b + 64), (ATL.be*)((nint)source + 64));
		CStringAssign((ATL.be*)((nint)b + 68), (ATL.be*)((nint)source + 68));
		*(ushort*)((nint)b + 72) = *(ushort*)((nint)source + 72);
		*(byte*)((nint)b + 74) = *(byte*)((nint)source + 74);
		return b;
	}

	/// <summary>
	/// Copies 11 bytes as an int, an int, a ushort and a byte at offsets 0, 4, 8 and 10, and
	/// returns b for chaining. Byte 11 is not copied.
	/// </summary>
	internal unsafe static VoteScanParams* VoteScanParamsAssign(VoteScanParams* b, VoteScanParams* @params)
	{
		*(int*)b = *(int*)@params;
		*(int*)((nint)b + 4) = *(int*)((nint)@params + 4);
		*(ushort*)((nint)b + 8) = *(ushort*)((nint)@params + 8);
		*(byte*)((nint)b + 10) = *(byte*)((nint)@params + 10);
		return b;
	}

	/// <summary>
	/// Conventional P25 channel fields: receive and transmit frequency doubles at 8 and 16, a
	/// source id at 32, and NAC ushorts at 40 and 42.
	/// </summary>
	internal unsafe static double CP25ConvChannelGetChannelFrequency(CP25ConvChannel* b)
	{
		return *(double*)((nint)b + 8);
	}

	internal unsafe static void CP25ConvChannelSetChannelFrequency(CP25ConvChannel* b, double freq)
	{
		*(double*)((nint)b + 8) = freq;
	}

	internal unsafe static double CP25ConvChannelGetTransmitFrequency(CP25ConvChannel* b)
	{
		return *(double*)((nint)b + 16);
	}

	internal unsafe static void CP25ConvChannelSetTransmitFrequency(CP25ConvChannel* b, double freq)
	{
		*(double*)((nint)b + 16) = freq;
	}

	/// <summary>
	/// Reads the slot as int and then casts it to uint, keeping the bits. A stored -1 returns
	/// 4294967295.
	/// </summary>
	internal unsafe static uint CP25ConvChannelGetSourceId(CP25ConvChannel* b)
	{
		return (uint)(*(int*)((nint)b + 32));
	}

	internal unsafe static void CP25ConvChannelSetSourceId(CP25ConvChannel* b, uint id)
	{
		*(int*)((nint)b + 32) = unchecked((int)id);
	}

	internal unsafe static ushort CP25ConvChannelGetNac(CP25ConvChannel* b)
	{
		return *(ushort*)((nint)b + 40);
	}

	internal unsafe static void CP25ConvChannelSetNac(CP25ConvChannel* b, ushort nac)
	{
		*(ushort*)((nint)b + 40) = nac;
	}

	internal unsafe static ushort CP25ConvChannelGetTransmitNac(CP25ConvChannel* b)
	{
		return *(ushort*)((nint)b + 42);
	}

	internal unsafe static void CP25ConvChannelSetTransmitNac(CP25ConvChannel* b, ushort nac)
	{
		*(ushort*)((nint)b + 42) = nac;
	}

	internal unsafe static byte CP25ConvChannelGetSte(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 45);
	}

	internal unsafe static void CP25ConvChannelSetSte(CP25ConvChannel* b, byte ste)
	{
		*(byte*)((nint)b + 45) = ste;
	}

	internal unsafe static byte CP25ConvChannelGetIdleGroupCallMessageLight(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 46);
	}

	internal unsafe static void CP25ConvChannelSetIdleGroupCallMessageLight(CP25ConvChannel* b, byte light)
	{
		*(byte*)((nint)b + 46) = light;
	}

	internal unsafe static byte CP25ConvChannelGetScanThroughRepeaterLight(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 47);
	}

	internal unsafe static void CP25ConvChannelSetScanThroughRepeaterLight(CP25ConvChannel* b, byte scan)
	{
		*(byte*)((nint)b + 47) = scan;
	}

	internal unsafe static byte CP25ConvChannelGetCctAvailableLight(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 48);
	}

	internal unsafe static void CP25ConvChannelSetCctAvailableLight(CP25ConvChannel* b, byte cct)
	{
		*(byte*)((nint)b + 48) = cct;
	}

	internal unsafe static byte CP25ConvChannelGetTxBusy(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 49);
	}

	internal unsafe static void CP25ConvChannelSetTxBusy(CP25ConvChannel* b, byte txBusy)
	{
		*(byte*)((nint)b + 49) = txBusy;
	}

	internal unsafe static byte CP25ConvChannelGetEmergencyAlarmLight(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 50);
	}

	internal unsafe static void CP25ConvChannelSetEmergencyAlarmLight(CP25ConvChannel* b, byte emer)
	{
		*(byte*)((nint)b + 50) = emer;
	}

	internal unsafe static byte CP25ConvChannelGetAlertTone(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 51);
	}

	internal unsafe static void CP25ConvChannelSetAlertTone(CP25ConvChannel* b, byte alert)
	{
		*(byte*)((nint)b + 51) = alert;
	}

	internal unsafe static byte CP25ConvChannelGetPowerLevel(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 52);
	}

	internal unsafe static void CP25ConvChannelSetPowerLevel(CP25ConvChannel* b, byte power)
	{
		*(byte*)((nint)b + 52) = power;
	}

	internal unsafe static byte CP25ConvChannelGetPreamp(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 53);
	}

	internal unsafe static void CP25ConvChannelSetPreamp(CP25ConvChannel* b, byte preamp)
	{
		*(byte*)((nint)b + 53) = preamp;
	}

	/// <summary>
	/// Transmit power is the byte at 57, after access mode at 56. Bandwidth at 54 and mode at 55
	/// are declared below it even though they sit earlier in memory.
	/// </summary>
	internal unsafe static byte CP25ConvChannelGetTransmitPower(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 57);
	}

	internal unsafe static void CP25ConvChannelSetTransmitPower(CP25ConvChannel* b, byte power)
	{
		*(byte*)((nint)b + 57) = power;
	}

	internal unsafe static byte CP25ConvChannelGetBandwidth(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 54);
	}

	internal unsafe static void CP25ConvChannelSetBandwidth(CP25ConvChannel* b, byte bw)
	{
		*(byte*)((nint)b + 54) = bw;
	}

	internal unsafe static byte CP25ConvChannelGetMode(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 55);
	}

	internal unsafe static void CP25ConvChannelSetMode(CP25ConvChannel* b, byte mode)
	{
		*(byte*)((nint)b + 55) = mode;
	}

	internal unsafe static byte CP25ConvChannelGetAccessMode(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 56);
	}

	internal unsafe static void CP25ConvChannelSetAccessMode(CP25ConvChannel* b, byte mode)
	{
		*(byte*)((nint)b + 56) = mode;
	}

	internal unsafe static ushort CP25ConvChannelGetEncryptionKey(CP25ConvChannel* b)
	{
		return *(ushort*)((nint)b + 64);
	}

	internal unsafe static void CP25ConvChannelSetEncryptionKey(CP25ConvChannel* b, ushort key)
	{
		*(ushort*)((nint)b + 64) = key;
	}

	internal unsafe static byte CP25ConvChannelGetKeySelect(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 66);
	}

	internal unsafe static void CP25ConvChannelSetKeySelect(CP25ConvChannel* b, byte sel)
	{
		*(byte*)((nint)b + 66) = sel;
	}

	internal unsafe static byte CP25ConvChannelGetAudioTailingSuppress(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 72);
	}

	internal unsafe static void CP25ConvChannelSetAudioTailingSuppress(CP25ConvChannel* b, byte val)
	{
		*(byte*)((nint)b + 72) = val;
	}

	internal unsafe static byte CP25ConvChannelGetSquelchBurstDataAdjust(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 73);
	}

	internal unsafe static void CP25ConvChannelSetSquelchBurstDataAdjust(CP25ConvChannel* b, byte val)
	{
		*(byte*)((nint)b + 73) = val;
	}

	internal unsafe static byte CP25ConvChannelGetRejectConventionalGroups(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 74);
	}

	internal unsafe static void CP25ConvChannelSetRejectConventionalGroups(CP25ConvChannel* b, byte val)
	{
		*(byte*)((nint)b + 74) = val;
	}

	internal unsafe static byte CP25ConvChannelGetSupervisorOverrideEnablers(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 75);
	}

	internal unsafe static void CP25ConvChannelSetSupervisorOverrideEnablers(CP25ConvChannel* b, byte val)
	{
		*(byte*)((nint)b + 75) = val;
	}

	internal unsafe static byte CP25ConvChannelGetChannelToChannelStepType(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 76);
	}

	internal unsafe static void CP25ConvChannelSetChannelToChannelStepType(CP25ConvChannel* b, byte val)
	{
		*(byte*)((nint)b + 76) = val;
	}

	internal unsafe static byte CP25ConvChannelGetChannelAlterationSensitivity(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 77);
	}

	internal unsafe static void CP25ConvChannelSetChannelAlterationSensitivity(CP25ConvChannel* b, byte val)
	{
		*(byte*)((nint)b + 77) = val;
	}

	internal unsafe static byte CP25ConvChannelGetChannelScrambling(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 78);
	}

	internal unsafe static void CP25ConvChannelSetChannelScrambling(CP25ConvChannel* b, byte val)
	{
		*(byte*)((nint)b + 78) = val;
	}

	/// <summary>
	/// Two full ints at 80 and 84 hold the unit-id mapping and the simulcast options. Byte settings
	/// resume at 88.
	/// </summary>
	internal unsafe static int CP25ConvChannelGetUnitIdToRadioRegMapping(CP25ConvChannel* b)
	{
		return *(int*)((nint)b + 80);
	}

	internal unsafe static void CP25ConvChannelSetUnitIdToRadioRegMapping(CP25ConvChannel* b, int unitReg)
	{
		*(int*)((nint)b + 80) = unitReg;
	}

	internal unsafe static int CP25ConvChannelGetLinearSimulcastOptions(CP25ConvChannel* b)
	{
		return *(int*)((nint)b + 84);
	}

	internal unsafe static void CP25ConvChannelSetLinearSimulcastOptions(CP25ConvChannel* b, int linearSimulcast)
	{
		*(int*)((nint)b + 84) = linearSimulcast;
	}

	internal unsafe static byte CP25ConvChannelGetDataRegistration(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 88);
	}

	internal unsafe static void CP25ConvChannelSetDataRegistration(CP25ConvChannel* b, byte datareg)
	{
		*(byte*)((nint)b + 88) = datareg;
	}

	/// <summary>
	/// Reads byte 89 as unsigned. Values from 0 to 255 come back non-negative, so a stored -1 is
	/// returned as 255.
	/// </summary>
	internal unsafe static int CP25ConvChannelGetChannelSteering(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 89);
	}

	/// <summary>
	/// Keeps only the low 8 bits. For example, 300 is stored as 44, and -1 is stored as 0xFF.
	/// </summary>
	internal unsafe static void CP25ConvChannelSetChannelSteering(CP25ConvChannel* b, int channelSteering)
	{
		*(sbyte*)((nint)b + 89) = (sbyte)channelSteering;
	}

	internal unsafe static byte CP25ConvChannelGetNpspac(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 100);
	}

	internal unsafe static void CP25ConvChannelSetNpspac(CP25ConvChannel* b, byte bNpspac)
	{
		*(byte*)((nint)b + 100) = bNpspac;
	}

	internal unsafe static byte CP25ConvChannelGetSteeringMode(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 101);
	}

	internal unsafe static void CP25ConvChannelSetSteeringMode(CP25ConvChannel* b, byte val)
	{
		*(byte*)((nint)b + 101) = val;
	}

	/// <summary>
	/// Normal preset mode is the byte at 44, between the transmit NAC at 42 and the byte at 45.
	/// </summary>
	internal unsafe static byte CP25ConvChannelGetNormalPresetMode(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 44);
	}

	internal unsafe static void CP25ConvChannelSetNormalPresetMode(CP25ConvChannel* b, byte val)
	{
		*(byte*)((nint)b + 44) = val;
	}

	internal unsafe static byte CP25ConvChannelGetTransmitRangeMode(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 102);
	}

	internal unsafe static void CP25ConvChannelSetTransmitRangeMode(CP25ConvChannel* b, byte val)
	{
		*(byte*)((nint)b + 102) = val;
	}

	internal unsafe static byte CP25ConvChannelGetReceiverSquelchMode(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 103);
	}

	internal unsafe static void CP25ConvChannelSetReceiverSquelchMode(CP25ConvChannel* b, byte val)
	{
		*(byte*)((nint)b + 103) = val;
	}

	internal unsafe static byte CP25ConvChannelGetEmergAlarmDataAdjAllowed(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 104);
	}

	internal unsafe static void CP25ConvChannelSetEmergAlarmDataAdjAllowed(CP25ConvChannel* b, byte val)
	{
		*(byte*)((nint)b + 104) = val;
	}

	internal unsafe static byte CP25ConvChannelGetEmergCallDataAdjAllowed(CP25ConvChannel* b)
	{
		return *(byte*)((nint)b + 105);
	}

	internal unsafe static void CP25ConvChannelSetEmergCallDataAdjAllowed(CP25ConvChannel* b, byte val)
	{
		*(byte*)((nint)b + 105) = val;
	}

	/// <summary>
	/// The conventional P25 set uses the same four frequency offsets, 40 to 64, as the trunk set.
	/// </summary>
	internal unsafe static double CP25ConvSetGetFirstChannel(CP25ConvSet* b)
	{
		return *(double*)((nint)b + 40);
	}

	internal unsafe static void CP25ConvSetSetFirstChannel(CP25ConvSet* b, double freq)
	{
		*(double*)((nint)b + 40) = freq;
	}

	internal unsafe static double CP25ConvSetGetFirstTxChannel(CP25ConvSet* b)
	{
		return *(double*)((nint)b + 48);
	}

	internal unsafe static void CP25ConvSetSetFirstTxChannel(CP25ConvSet* b, double freq)
	{
		*(double*)((nint)b + 48) = freq;
	}

	internal unsafe static double CP25ConvSetGetLastChannel(CP25ConvSet* b)
	{
		return *(double*)((nint)b + 56);
	}

	internal unsafe static void CP25ConvSetSetLastChannel(CP25ConvSet* b, double freq)
	{
		*(double*)((nint)b + 56) = freq;
	}

	internal unsafe static double CP25ConvSetGetLastTxChannel(CP25ConvSet* b)
	{
		return *(double*)((nint)b + 64);
	}

	internal unsafe static void CP25ConvSetSetLastTxChannel(CP25ConvSet* b, double freq)
	{
		*(double*)((nint)b + 64) = freq;
	}

	/// <summary>
	/// The shared set part is copied first, then the four frequency doubles. The three slots at 72
	/// to 80 go through CStringAssign. The 11 bytes at 84 are then copied as int, int, ushort and byte, which
	/// is the same field pattern as VoteScanParamsAssign.
	/// </summary>
	internal unsafe static CP25ConvSet* CP25ConvSetAssign(CP25ConvSet* b, CP25ConvSet* source)
	{
		// The set part is copied first. Then come the four doubles, the three slots that go
		// through CStringAssign, and the 11-byte tail at 84 to 94.
		CSetAssign((CSet*)b, (CSet*)source);
		*(double*)((nint)b + 40) = *(double*)((nint)source + 40);
		*(double*)((nint)b + 48) = *(double*)((nint)source + 48);
		*(double*)((nint)b + 56) = *(double*)((nint)source + 56);
		*(double*)((nint)b + 64) = *(double*)((nint)source + 64);
		CStringAssign((ATL.be*)((nint)b + 72), (ATL.be*)((nint)source + 72));
		CStringAssign((ATL.be*)((nint)b + 76), (ATL.be*)((nint)source + 76));
		CStringAssign((ATL.be*)((nint)b + 80), (ATL.be*)((nint)source + 80));
		*(int*)((nint)b + 84) = *(int*)((nint)source + 84);
		*(int*)((nint)b + 84 + 4) = *(int*)((nint)source + 84 + 4);
		*(ushort*)((nint)b + 84 + 8) = *(ushort*)((nint)source + 84 + 8);
		*(byte*)((nint)b + 84 + 10) = *(byte*)((nint)source + 84 + 10);
		return b;
	}

	/// <summary>
	/// The plain conventional channel uses the same frequency offsets, 8 and 16, as the P25
	/// conventional channel.
	/// </summary>
	internal unsafe static double CConvChannelGetChannelFrequency(CConvChannel* b)
	{
		return *(double*)((nint)b + 8);
	}

	internal unsafe static void CConvChannelSetChannelFrequency(CConvChannel* b, double freq)
	{
		*(double*)((nint)b + 8) = freq;
	}

	internal unsafe static double CConvChannelGetTransmitFrequency(CConvChannel* b)
	{
		return *(double*)((nint)b + 16);
	}

	internal unsafe static void CConvChannelSetTransmitFrequency(CConvChannel* b, double freq)
	{
		*(double*)((nint)b + 16) = freq;
	}

	/// <summary>
	/// Address and sub-address are adjacent ushorts at 32 and 34.
	/// </summary>
	internal unsafe static ushort CConvChannelGetAddress(CConvChannel* b)
	{
		return *(ushort*)((nint)b + 32);
	}

	internal unsafe static void CConvChannelSetAddress(CConvChannel* b, ushort addr)
	{
		*(ushort*)((nint)b + 32) = addr;
	}

	/// <summary>
	/// Reads the ushort at 34, immediately after the address at 32.
	/// </summary>
	internal unsafe static ushort CConvChannelGetSubAddress(CConvChannel* b)
	{
		return *(ushort*)((nint)b + 34);
	}
}
