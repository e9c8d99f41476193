internal partial class Module1
{
    /// <summary>
    /// Copies the nine single bytes at offsets 4 through 12 from source into b, one byte at a time,
    /// and returns b so calls can be chained. Bytes 0 to 3 of b are never touched, so whatever the
    /// target holds there stays with the target. Passing the same address for both arguments reads
    /// and rewrites each byte in place and changes nothing.
    /// </summary>
    internal static unsafe CEventLoggingOpts* EventLoggingOptsAssign(CEventLoggingOpts* b, CEventLoggingOpts* source)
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
        return b;
    }

    /// <summary>
    /// Any nonzero byte at offset 4 reads as true, so a stored 2 or 255 also gives true. The U1
    /// attribute marshals the result as a single byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VideoSettingGetOption1(CVideoSettingOpts* b)
    {
        return *(byte*)((nint)b + 4) != 0;
    }

    /// <summary>
    /// Writes a one-byte bool at offset 4, the same byte VideoSettingGetOption1 reads. The
    /// neighbouring int at offset 8 is not touched.
    /// </summary>
    internal static unsafe void VideoSettingSetOption1(CVideoSettingOpts* b,
                                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool value)
    {
        *(bool*)((nint)b + 4) = value;
    }

    /// <summary>
    /// The four 32-bit values at offsets 8, 12, 16 and 20 are stored as int and returned as uint.
    /// The casts reinterpret the same 32 bits, so an int of -1 reads back as 4294967295.
    /// </summary>
    internal static unsafe uint VideoSettingGetValue1(CVideoSettingOpts* b)
    {
        return (uint)(*(int*)((nint)b + 8));
    }

    /// <summary>
    /// Writes the same four bytes VideoSettingGetValue1 reads. A uint above 2147483647 is stored as
    /// a negative int and comes back unchanged through the getter.
    /// </summary>
    internal static unsafe void VideoSettingSetValue1(CVideoSettingOpts* b, uint value)
    {
        *(int*)((nint)b + 8) = (int)value;
    }

    internal static unsafe uint VideoSettingGetValue2(CVideoSettingOpts* b)
    {
        return (uint)(*(int*)((nint)b + 12));
    }

    internal static unsafe void VideoSettingSetValue2(CVideoSettingOpts* b, uint value)
    {
        *(int*)((nint)b + 12) = (int)value;
    }

    internal static unsafe uint VideoSettingGetValue3(CVideoSettingOpts* b)
    {
        return (uint)(*(int*)((nint)b + 16));
    }

    internal static unsafe void VideoSettingSetValue3(CVideoSettingOpts* b, uint value)
    {
        *(int*)((nint)b + 16) = (int)value;
    }

    /// <summary>
    /// Offset 20 is the last of the four consecutive ints and ends just before the two option bytes
    /// at 24 and 25.
    /// </summary>
    internal static unsafe uint VideoSettingGetValue4(CVideoSettingOpts* b)
    {
        return (uint)(*(int*)((nint)b + 20));
    }

    internal static unsafe void VideoSettingSetValue4(CVideoSettingOpts* b, uint value)
    {
        *(int*)((nint)b + 20) = (int)value;
    }

    /// <summary>
    /// Option2 and Option3 sit in adjacent single bytes at 24 and 25, so setting one never alters
    /// the other.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VideoSettingGetOption2(CVideoSettingOpts* b)
    {
        return *(byte*)((nint)b + 24) != 0;
    }

    internal static unsafe void VideoSettingSetOption2(CVideoSettingOpts* b,
                                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool value)
    {
        *(bool*)((nint)b + 24) = value;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool VideoSettingGetOption3(CVideoSettingOpts* b)
    {
        return *(byte*)((nint)b + 25) != 0;
    }

    internal static unsafe void VideoSettingSetOption3(CVideoSettingOpts* b,
                                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool value)
    {
        *(bool*)((nint)b + 25) = value;
    }

    /// <summary>
    /// Copies each field the video-setting accessors use, at matching widths: the byte at 4, the
    /// four ints from 8 to 20, and the bytes at 24 and 25. Bytes 0 to 3 and the padding at 5 to 7
    /// are left as they are in b. Returns b.
    /// </summary>
    internal static unsafe CVideoSettingOpts* VideoSettingAssign(CVideoSettingOpts* b, CVideoSettingOpts* source)
    {
        *(byte*)((nint)b + 4) = *(byte*)((nint)source + 4);
        *(int*)((nint)b + 8) = *(int*)((nint)source + 8);
        *(int*)((nint)b + 12) = *(int*)((nint)source + 12);
        *(int*)((nint)b + 16) = *(int*)((nint)source + 16);
        *(int*)((nint)b + 20) = *(int*)((nint)source + 20);
        *(byte*)((nint)b + 24) = *(byte*)((nint)source + 24);
        *(byte*)((nint)b + 25) = *(byte*)((nint)source + 25);
        return b;
    }

    /// <summary>
    /// The zone index and the zone-group index are two 32-bit slots at offsets 4 and 8. Each is
    /// written as int and read back as uint with the same bits.
    /// </summary>
    internal static unsafe void ZoneGroupIndexSetIndexOfZone(CZoneGroupIndexData* b, uint indexOfZone)
    {
        *(int*)((nint)b + 4) = (int)indexOfZone;
    }

    internal static unsafe uint ZoneGroupIndexGetIndexOfZone(CZoneGroupIndexData* b)
    {
        return (uint)(*(int*)((nint)b + 4));
    }

    internal static unsafe void ZoneGroupIndexSetIndexOfZoneGroup(CZoneGroupIndexData* b, uint indexOfZoneGroup)
    {
        *(int*)((nint)b + 8) = (int)indexOfZoneGroup;
    }

    internal static unsafe uint ZoneGroupIndexGetIndexOfZoneGroup(CZoneGroupIndexData* b)
    {
        return (uint)(*(int*)((nint)b + 8));
    }

    /// <summary>
    /// Reads a full 32-bit int at offset 12 and keeps only its low 16 bits. For example, a stored
    /// 0x00012345 returns 0x2345.
    /// </summary>
    internal static unsafe ushort ZoneGroupKeyGetValue(CZoneGroupKeyOpts* b)
    {
        return (ushort)(*(int*)((nint)b + 12));
    }

    /// <summary>
    /// Bit 1 of the archive mode at offset 24 is tested; when it is clear, both strings are written
    /// in field order, when set both are read through ReadString in the same order.
    /// </summary>
    internal static unsafe void MixedSystemGroupIndexSerialize(CMixedSystemZone.SystemGroupIndexData* b, CArchive* ar)
    {
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            // WriteString returns the archive it was given. The inner call writes the string at
            // offset 4, and its result becomes the archive of the outer call, which writes the
            // string at offset 8. This nesting fixes the write order.
            Module1.WriteString(WriteString(ar, (ATL.be*)((nint)b + 4)), (ATL.be*)((nint)b + 8));
        }
        else
        {
            // The read path nests its calls the same way, offset 4 first and then offset 8. If
            // this order differed from the write path, the two strings would come back swapped.
            Module1.ReadString(ReadString(ar, (ATL.be*)((nint)b + 4)), (ATL.be*)((nint)b + 8));
        }
    }

    /// <summary>
    /// The two strings are copied through CStringAssign and the group vector through its own assignment, so
    /// the target keeps separate copies rather than sharing storage with the source.
    /// </summary>
    internal static unsafe CMixedSystemZone* MixedSystemZoneAssign(CMixedSystemZone* b, CMixedSystemZone* source)
    {
        Module1.CStringAssign((ATL.be*)((nint)b + 4), (ATL.be*)((nint)source + 4));
        Module1.CStringAssign((ATL.be*)((nint)b + 8), (ATL.be*)((nint)source + 8));
        // MixedSystemGroupVectorAssign returns at once when both addresses are equal. Assigning an
        // object to itself therefore leaves its group data as it is, while the two string copies
        // above still run.
        Module1.MixedSystemGroupVectorAssign((std.ft*)((nint)b + 12), (std.ft*)((nint)source + 12));
        return b;
    }

    /// <summary>
    /// Copies only the two string fields at offsets 4 and 8 through CStringAssign. These are the
    /// same two fields the serialize methods write and read. Returns b.
    /// </summary>
    internal static unsafe CSystemGroupIndexData* SystemGroupIndexAssign(CSystemGroupIndexData* b,
                                                      CSystemGroupIndexData* source)
    {
        Module1.CStringAssign((ATL.be*)((nint)b + 4), (ATL.be*)((nint)source + 4));
        Module1.CStringAssign((ATL.be*)((nint)b + 8), (ATL.be*)((nint)source + 8));
        return b;
    }

    /// <summary>
    /// The zone-index accessors share one layout: a byte at 20, bool flags at 21 and 22, 16-bit
    /// values at 24 and 26, and a 32-bit value at 36 read by ZoneIndexGetData. This getter returns
    /// the raw byte with no range check.
    /// </summary>
    internal static unsafe byte ZoneIndexGetBeonProfIndex(CZoneIndexData* b)
    {
        return *(byte*)((nint)b + 20);
    }

    internal static unsafe void ZoneIndexSetBeonProfIndex(CZoneIndexData* b, byte beonProfIndex)
    {
        *(byte*)((nint)b + 20) = beonProfIndex;
    }

    /// <summary>
    /// Any nonzero byte at offset 21 counts as true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ZoneIndexGetFlag(CZoneIndexData* b)
    {
        return *(byte*)((nint)b + 21) != 0;
    }

    internal static unsafe void ZoneIndexSetFlag(CZoneIndexData* b,
                                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool value)
    {
        *(bool*)((nint)b + 21) = value;
    }

    /// <summary>
    /// Reads an unsigned 16-bit value at offset 24. The two bytes at 23 are skipped, so the ushort
    /// starts on an even offset.
    /// </summary>
    internal static unsafe ushort ZoneIndexGetEmerSysIndex(CZoneIndexData* b)
    {
        return *(ushort*)((nint)b + 24);
    }

    internal static unsafe void ZoneIndexSetEmerSysIndex(CZoneIndexData* b, ushort emerSysIndex)
    {
        *(ushort*)((nint)b + 24) = emerSysIndex;
    }

    /// <summary>
    /// Offset 26 directly follows the 16-bit value at 24. The two setters write disjoint bytes and
    /// can be called in any order.
    /// </summary>
    internal static unsafe ushort ZoneIndexGetEmerChanIndex(CZoneIndexData* b)
    {
        return *(ushort*)((nint)b + 26);
    }

    internal static unsafe void ZoneIndexSetEmerChanIndex(CZoneIndexData* b, ushort emerChanIndex)
    {
        *(ushort*)((nint)b + 26) = emerChanIndex;
    }

    /// <summary>
    /// The TrkSys flag is a single byte at offset 22, between the flag at 21 and the ushort at 24.
    /// Any nonzero value reads as true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ZoneIndexGetTrkSys(CZoneIndexData* b)
    {
        return *(byte*)((nint)b + 22) != 0;
    }

    internal static unsafe void ZoneIndexSetTrkSys(CZoneIndexData* b,
                                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool trkSys)
    {
        *(bool*)((nint)b + 22) = trkSys;
    }

    /// <summary>
    /// Returns the 32-bit value at offset 36 as a signed int, with no conversion.
    /// </summary>
    internal static unsafe int ZoneIndexGetData(CZoneIndexData* b)
    {
        return *(int*)((nint)b + 36);
    }

    /// <summary>
    /// Reads a signed 32-bit int at offset 12 of the object and returns it unchanged.
    /// </summary>
    internal static unsafe int MultipleMixedSystemZoneGetValue(CMultipleMixedSystemZone* b)
    {
        return *(int*)((nint)b + 12);
    }

    /// <summary>
    /// Uses the same scheme as MixedSystemGroupIndexSerialize. When the low bit of the int at
    /// offset 24 of ar is 0, the strings at offsets 4 and 8 are written. When it is 1, they are
    /// read in the same order. The nested calls rely on WriteString returning the archive it
    /// received.
    /// </summary>
    internal static unsafe void CustomSystemGroupIndexSerialize(CCustomScanList.CustomIndexData.SystemGroupIndexData* b,
                                    CArchive* ar)
    {
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            Module1.WriteString(WriteString(ar, (ATL.be*)((nint)b + 4)), (ATL.be*)((nint)b + 8));
        }
        else
        {
            Module1.ReadString(ReadString(ar, (ATL.be*)((nint)b + 4)), (ATL.be*)((nint)b + 8));
        }
    }

    /// <summary>
    /// Copies the block starting at offset 4 through CustomIndexVectorAssign. That block holds
    /// three pointer slots at 4, 8 and 12. Then the three single bytes at 16, 17 and 18 are copied,
    /// and finally the string at 20 goes through CStringAssign.
    /// </summary>
    internal static unsafe CCustomScanList* CustomScanListAssign(CCustomScanList* b, CCustomScanList* source)
    {
        Module1.CustomIndexVectorAssign((std.fp*)((nint)b + 4), (std.fp*)((nint)source + 4));
        *(byte*)((nint)b + 16) = *(byte*)((nint)source + 16);
        *(byte*)((nint)b + 17) = *(byte*)((nint)source + 17);
        *(byte*)((nint)b + 18) = *(byte*)((nint)source + 18);
        Module1.CStringAssign((ATL.be*)((nint)b + 20), (ATL.be*)((nint)source + 20));
        return b;
    }

    /// <summary>
    /// Copies the two string fields at offsets 4 and 8 through CStringAssign and returns b for
    /// chaining. This mirrors SystemGroupIndexAssign for the custom scan list type.
    /// </summary>
    internal static unsafe CCustomScanList.CustomIndexData.SystemGroupIndexData* CustomSystemGroupIndexAssign(CCustomScanList.CustomIndexData.SystemGroupIndexData* b,
                                                                                     CCustomScanList.CustomIndexData.SystemGroupIndexData* source)
    {
        Module1.CStringAssign((ATL.be*)((nint)b + 4), (ATL.be*)((nint)source + 4));
        Module1.CStringAssign((ATL.be*)((nint)b + 8), (ATL.be*)((nint)source + 8));
        return b;
    }

    /// <summary>
    /// The default-iden accessors use this layout: an unsigned 16-bit value at 4, a signed 16-bit
    /// value at 6, an unsigned 16-bit value at 8, a 32-bit value at 12, a float at 16, a byte at 20
    /// and an unsigned 16-bit value at 22.
    /// </summary>
    internal static unsafe ushort DefaultIdenGetBandwidth(CDefaultIdenElem* b)
    {
        return *(ushort*)((nint)b + 4);
    }

    internal static unsafe void DefaultIdenSetBandwidth(CDefaultIdenElem* b, ushort bw)
    {
        *(ushort*)((nint)b + 4) = bw;
    }

    /// <summary>
    /// The offset at 6 is signed, ranging from -32768 to 32767, unlike the unsigned 16-bit
    /// neighbours at 4 and 8.
    /// </summary>
    internal static unsafe short DefaultIdenGetOffset(CDefaultIdenElem* b)
    {
        return *(short*)((nint)b + 6);
    }

    internal static unsafe void DefaultIdenSetOffset(CDefaultIdenElem* b, short off)
    {
        *(short*)((nint)b + 6) = off;
    }

    internal static unsafe ushort DefaultIdenGetSpacing(CDefaultIdenElem* b)
    {
        return *(ushort*)((nint)b + 8);
    }

    internal static unsafe void DefaultIdenSetSpacing(CDefaultIdenElem* b, ushort spc)
    {
        *(ushort*)((nint)b + 8) = spc;
    }

    /// <summary>
    /// Stored as int and returned as uint with the same bits, so values above 2147483647 round-trip
    /// through the setter and getter unchanged.
    /// </summary>
    internal static unsafe uint DefaultIdenGetFrequency(CDefaultIdenElem* b)
    {
        return (uint)(*(int*)((nint)b + 12));
    }

    internal static unsafe void DefaultIdenSetFrequency(CDefaultIdenElem* b, uint freq)
    {
        *(int*)((nint)b + 12) = (int)freq;
    }

    /// <summary>
    /// The type is one raw byte at offset 20, placed after the float at 16 and before the 16-bit
    /// value at 22.
    /// </summary>
    internal static unsafe byte DefaultIdenGetType(CDefaultIdenElem* b)
    {
        return *(byte*)((nint)b + 20);
    }

    internal static unsafe void DefaultIdenSetType(CDefaultIdenElem* b, byte type)
    {
        *(byte*)((nint)b + 20) = type;
    }

    /// <summary>
    /// The float at offset 16 is a separate field from the short at offset 6. Setting one never
    /// changes the other.
    /// </summary>
    internal static unsafe float DefaultIdenGetFloatOffset(CDefaultIdenElem* b)
    {
        return *(float*)((nint)b + 16);
    }

    internal static unsafe void DefaultIdenSetFloatOffset(CDefaultIdenElem* b, float off)
    {
        *(float*)((nint)b + 16) = off;
    }

    internal static unsafe ushort DefaultIdenGetOrder(CDefaultIdenElem* b)
    {
        return *(ushort*)((nint)b + 22);
    }

    internal static unsafe void DefaultIdenSetOrder(CDefaultIdenElem* b, ushort order)
    {
        *(ushort*)((nint)b + 22) = order;
    }

    /// <summary>
    /// Has an empty body. Every field the default-iden accessors touch is a plain number, so
    /// calling this releases nothing.
    /// </summary>
    internal static unsafe void DefaultIdenDestroy(CDefaultIdenElem* b)
    {
    }

    /// <summary>
    /// Writes a one-byte bool at offset 40. IdenDataSetGetFlag treats any nonzero byte there as
    /// true.
    /// </summary>
    internal static unsafe void IdenDataSetSetFlag(CIdenDataSet* b, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool flag)
    {
        *(bool*)((nint)b + 40) = flag;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IdenDataSetGetFlag(CIdenDataSet* b)
    {
        return *(byte*)((nint)b + 40) != 0;
    }

    internal static unsafe void IdenDataSetClear(CIdenDataSet* b)
    {
        // All the work is done by qrg, called with b and false.
        Module1.qrg(b, false);
    }

    /// <summary>
    /// When b and _Right are the same address, nothing is copied and b is returned. Otherwise, the
    /// pointers stored at offsets 0 and 4 of _Right are passed to kmi as a range, together with b
    /// and a tag value.
    /// </summary>
    internal static unsafe std.fp* CustomIndexVectorAssign(std.fp* b, std.fp* _Right)
    {
        if ((nint)b != (nint)_Right)
        {
            std.forward_iterator_tag _Iter_cat;
            // Pointers are read as 32-bit ints here and in every vector and buffer method below,
            // so all these offsets assume 4-byte pointers.
            Module1.kmi(b, (CCustomScanList.CustomIndexData*)*(int*)_Right, (CCustomScanList.CustomIndexData*)*(int*)((nint)_Right + 4), _Iter_cat);
        }

        return b;
    }

    /// <summary>
    /// Elements are 12 bytes, so the size is the byte distance from first to last divided by 12; a
    /// position at or past the size goes to ThrowOutOfRange instead of returning a pointer.
    /// </summary>
    internal static unsafe CCustomScanList.CustomIndexData.SystemGroupIndexData* CustomSystemGroupVectorAt(std.fq* b, uint _Pos)
    {
        int _Myfirst = *(int*)b;
        if ((uint)((*(int*)((nint)b + 4) - _Myfirst) / 12) <= _Pos)
        {
            Module1.ThrowOutOfRange();
        }

        // For example, with first at 1000 and last at 1036 the size is 3. A _Pos of 2 returns
        // address 1024, and a _Pos of 3 goes to ThrowOutOfRange.
        return (CCustomScanList.CustomIndexData.SystemGroupIndexData*)((int)(_Pos * 12U) + _Myfirst);
    }

    /// <summary>
    /// Returns the byte distance from the pointer at 0 to the pointer at 4, divided by 12. Equal
    /// pointers give 0.
    /// </summary>
    internal static unsafe uint CustomSystemGroupVectorSize(std.fq* b)
    {
        return (uint)((*(int*)((nint)b + 4) - *(int*)b) / 12);
    }

    /// <summary>
    /// Stores the address of _This in the first four bytes of b and returns b. Nothing else is
    /// initialized.
    /// </summary>
    internal static unsafe std.ag.__l2.dj* CustomSystemGroupVectorGuardInit(std.ag.__l2.dj* b, std.fq* _This)
    {
        *(int*)b = (int)_This;
        return b;
    }

    /// <summary>
    /// This has the same self-address check as CustomIndexVectorAssign. When the addresses differ,
    /// the pointers at offsets 0 and 4 of _Right go to kml as the range to copy into b.
    /// </summary>
    internal static unsafe std.ft* MixedSystemGroupVectorAssign(std.ft* b, std.ft* _Right)
    {
        if ((nint)b != (nint)_Right)
        {
            std.forward_iterator_tag _Iter_cat;
            Module1.kml(b, (CMixedSystemZone.SystemGroupIndexData*)*(int*)_Right, (CMixedSystemZone.SystemGroupIndexData*)*(int*)((nint)_Right + 4), _Iter_cat);
        }

        return b;
    }

    /// <summary>
    /// These destroy methods have empty bodies. Calling them frees nothing and leaves the memory at
    /// b as it was.
    /// </summary>
    internal static unsafe void WideStringDestroy1(std.hh* b)
    {
    }

    internal static unsafe void NarrowStringDestroy1(std.hi* b)
    {
    }

    internal static unsafe void WideStringDestroy2(std.hl* b)
    {
    }

    internal static unsafe void NarrowStringDestroy2(std.hm* b)
    {
    }

    internal static unsafe void WideStringValDestroy(std.hp* b)
    {
    }

    internal static unsafe void NarrowStringValDestroy(std.hq* b)
    {
    }

    /// <summary>
    /// These return the addresses of pointer slots, not the pointers stored in them: offset 0 for
    /// first, 4 for last and 8 for end. Callers can read or write the slot through the result.
    /// </summary>
    internal static unsafe CCustomScanList.CustomIndexData** CustomIndexVectorLast(std.hs* b)
    {
        return (CCustomScanList.CustomIndexData**)((nint)b + 4);
    }

    internal static unsafe CCustomScanList.CustomIndexData** CustomIndexVectorFirst(std.hs* b)
    {
        return (CCustomScanList.CustomIndexData**)b;
    }

    /// <summary>
    /// The allocator accessor is a plain cast of b. It shares b's address and reads no memory.
    /// </summary>
    internal static unsafe std.ht* CustomIndexVectorGetAllocator(std.hs* b)
    {
        return (std.ht*)b;
    }

    internal static unsafe void CustomIndexVectorInit(std.hs* b, std.ht* _Al)
    {
    }

    /// <summary>
    /// The custom system-group layout uses the same slot offsets: first at 0, last at 4 and end at
    /// 8.
    /// </summary>
    internal static unsafe CCustomScanList.CustomIndexData.SystemGroupIndexData** CustomSystemGroupVectorLast(std.hu* b)
    {
        return (CCustomScanList.CustomIndexData.SystemGroupIndexData**)((nint)b + 4);
    }

    internal static unsafe CCustomScanList.CustomIndexData.SystemGroupIndexData** CustomSystemGroupVectorFirst(std.hu* b)
    {
        return (CCustomScanList.CustomIndexData.SystemGroupIndexData**)b;
    }

    internal static unsafe CCustomScanList.CustomIndexData.SystemGroupIndexData** CustomSystemGroupVectorFirstConst(std.hu* b)
    {
        return (CCustomScanList.CustomIndexData.SystemGroupIndexData**)b;
    }

    /// <summary>
    /// The mixed system-group layout uses the same three slots at 0, 4 and 8.
    /// </summary>
    internal static unsafe CMixedSystemZone.SystemGroupIndexData** MixedSystemGroupVectorLast(std.hv* b)
    {
        return (CMixedSystemZone.SystemGroupIndexData**)((nint)b + 4);
    }

    internal static unsafe CMixedSystemZone.SystemGroupIndexData** MixedSystemGroupVectorFirst(std.hv* b)
    {
        return (CMixedSystemZone.SystemGroupIndexData**)b;
    }

    internal static unsafe std.hw* MixedSystemGroupVectorGetAllocator(std.hv* b)
    {
        return (std.hw*)b;
    }

    internal static unsafe void MixedSystemGroupVectorInit(std.hv* b, std.hw* _Al)
    {
    }

    internal static unsafe void WideStringBufferDestroy(std.hp._Bxty* b)
    {
    }

    /// <summary>
    /// Picks where the characters live from the 32-bit value at offset 20. Below 8, they start at b
    /// itself. At 8 or more, they start at the address stored in b's first four bytes. For example,
    /// 7 returns b, and 8 returns the stored pointer.
    /// </summary>
    internal static unsafe char* WideStringValGetPtr(std.hp* b)
    {
        char* result = (char*)b;
        int _Ax;
        if (8U > (uint)(*(int*)((nint)b + 20)))
        {
            _Ax = 0;
        }
        else
        {
            _Ax = 1;
        }
        if ((byte)_Ax != 0)
        {
            result = (char*)*(int*)b;
        }
        return result;
    }

    internal static unsafe std.hp* WideStringGetVal(std.hh* b)
    {
        return (std.hp*)b;
    }

    internal static unsafe void NarrowStringBufferDestroy(std.hq._Bxty* b)
    {
    }

    /// <summary>
    /// Uses the same test as NarrowStringValGetPtr with a threshold of 16 instead of 8. A value of
    /// 15 at offset 20 gives false, and 16 gives true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NarrowStringValIsLarge(std.hq* b)
    {
        int _Ax;
        if (16U > (uint)(*(int*)((nint)b + 20)))
        {
            _Ax = 0;
        }
        else
        {
            _Ax = 1;
        }
        return (byte)_Ax != 0;
    }

    /// <summary>
    /// Narrow counterpart of WideStringValGetPtr. When the value at offset 20 is below 16, the
    /// result is b itself. Otherwise, it is the pointer stored in the first four bytes.
    /// </summary>
    internal static unsafe sbyte* NarrowStringValGetPtr(std.hq* b)
    {
        sbyte* result = (sbyte*)b;
        int _Ax;
        if (16U > (uint)(*(int*)((nint)b + 20)))
        {
            _Ax = 0;
        }
        else
        {
            _Ax = 1;
        }
        if ((byte)_Ax != 0)
        {
            result = (sbyte*)*(int*)b;
        }
        return result;
    }

    /// <summary>
    /// Returns b without reading _Al, so no state is copied from _Al.
    /// </summary>
    internal static unsafe std.ie* NarrowAllocatorCopy(std.ie* b, std.ie* _Al)
    {
        return b;
    }

    internal static unsafe std.hq* NarrowStringGetVal(std.hi* b)
    {
        return (std.hq*)b;
    }

    internal static unsafe std.hq* NarrowStringGetValConst(std.hi* b)
    {
        return (std.hq*)b;
    }

    internal static unsafe std.ie* NarrowStringGetAllocator(std.hi* b)
    {
        return (std.ie*)b;
    }

    internal static unsafe std.ie* NarrowStringGetAllocatorConst(std.hi* b)
    {
        return (std.ie*)b;
    }

    internal static unsafe void NarrowStringInit(std.hi* b)
    {
    }

    /// <summary>
    /// Returns the constant 2147483647 whatever b holds. b is never read.
    /// </summary>
    internal static unsafe uint StringMaxSize(std.fe* b)
    {
        return 2147483647U;
    }

    /// <summary>
    /// Compares the two pointed-to values as unsigned 32-bit numbers and returns one of the
    /// pointers, not a value. On a tie, _Left wins. For example, 5 and 5 give _Left, and 3 and 9
    /// give _Right.
    /// </summary>
    internal static unsafe uint* MaxOf(uint* _Left, uint* _Right)
    {
        uint* result;
        if ((uint)(*(int*)_Left) >= (uint)(*(int*)_Right))
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }
        return result;
    }

    internal static unsafe sbyte* NarrowAllocate(std.ie* b, uint _Count)
    {
        void* _Ptr;
        if (_Count >= 4096U)
        {
            _Ptr = Module1.kms(_Count);
        }
        else if (_Count != 0U)
        {
            _Ptr = Module1.@new(_Count);
        }
        else
        {
            _Ptr = null;
        }
        return (sbyte*)_Ptr;
    }

    internal static unsafe std.ht* CustomIndexAllocatorGet(std.ii* b)
    {
        return (std.ht*)b;
    }

    /// <summary>
    /// The end slot sits at offset 8. CustomIndexVectorCapacity measures from offset 0 to this
    /// slot.
    /// </summary>
    internal static unsafe CCustomScanList.CustomIndexData** CustomIndexVectorEnd(std.hs* b)
    {
        return (CCustomScanList.CustomIndexData**)((nint)b + 8);
    }

    internal static unsafe CCustomScanList.CustomIndexData** CustomIndexVectorLastConst(std.hs* b)
    {
        return (CCustomScanList.CustomIndexData**)((nint)b + 4);
    }

    internal static unsafe CCustomScanList.CustomIndexData** CustomIndexVectorFirstConst(std.hs* b)
    {
        return (CCustomScanList.CustomIndexData**)b;
    }

    internal static unsafe std.ij* CustomIndexVectorGetPair(std.hs* b)
    {
        return (std.ij*)b;
    }

    internal static unsafe std.ht* CustomIndexVectorGetAllocatorConst(std.hs* b)
    {
        return (std.ht*)b;
    }

    internal static unsafe void CustomIndexVectorValDestroy(std.hs* b)
    {
    }

    /// <summary>
    /// Divides the span between the pointers at offsets 8 and 0 by 36, the element size of this
    /// layout. For example, a 360-byte span gives a capacity of 10.
    /// </summary>
    internal static unsafe uint CustomIndexVectorCapacity(std.fp* b)
    {
        return (uint)((*(int*)((nint)b + 8) - *(int*)b) / 36);
    }

    internal static unsafe std.ik* CustomSystemGroupVectorGetPair(std.hu* b)
    {
        return (std.ik*)b;
    }

    internal static unsafe std.ik* CustomSystemGroupVectorGetPairConst(std.hu* b)
    {
        return (std.ik*)b;
    }

    internal static unsafe std.il* CustomSystemGroupVectorGetAllocator(std.hu* b)
    {
        return (std.il*)b;
    }

    internal static unsafe std.hw* MixedSystemAllocatorGet(std.im* b)
    {
        return (std.hw*)b;
    }

    internal static unsafe CMixedSystemZone.SystemGroupIndexData** MixedSystemGroupVectorEnd(std.hv* b)
    {
        return (CMixedSystemZone.SystemGroupIndexData**)((nint)b + 8);
    }

    internal static unsafe CMixedSystemZone.SystemGroupIndexData** MixedSystemGroupVectorLastConst(std.hv* b)
    {
        return (CMixedSystemZone.SystemGroupIndexData**)((nint)b + 4);
    }

    internal static unsafe CMixedSystemZone.SystemGroupIndexData** MixedSystemGroupVectorFirstConst(std.hv* b)
    {
        return (CMixedSystemZone.SystemGroupIndexData**)b;
    }

    internal static unsafe std.io* MixedSystemGroupVectorGetPair(std.hv* b)
    {
        return (std.io*)b;
    }

    internal static unsafe std.hw* MixedSystemGroupVectorGetAllocatorConst(std.hv* b)
    {
        return (std.hw*)b;
    }

    internal static unsafe void MixedSystemGroupVectorValDestroy(std.hv* b)
    {
    }

    /// <summary>
    /// Uses a 12-byte element size here, unlike the 36 used for the custom index data. A 120-byte
    /// span gives 10.
    /// </summary>
    internal static unsafe uint MixedSystemGroupVectorCapacity(std.ft* b)
    {
        return (uint)((*(int*)((nint)b + 8) - *(int*)b) / 12);
    }

    internal static unsafe std.hp* WideStringHolderGetVal(std.hl* b)
    {
        return (std.hp*)b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool WideStringValIsLarge(std.hp* b)
    {
        int _Ax;
        if (8U > (uint)(*(int*)((nint)b + 20)))
        {
            _Ax = 0;
        }
        else
        {
            _Ax = 1;
        }
        return (byte)_Ax != 0;
    }

    internal static unsafe std.iu* WideAllocatorCopy(std.iu* b, std.iu* _Al)
    {
        return b;
    }

    internal static unsafe std.hp* WideStringGetValConst(std.hh* b)
    {
        return (std.hp*)b;
    }

    internal static unsafe std.iu* WideStringGetAllocator(std.hh* b)
    {
        return (std.iu*)b;
    }

    internal static unsafe std.iu* WideStringGetAllocatorConst(std.hh* b)
    {
        return (std.iu*)b;
    }

    internal static unsafe void WideStringInit(std.hh* b)
    {
    }

    internal static unsafe std.hq* NarrowStringHolderGetVal(std.hm* b)
    {
        return (std.hq*)b;
    }

    internal static unsafe std.hq* NarrowStringHolderGetValConst(std.hm* b)
    {
        return (std.hq*)b;
    }

    internal static unsafe std.ie* NarrowStringHolderGetAllocator(std.hm* b)
    {
        return (std.ie*)b;
    }

    internal static unsafe std.ie* NarrowStringHolderGetAllocatorConst(std.hm* b)
    {
        return (std.ie*)b;
    }

    /// <summary>
    /// Returns uint.MaxValue, which is larger than the 2147483647 returned by StringMaxSize. Both
    /// constants ignore their argument.
    /// </summary>
    internal static unsafe uint NarrowAllocatorMaxSize(std.ie* A_0)
    {
        return 4294967295U;
    }

    /// <summary>
    /// Copies exactly one 16-bit unit from _Right to _Left.
    /// </summary>
    internal static unsafe void WideCharAssign(char* _Left, char* _Right)
    {
        *(ushort*)_Left = *(ushort*)_Right;
    }

    internal static unsafe std.ij* CustomIndexAllocatorGetPair(std.ii* b)
    {
        return (std.ij*)b;
    }

    internal static unsafe std.ht* CustomIndexAllocatorGetConst(std.ii* b)
    {
        return (std.ht*)b;
    }

    internal static unsafe CCustomScanList.CustomIndexData** CustomIndexVectorEndConst(std.hs* b)
    {
        return (CCustomScanList.CustomIndexData**)((nint)b + 8);
    }

    internal static unsafe std.ij* CustomIndexVectorGetPairConst(std.hs* b)
    {
        return (std.ij*)b;
    }

    internal static unsafe std.ik* CustomSystemGroupAllocatorGetPair(std.ix* b)
    {
        return (std.ik*)b;
    }

    internal static unsafe std.ik* CustomSystemGroupAllocatorGetPairConst(std.ix* b)
    {
        return (std.ik*)b;
    }

    internal static unsafe std.il* CustomSystemGroupAllocatorGet(std.ix* b)
    {
        return (std.il*)b;
    }

    internal static unsafe std.io* MixedSystemAllocatorGetPair(std.im* b)
    {
        return (std.io*)b;
    }

    internal static unsafe std.hw* MixedSystemAllocatorGetConst(std.im* b)
    {
        return (std.hw*)b;
    }

    internal static unsafe CMixedSystemZone.SystemGroupIndexData** MixedSystemGroupVectorEndConst(std.hv* b)
    {
        return (CMixedSystemZone.SystemGroupIndexData**)((nint)b + 8);
    }

    internal static unsafe std.io* MixedSystemGroupVectorGetPairConst(std.hv* b)
    {
        return (std.io*)b;
    }

    internal static unsafe std.hp* WideStringHolderGetValConst(std.hl* b)
    {
        return (std.hp*)b;
    }

    internal static unsafe std.iu* WideStringHolderGetAllocator(std.hl* b)
    {
        return (std.iu*)b;
    }

    internal static unsafe std.iu* WideStringHolderGetAllocatorConst(std.hl* b)
    {
        return (std.iu*)b;
    }

    /// <summary>
    /// Returns 2147483646, one less than the StringMaxSize constant. The argument is never read.
    /// </summary>
    internal static unsafe uint WideStringMaxSize(std.fz* b)
    {
        return 2147483646U;
    }

    internal static unsafe char* WideAllocate(std.iu* b, uint _Count)
    {
        uint _Size = _Count << 1;
        void* _Ptr;
        if (2147483647U < _Count)
        {
            _Size = uint.MaxValue;
        }
        if (_Size >= 4096U)
        {
            _Ptr = Module1.kms(_Size);
        }
        else if (_Size != 0U)
        {
            _Ptr = Module1.@new(_Size);
        }
        else
        {
            _Ptr = null;
        }
        return (char*)_Ptr;
    }

    internal static unsafe std.ij* CustomIndexAllocatorGetPairConst(std.ii* b)
    {
        return (std.ij*)b;
    }

    internal static unsafe std.io* MixedSystemAllocatorGetPairConst(std.im* b)
    {
        return (std.io*)b;
    }

    /// <summary>
    /// Returns the constant 2147483647 without reading its argument.
    /// </summary>
    internal static unsafe uint WideAllocatorMaxSize(std.iu* A_0)
    {
        return 2147483647U;
    }

    /// <summary>
    /// Compares as unsigned and returns a pointer. On a tie, _Left wins, as in MaxOf. For example,
    /// 3 and 7 give _Left, and 7 and 3 give _Right.
    /// </summary>
    internal static unsafe uint* MinOf(uint* _Left, uint* _Right)
    {
        uint* result;
        if ((uint)(*(int*)_Right) >= (uint)(*(int*)_Left))
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }
        return result;
    }

    /// <summary>
    /// Writes the character count through AfxWriteStringLength, then the raw characters at two
    /// bytes each. A 5-character string writes the count 5 followed by 10 bytes. Returns b so the
    /// serialize methods can nest calls.
    /// </summary>
    internal static unsafe CArchive* WriteString(CArchive* b, ATL.be* str)
    {
        Module1.AfxWriteStringLength(b, (uint)Module1.CStringGetLength((ATL.cf*)str), 1);
        Module1.ArchiveWriteBytes(b, (void*)Module1.CStringGetString((ATL.cf*)str), (uint)(Module1.CStringGetLength((ATL.cf*)str) << 1));
        return b;
    }

    /// <summary>
    /// Returns its argument unchanged. No data is moved.
    /// </summary>
    internal static unsafe std.fp* CustomIndexVectorMove(std.fp* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Passes the given range straight to kmi without comparing addresses, unlike
    /// CustomIndexVectorAssign.
    /// </summary>
    internal static unsafe void CustomIndexVectorAssignRange(std.fp* b, CCustomScanList.CustomIndexData* _First, CCustomScanList.CustomIndexData* _Last)
    {
        std.forward_iterator_tag _Iter_cat;
        Module1.kmi(b, _First, _Last, _Iter_cat);
    }

    internal static unsafe std.ft* MixedSystemGroupVectorMove(std.ft* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Passes the range straight to kml with no address comparison.
    /// </summary>
    internal static unsafe void MixedSystemGroupVectorAssignRange(std.ft* b, CMixedSystemZone.SystemGroupIndexData* _First, CMixedSystemZone.SystemGroupIndexData* _Last)
    {
        std.forward_iterator_tag _Iter_cat;
        Module1.kml(b, _First, _Last, _Iter_cat);
    }

    /// <summary>
    /// These forward helpers return their argument unchanged.
    /// </summary>
    internal static unsafe sbyte* NarrowPointerForward(sbyte* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void CustomIndexAllocatorSwap(std.ht* _Left, std.ht* _Right)
    {
    }

    internal static unsafe void MixedSystemAllocatorSwap(std.hw* _Left, std.hw* _Right)
    {
    }

    internal static unsafe char* WidePointerForward(char* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe char** WidePointerRefForward(char** _Val)
    {
        return _Val;
    }

    internal static unsafe void WideAllocatorDestroyPointer(std.iu* __unnamed000, char** _Ptr)
    {
    }

    internal static unsafe sbyte** NarrowPointerRefForward(sbyte** _Val)
    {
        return _Val;
    }

    internal static unsafe void NarrowAllocatorDestroyPointer(std.ie* __unnamed000, sbyte** _Ptr)
    {
    }

    /// <summary>
    /// Copies the 4-byte pointer value stored at b into the slot at _Ptr.
    /// </summary>
    internal static unsafe void NarrowAllocatorConstructPointer(std.ie* __unnamed000, sbyte** _Ptr, sbyte** b)
    {
        *(int*)_Ptr = *(int*)b;
    }

    internal static unsafe void* AllocateBytes(uint _Bytes)
    {
        if (_Bytes >= 4096U)
        {
            return Module1.kms(_Bytes);
        }
        if (_Bytes != 0U)
        {
            return Module1.@new(_Bytes);
        }
        return null;
    }

    internal static unsafe void WideAllocatorConstructPointer(std.iu* __unnamed000, char** _Ptr, char** b)
    {
        *(int*)_Ptr = *(int*)b;
    }

    /// <summary>
    /// Returns the byte count for _Count 2-byte characters, clamped to uint.MaxValue when doubling
    /// would overflow. For example, 10 gives 20, and 2147483648 gives uint.MaxValue.
    /// </summary>
    internal static uint WideByteCount(uint _Count)
    {
        uint _Size = _Count << 1;
        uint result;
        if (2147483647U >= _Count)
        {
            result = _Size;
        }
        else
        {
            result = uint.MaxValue;
        }
        _Size = result;
        return _Size;
    }

    internal static unsafe char* WideTempBufferGet(ATL.ji* b)
    {
        // Returns the buffer pointer stored in the first four bytes of b.
        return (char*)*(int*)b;
    }

    internal static unsafe void WideTempBufferFree(ATL.ji* b)
    {
        // Releases only when the stored pointer differs from b plus 4, the inline storage. Inline
        // buffers are never passed to WideTempBufferRelease.
        if (!(*(int*)b == (nint)b + 4))
        {
            Module1.WideTempBufferRelease(b);
        }
    }

    /// <summary>
    /// Clears the pointer first so a failed or skipped allocation never leaves a stale value;
    /// requests of up to 128 bytes use the inline storage at offset 4, larger ones go through WideTempBufferAllocateHeap.
    /// </summary>
    internal static unsafe ATL.ji* WideTempBufferInit(ATL.ji* b, uint nElements)
    {
        *(int*)b = 0;
        // CheckedMultiply turns elements into bytes at two per element. For example, 64 elements
        // give 128 bytes and use inline storage, while 65 give 130 bytes and take the heap path.
        uint _Size = Module1.CheckedMultiply(nElements, 2U);
        if (_Size > 128U)
        {
            // After this call, offset 0 holds whatever WideTempBufferAllocateHeap stored there.
            // WideTempBufferFree later releases it because it differs from b plus 4.
            Module1.WideTempBufferAllocateHeap(b, _Size);
        }
        else
        {
            *(int*)b = (int)((nint)b + 4);
        }
        return b;
    }

    internal static unsafe sbyte* NarrowTempBufferGet(ATL.jj* b)
    {
        return (sbyte*)*(int*)b;
    }

    internal static unsafe void NarrowTempBufferFree(ATL.jj* b)
    {
        if (!(*(int*)b == (nint)b + 4))
        {
            Module1.NarrowTempBufferRelease(b);
        }
    }

    /// <summary>
    /// Narrow counterpart of WideTempBufferInit. The pointer is cleared first, and each element is
    /// one byte. For example, 128 elements fit the 128-byte inline storage at offset 4, while 129
    /// go through NarrowTempBufferAllocateHeap.
    /// </summary>
    internal static unsafe ATL.jj* NarrowTempBufferInit(ATL.jj* b, uint nElements)
    {
        *(int*)b = 0;
        uint _Size = Module1.CheckedMultiply(nElements, 1U);
        if (_Size > 128U)
        {
            Module1.NarrowTempBufferAllocateHeap(b, _Size);
        }
        else
        {
            *(int*)b = (int)((nint)b + 4);
        }
        return b;
    }

    internal static unsafe CCustomScanList.CustomIndexData.SystemGroupIndexData** CustomSystemGroupVectorLastConst(std.hu* b)
    {
        return (CCustomScanList.CustomIndexData.SystemGroupIndexData**)((nint)b + 4);
    }

    internal static unsafe void CustomSystemGroupVectorOrphanRange(std.fq* b,
                                    CCustomScanList.CustomIndexData.SystemGroupIndexData* first,
                                    CCustomScanList.CustomIndexData.SystemGroupIndexData* last)
    {
    }

    /// <summary>
    /// Capacity comes from the pointer span at offsets 8 and 0 divided by 12, and the proposal is
    /// capacity plus half of it. If adding that half would pass 357913941, _Newsize is returned.
    /// Otherwise the larger of the grown value and _Newsize is returned. For example, capacity 10
    /// with _Newsize 12 gives 15, and with _Newsize 20 it gives 20.
    /// </summary>
    internal static unsafe uint CustomSystemGroupVectorGrowTo(std.fq* b, uint _Newsize)
    {
        uint _Size = (uint)((*(int*)((nint)b + 8) - *(int*)b) / 12);
        uint result;
        uint _Ax = _Size >> 1;
        if (_Size > 357913941U - _Ax)
        {
            result = _Newsize;
        }
        else
        {
            _Size += _Ax;
            uint _Ax_1;
            if (_Size >= _Newsize)
            {
                _Ax_1 = _Size;
            }
            else
            {
                _Ax_1 = _Newsize;
            }
            result = _Ax_1;
        }
        return result;
    }

    internal static unsafe void CustomSystemGroupVectorMoveRange(std.fq* b,
                                    CCustomScanList.CustomIndexData.SystemGroupIndexData* _First,
                                    CCustomScanList.CustomIndexData.SystemGroupIndexData* _Last,
                                    CCustomScanList.CustomIndexData.SystemGroupIndexData* _Dest)
    {
        // Both this method and CustomSystemGroupVectorCopyRange call kmy with the same arguments,
        // passing b as the allocator.
        Module1.kmy(_First, _Last, _Dest, (std.il*)b);
    }

    internal static unsafe uint CustomSystemGroupVectorCapacity(std.fq* b)
    {
        return (uint)((*(int*)((nint)b + 8) - *(int*)b) / 12);
    }

    /// <summary>
    /// 357913941 times 12 is 4294967292, the largest multiple of 12 that fits in 32 bits. It is the
    /// most 12-byte elements whose total byte count does not overflow.
    /// </summary>
    internal static unsafe uint CustomSystemGroupVectorMaxSize(std.fq* b)
    {
        return 357913941U;
    }

    internal static unsafe CCustomScanList.CustomIndexData.SystemGroupIndexData* CustomSystemGroupAllocate(std.il* b, uint _Count)
    {
        uint _Bytes = _Count * 12U;
        void* _Ptr;
        if (357913941U < _Count)
        {
            _Bytes = uint.MaxValue;
        }
        if (_Bytes >= 4096U)
        {
            _Ptr = Module1.kms(_Bytes);
        }
        else if (_Bytes != 0U)
        {
            _Ptr = Module1.@new(_Bytes);
        }
        else
        {
            _Ptr = null;
        }
        return (CCustomScanList.CustomIndexData.SystemGroupIndexData*)_Ptr;
    }

    internal static unsafe void WideTempBufferRelease(ATL.ji* b)
    {
        // Frees the pointer stored at offset 0. WideTempBufferFree calls this only when that
        // pointer is not the inline storage.
        free((void*)*(int*)b);
    }

    internal static unsafe char* WideTempBufferAllocate(ATL.ji* b, uint nElements)
    {
        // Unlike WideTempBufferInit, this does not clear offset 0 first. It returns whatever
        // pointer the slot holds after the inline or heap path runs.
        uint _Size = Module1.CheckedMultiply(nElements, 2U);
        if (_Size > 128U)
        {
            Module1.WideTempBufferAllocateHeap(b, _Size);
        }
        else
        {
            *(int*)b = (int)((nint)b + 4);
        }
        return (char*)*(int*)b;
    }

    internal static unsafe void NarrowTempBufferRelease(ATL.jj* b)
    {
        free((void*)*(int*)b);
    }

    internal static unsafe sbyte* NarrowTempBufferAllocate(ATL.jj* b, uint nElements)
    {
        // Narrow form of WideTempBufferAllocate, with one byte per element and the same 128-byte
        // inline limit.
        uint _Size = Module1.CheckedMultiply(nElements, 1U);
        if (_Size > 128U)
        {
            Module1.NarrowTempBufferAllocateHeap(b, _Size);
        }
        else
        {
            *(int*)b = (int)((nint)b + 4);
        }
        return (sbyte*)*(int*)b;
    }

    internal static unsafe uint CustomSystemGroupAllocatorMaxSize(std.il* A_0)
    {
        return 357913941U;
    }

    internal static unsafe CCustomScanList.CustomIndexData.SystemGroupIndexData** CustomSystemGroupVectorEnd(std.hu* b)
    {
        return (CCustomScanList.CustomIndexData.SystemGroupIndexData**)((nint)b + 8);
    }

    internal static unsafe CCustomScanList.CustomIndexData.SystemGroupIndexData** CustomSystemGroupVectorEndConst(std.hu* b)
    {
        return (CCustomScanList.CustomIndexData.SystemGroupIndexData**)((nint)b + 8);
    }

    internal static unsafe std.il* CustomSystemGroupVectorGetAllocatorConst(std.hu* b)
    {
        return (std.il*)b;
    }

    internal static unsafe void CustomSystemGroupVectorValDestroy(std.hu* b)
    {
    }

    internal static unsafe void CustomSystemGroupVectorCopyRange(std.fq* b,
                                    CCustomScanList.CustomIndexData.SystemGroupIndexData* _First,
                                    CCustomScanList.CustomIndexData.SystemGroupIndexData* _Last,
                                    CCustomScanList.CustomIndexData.SystemGroupIndexData* _Dest,
                                    std.eg __unnamed003)
    {
        Module1.kmy(_First, _Last, _Dest, (std.il*)b);
    }

    internal static unsafe std.hp._Bxty* WideStringBufferInit(std.hp._Bxty* b)
    {
        return b;
    }

    internal static unsafe std.hq._Bxty* NarrowStringBufferInit(std.hq._Bxty* b)
    {
        return b;
    }

    /// <summary>
    /// Takes a byte count directly, with no multiply. For example, 128 bytes use the inline storage
    /// at offset 4, and 129 go through WideTempBufferAllocateHeap.
    /// </summary>
    internal static unsafe char* WideTempBufferAllocateBytes(ATL.ji* b, uint nBytes)
    {
        if (nBytes > 128U)
        {
            Module1.WideTempBufferAllocateHeap(b, nBytes);
        }
        else
        {
            *(int*)b = (int)((nint)b + 4);
        }
        return (char*)*(int*)b;
    }
}
