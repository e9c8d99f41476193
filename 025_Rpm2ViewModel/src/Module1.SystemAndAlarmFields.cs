/*
 * Reads, writes and copies fields of native system and alarm-option objects at fixed byte offsets,
 * through raw pointers and a native DLL. Each getter or setter touches exactly one field of one
 * width (byte, ushort, int, bool or double) at its offset. The P25Conv, BeOn and MCPTT assign
 * helpers first call AssignSystem for the shared base part, then copy the subclass fields from
 * offset 152 upward. Most of those fields are copied byte for byte, but some 4-byte slots are
 * handed to the native AssignString instead. Nothing here checks pointers, ranges or types, so
 * every caller must pass a live object of the named type.
 */
using ATL;
using System;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Binds to the native export AssignString with the thiscall convention, so target goes in as
    /// the this pointer. SetLastError makes the runtime save the native last-error value after the
    /// call, where Marshal.GetLastWin32Error can read it. SuppressUnmanagedCodeSecurity skips the
    /// security stack walk on each call. The assign helpers below use this overload for the
    /// pointer-sized slots that they do not copy directly.
    /// </summary>
    [DllImport("Rpm2_ViewModelNative.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe be* AssignString(be* target, be* source);

    /// <summary>
    /// Copies the base CSystem portion through native code. Every assign helper in this file calls
    /// it before copying its own fields, and all of those fields sit at offset 152 or above. The
    /// helpers ignore its return value and return their own self.
    /// </summary>
    [DllImport("Rpm2_ViewModelNative.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSystem* AssignSystem(CSystem* target, CSystem* source);

    /// <summary>
    /// None of these overloads sets EntryPoint, so all of them bind to the same export name,
    /// AssignString. This one passes the second argument as a pointer to 8-bit chars.
    /// </summary>
    [DllImport("Rpm2_ViewModelNative.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe be* AssignString(be* target, sbyte* source);

    /// <summary>
    /// Passes the second argument as a single signed byte by value, not as a pointer.
    /// </summary>
    [DllImport("Rpm2_ViewModelNative.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe be* AssignString(be* target, sbyte source);

    /// <summary>
    /// Passes the second argument as a pointer to 16-bit UTF-16 chars.
    /// </summary>
    [DllImport("Rpm2_ViewModelNative.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe be* AssignString(be* target, char* source);

    /// <summary>
    /// Writes one byte at offset 203, and P25ConvAssign copies that same byte. The value is stored
    /// as given, with no range check.
    /// </summary>
    internal static unsafe void P25ConvSetEmerDis(CP25ConvSystem* self, byte emerDis)
    {
        *(byte*)((nint)self + 203) = emerDis;
    }

    /// <summary>
    /// Reads the 4 bytes at 208 as an int and reinterprets them as uint with an unchecked cast. For
    /// example, a stored int of -2 comes back as 4294967294. The setter casts the other way, so any
    /// uint round-trips unchanged.
    /// </summary>
    internal static unsafe uint P25ConvGetLid(CP25ConvSystem* self)
    {
        return (uint)*(int*)((nint)self + 208);
    }

    internal static unsafe void P25ConvSetLid(CP25ConvSystem* self, uint lid)
    {
        *(int*)((nint)self + 208) = (int)lid;
    }

    /// <summary>
    /// Single byte at 212. The neighbouring byte at 213 has its own accessors (P25ConvGetField213
    /// and P25ConvSetField213), so writing one never changes the other.
    /// </summary>
    internal static unsafe byte P25ConvGetId(CP25ConvSystem* self)
    {
        return *(byte*)((nint)self + 212);
    }

    internal static unsafe void P25ConvSetId(CP25ConvSystem* self, byte id)
    {
        *(byte*)((nint)self + 212) = id;
    }

    /// <summary>
    /// The int at 220 is returned as a signed value with no conversion, unlike P25ConvGetLid, which
    /// reinterprets its int as uint.
    /// </summary>
    internal static unsafe int P25ConvGetUnitReg(CP25ConvSystem* self)
    {
        return *(int*)((nint)self + 220);
    }

    internal static unsafe void P25ConvSetUnitReg(CP25ConvSystem* self, int unitReg)
    {
        *(int*)((nint)self + 220) = unitReg;
    }

    /// <summary>
    /// Single byte at 224. Bytes 225–227 are never read or written here, and P25ConvAssign leaves
    /// them as they are in the target.
    /// </summary>
    internal static unsafe byte P25ConvGetTmr(CP25ConvSystem* self)
    {
        return *(byte*)((nint)self + 224);
    }

    internal static unsafe void P25ConvSetTmr(CP25ConvSystem* self, byte tmr)
    {
        *(byte*)((nint)self + 224) = tmr;
    }

    /// <summary>
    /// Casts the int at 232 straight to the enum. C# does not check that the value matches a
    /// defined member, so an undefined number such as 99 comes back as an enum holding 99.
    /// </summary>
    internal static unsafe CP25ConvSystem.emerBehaviorType P25ConvGetEmerBehavior(CP25ConvSystem* self)
    {
        return (CP25ConvSystem.emerBehaviorType)(*(int*)((nint)self + 232));
    }

    internal static unsafe void P25ConvSetEmerBehavior(CP25ConvSystem* self, CP25ConvSystem.emerBehaviorType ebt)
    {
        *(int*)((nint)self + 232) = (int)ebt;
    }

    /// <summary>
    /// This getter and setter are named only by offset. They read and write the int at 236 with no
    /// interpretation.
    /// </summary>
    internal static unsafe int P25ConvGetField236(CP25ConvSystem* self)
    {
        return *(int*)((nint)self + 236);
    }

    internal static unsafe void P25ConvSetField236(CP25ConvSystem* self, int val)
    {
        *(int*)((nint)self + 236) = val;
    }

    /// <summary>
    /// Byte at 213, right after the id byte at 212. The int at 216 starts on the next 4-byte
    /// boundary.
    /// </summary>
    internal static unsafe byte P25ConvGetField213(CP25ConvSystem* self)
    {
        return *(byte*)((nint)self + 213);
    }

    internal static unsafe void P25ConvSetField213(CP25ConvSystem* self, byte val)
    {
        *(byte*)((nint)self + 213) = val;
    }

    /// <summary>
    /// Int at 216, sitting between the byte pair at 212–213 and the int at 220.
    /// </summary>
    internal static unsafe int P25ConvGetField216(CP25ConvSystem* self)
    {
        return *(int*)((nint)self + 216);
    }

    internal static unsafe void P25ConvSetField216(CP25ConvSystem* self, int val)
    {
        *(int*)((nint)self + 216) = val;
    }

    /// <summary>
    /// Single byte at 240. The next slot at 244 is handed to AssignString by P25ConvAssign, so it
    /// has no plain accessor here.
    /// </summary>
    internal static unsafe byte P25ConvGetTalkAround(CP25ConvSystem* self)
    {
        return *(byte*)((nint)self + 240);
    }

    internal static unsafe void P25ConvSetTalkAround(CP25ConvSystem* self, byte talkAround)
    {
        *(byte*)((nint)self + 240) = talkAround;
    }

    /// <summary>
    /// Int at 252. It follows the two AssignString slots at 244 and 248.
    /// </summary>
    internal static unsafe int P25ConvGetIndex(CP25ConvSystem* self)
    {
        return *(int*)((nint)self + 252);
    }

    internal static unsafe void P25ConvSetIndex(CP25ConvSystem* self, int index)
    {
        *(int*)((nint)self + 252) = index;
    }

    /// <summary>
    /// Byte at 256. Together with the byte at 257, it is the last field that P25ConvAssign copies.
    /// </summary>
    internal static unsafe byte P25ConvGetRttRetries(CP25ConvSystem* self)
    {
        return *(byte*)((nint)self + 256);
    }

    internal static unsafe void P25ConvSetRttRetries(CP25ConvSystem* self, byte rttRetries)
    {
        *(byte*)((nint)self + 256) = rttRetries;
    }

    /// <summary>
    /// Byte at 257, which is the highest offset that any P25Conv accessor in this file touches.
    /// </summary>
    internal static unsafe byte P25ConvGetErttRetries(CP25ConvSystem* self)
    {
        return *(byte*)((nint)self + 257);
    }

    internal static unsafe void P25ConvSetErttRetries(CP25ConvSystem* self, byte erttRetries)
    {
        *(byte*)((nint)self + 257) = erttRetries;
    }

    /// <summary>
    /// Copies a whole CP25ConvSystem from source into self and returns self, so calls can be
    /// chained. The base part goes first through AssignSystem. Then each field is copied in
    /// ascending offset order, using its own width, so gap bytes such as 205–207, 214–215, 225–227
    /// and 241–243 are never written. The same pointer may be passed as both self and source,
    /// because every direct copy then writes back the value it read.
    /// </summary>
    internal static unsafe CP25ConvSystem* P25ConvAssign(CP25ConvSystem* self, CP25ConvSystem* source)
    {
        // This base copy must happen first. Everything below only handles offsets 152 and above.
        AssignSystem((CSystem*)self, (CSystem*)source);
        *(byte*)((nint)self + 152) = *(byte*)((nint)source + 152);
        *(int*)((nint)self + 156) = *(int*)((nint)source + 156);
        // Five slots (160, 164, 228, 244 and 248) go through AssignString instead of a raw 4-byte
        // copy. This lets the native side handle whatever each slot refers to, rather than leaving
        // two objects sharing the same bits.
        AssignString((be*)((nint)self + 160), (be*)((nint)source + 160));
        AssignString((be*)((nint)self + 164), (be*)((nint)source + 164));
        *(byte*)((nint)self + 168) = *(byte*)((nint)source + 168);
        *(int*)((nint)self + 172) = *(int*)((nint)source + 172);
        *(int*)((nint)self + 176) = *(int*)((nint)source + 176);
        *(byte*)((nint)self + 180) = *(byte*)((nint)source + 180);
        *(int*)((nint)self + 184) = *(int*)((nint)source + 184);
        *(int*)((nint)self + 188) = *(int*)((nint)source + 188);
        *(int*)((nint)self + 192) = *(int*)((nint)source + 192);
        *(int*)((nint)self + 196) = *(int*)((nint)source + 196);
        *(ushort*)((nint)self + 200) = *(ushort*)((nint)source + 200);
        *(byte*)((nint)self + 202) = *(byte*)((nint)source + 202);
        *(byte*)((nint)self + 203) = *(byte*)((nint)source + 203);
        *(byte*)((nint)self + 204) = *(byte*)((nint)source + 204);
        *(int*)((nint)self + 208) = *(int*)((nint)source + 208);
        *(byte*)((nint)self + 212) = *(byte*)((nint)source + 212);
        *(byte*)((nint)self + 213) = *(byte*)((nint)source + 213);
        *(int*)((nint)self + 216) = *(int*)((nint)source + 216);
        *(int*)((nint)self + 220) = *(int*)((nint)source + 220);
        *(byte*)((nint)self + 224) = *(byte*)((nint)source + 224);
        // This slot sits between the byte at 224 and the int at 232. The three bytes after 224 are
        // skipped as gap.
        AssignString((be*)((nint)self + 228), (be*)((nint)source + 228));
        *(int*)((nint)self + 232) = *(int*)((nint)source + 232);
        *(int*)((nint)self + 236) = *(int*)((nint)source + 236);
        *(byte*)((nint)self + 240) = *(byte*)((nint)source + 240);
        // These are two adjacent AssignString slots. After them, the int at 252 and the bytes at
        // 256–257 are copied directly.
        AssignString((be*)((nint)self + 244), (be*)((nint)source + 244));
        AssignString((be*)((nint)self + 248), (be*)((nint)source + 248));
        *(int*)((nint)self + 252) = *(int*)((nint)source + 252);
        *(byte*)((nint)self + 256) = *(byte*)((nint)source + 256);
        *(byte*)((nint)self + 257) = *(byte*)((nint)source + 257);
        // Returning self rather than source lets callers chain assignments, in the same way as the
        // other assign helpers here.
        return self;
    }

    /// <summary>
    /// Only forwards to DestroySystem for the base part. COpenSkySystem has no offset-based fields
    /// in this file that would need separate handling.
    /// </summary>
    internal static unsafe void OpenSkyDestroy(COpenSkySystem* self)
    {
        DestroySystem((CSystem*)self);
    }

    /// <summary>
    /// Copies only the base portion. Since no COpenSkySystem field above 152 is touched here, the
    /// assign consists of just the AssignSystem call.
    /// </summary>
    internal static unsafe COpenSkySystem* OpenSkyAssign(COpenSkySystem* self, COpenSkySystem* source)
    {
        AssignSystem((CSystem*)self, (CSystem*)source);
        return self;
    }

    /// <summary>
    /// Reinterprets the int at 152 as uint. For example, a stored -1 reads as 4294967295, and the
    /// setter restores the same 4 bytes.
    /// </summary>
    internal static unsafe uint BeOnGetUid(CBeOnSystem* self)
    {
        return (uint)*(int*)((nint)self + 152);
    }

    internal static unsafe void BeOnSetUid(CBeOnSystem* self, uint uid)
    {
        *(int*)((nint)self + 152) = (int)uid;
    }

    /// <summary>
    /// Like the uid, the fields at 160 and 164 are stored as int and exposed as uint through
    /// unchecked casts. The slot at 156 between them is copied by AssignString in BeOnAssign.
    /// </summary>
    internal static unsafe uint BeOnGetIp160(CBeOnSystem* self)
    {
        return (uint)*(int*)((nint)self + 160);
    }

    internal static unsafe void BeOnSetIp160(CBeOnSystem* self, uint ip)
    {
        *(int*)((nint)self + 160) = (int)ip;
    }

    internal static unsafe uint BeOnGetIp164(CBeOnSystem* self)
    {
        return (uint)*(int*)((nint)self + 164);
    }

    internal static unsafe void BeOnSetIp164(CBeOnSystem* self, uint ip)
    {
        *(int*)((nint)self + 164) = (int)ip;
    }

    /// <summary>
    /// Two ushort fields sit back to back at 168 and 170, filling one 4-byte span before the
    /// AssignString slots at 172.
    /// </summary>
    internal static unsafe ushort BeOnGetPort168(CBeOnSystem* self)
    {
        return *(ushort*)((nint)self + 168);
    }

    internal static unsafe void BeOnSetPort168(CBeOnSystem* self, ushort port)
    {
        *(ushort*)((nint)self + 168) = port;
    }

    internal static unsafe ushort BeOnGetPort170(CBeOnSystem* self)
    {
        return *(ushort*)((nint)self + 170);
    }

    internal static unsafe void BeOnSetPort170(CBeOnSystem* self, ushort port)
    {
        *(ushort*)((nint)self + 170) = port;
    }

    /// <summary>
    /// The bytes at 184, 185 and 186 are packed together. Byte 187 and bytes 188–191 are left
    /// alone, so the double can start at 192.
    /// </summary>
    internal static unsafe byte BeOnGetNetworkSel(CBeOnSystem* self)
    {
        return *(byte*)((nint)self + 184);
    }

    internal static unsafe void BeOnSetNetworkSel(CBeOnSystem* self, byte networkSel)
    {
        *(byte*)((nint)self + 184) = networkSel;
    }

    internal static unsafe byte BeOnGetMinTimeInterval(CBeOnSystem* self)
    {
        return *(byte*)((nint)self + 185);
    }

    internal static unsafe void BeOnSetMinTimeInterval(CBeOnSystem* self, byte minTimeInterval)
    {
        *(byte*)((nint)self + 185) = minTimeInterval;
    }

    internal static unsafe byte BeOnGetSecTimeInterval(CBeOnSystem* self)
    {
        return *(byte*)((nint)self + 186);
    }

    internal static unsafe void BeOnSetSecTimeInterval(CBeOnSystem* self, byte secTimeInterval)
    {
        *(byte*)((nint)self + 186) = secTimeInterval;
    }

    /// <summary>
    /// Reads 8 bytes at 192 as an IEEE double. BeOnAssign copies these 8 bytes as one double value
    /// rather than as two ints.
    /// </summary>
    internal static unsafe double BeOnGetDistanceInterval(CBeOnSystem* self)
    {
        return *(double*)((nint)self + 192);
    }

    internal static unsafe void BeOnSetDistanceInterval(CBeOnSystem* self, double distanceInterval)
    {
        *(double*)((nint)self + 192) = distanceInterval;
    }

    /// <summary>
    /// The four bytes at 200–203 follow the 8-byte double, so they begin exactly where it ends.
    /// </summary>
    internal static unsafe byte BeOnGetMinuteFrequency(CBeOnSystem* self)
    {
        return *(byte*)((nint)self + 200);
    }

    internal static unsafe void BeOnSetMinuteFrequency(CBeOnSystem* self, byte minuteFrequency)
    {
        *(byte*)((nint)self + 200) = minuteFrequency;
    }

    internal static unsafe byte BeOnGetSecondFrequency(CBeOnSystem* self)
    {
        return *(byte*)((nint)self + 201);
    }

    internal static unsafe void BeOnSetSecondFrequency(CBeOnSystem* self, byte secondFrequency)
    {
        *(byte*)((nint)self + 201) = secondFrequency;
    }

    /// <summary>
    /// This getter and setter are named only by offset and carry a raw byte.
    /// </summary>
    internal static unsafe byte BeOnGetField202(CBeOnSystem* self)
    {
        return *(byte*)((nint)self + 202);
    }

    internal static unsafe void BeOnSetField202(CBeOnSystem* self, byte val)
    {
        *(byte*)((nint)self + 202) = val;
    }

    internal static unsafe byte BeOnGetField203(CBeOnSystem* self)
    {
        return *(byte*)((nint)self + 203);
    }

    internal static unsafe void BeOnSetField203(CBeOnSystem* self, byte val)
    {
        *(byte*)((nint)self + 203) = val;
    }

    /// <summary>
    /// Copies a CBeOnSystem from source into self and returns self. The base part goes first
    /// through AssignSystem, then the fields from 152 to 203, each at its own width. Four slots
    /// (156, 172, 176 and 180) go through AssignString, and the rest are plain copies.
    /// </summary>
    internal static unsafe CBeOnSystem* BeOnAssign(CBeOnSystem* self, CBeOnSystem* source)
    {
        AssignSystem((CSystem*)self, (CSystem*)source);
        *(int*)((nint)self + 152) = *(int*)((nint)source + 152);
        // This slot sits between the int at 152 and the int at 160. Each of these slots is 4 bytes
        // wide.
        AssignString((be*)((nint)self + 156), (be*)((nint)source + 156));
        *(int*)((nint)self + 160) = *(int*)((nint)source + 160);
        *(int*)((nint)self + 164) = *(int*)((nint)source + 164);
        *(ushort*)((nint)self + 168) = *(ushort*)((nint)source + 168);
        *(ushort*)((nint)self + 170) = *(ushort*)((nint)source + 170);
        // Three AssignString slots in a row, at 172, 176 and 180, fill the span between the ports
        // and the byte fields at 184.
        AssignString((be*)((nint)self + 172), (be*)((nint)source + 172));
        AssignString((be*)((nint)self + 176), (be*)((nint)source + 176));
        AssignString((be*)((nint)self + 180), (be*)((nint)source + 180));
        *(byte*)((nint)self + 184) = *(byte*)((nint)source + 184);
        *(byte*)((nint)self + 185) = *(byte*)((nint)source + 185);
        *(byte*)((nint)self + 186) = *(byte*)((nint)source + 186);
        *(double*)((nint)self + 192) = *(double*)((nint)source + 192);
        *(byte*)((nint)self + 200) = *(byte*)((nint)source + 200);
        *(byte*)((nint)self + 201) = *(byte*)((nint)source + 201);
        *(byte*)((nint)self + 202) = *(byte*)((nint)source + 202);
        *(byte*)((nint)self + 203) = *(byte*)((nint)source + 203);
        // Gap bytes 187–191 are never written, so the target keeps whatever it held there.
        return self;
    }

    /// <summary>
    /// Int at 156, which comes right after the AssignString slot at 152. McpttAssign copies each
    /// such slot and its following int as a pair.
    /// </summary>
    internal static unsafe int McpttGetIndex156(CMCPTTSystem* self)
    {
        return *(int*)((nint)self + 156);
    }

    internal static unsafe void McpttSetIndex156(CMCPTTSystem* self, int index)
    {
        *(int*)((nint)self + 156) = index;
    }

    /// <summary>
    /// Int at 164, which follows the AssignString slot at 160.
    /// </summary>
    internal static unsafe int McpttGetIndex164(CMCPTTSystem* self)
    {
        return *(int*)((nint)self + 164);
    }

    internal static unsafe void McpttSetIndex164(CMCPTTSystem* self, int index)
    {
        *(int*)((nint)self + 164) = index;
    }

    /// <summary>
    /// Int at 172, which follows the AssignString slot at 168. It is the last int before the three
    /// byte fields.
    /// </summary>
    internal static unsafe int McpttGetIndex172(CMCPTTSystem* self)
    {
        return *(int*)((nint)self + 172);
    }

    internal static unsafe void McpttSetIndex172(CMCPTTSystem* self, int index)
    {
        *(int*)((nint)self + 172) = index;
    }

    /// <summary>
    /// The three bytes at 176, 177 and 178 are adjacent. Each accessor reads or writes only its own
    /// byte.
    /// </summary>
    internal static unsafe byte McpttGetNetworkSelection(CMCPTTSystem* self)
    {
        return *(byte*)((nint)self + 176);
    }

    internal static unsafe void McpttSetNetworkSelection(CMCPTTSystem* self, byte networkSelection)
    {
        *(byte*)((nint)self + 176) = networkSelection;
    }

    internal static unsafe byte McpttGetMandownEnabled(CMCPTTSystem* self)
    {
        return *(byte*)((nint)self + 177);
    }

    internal static unsafe void McpttSetMandownEnabled(CMCPTTSystem* self, byte mandownEnabled)
    {
        *(byte*)((nint)self + 177) = mandownEnabled;
    }

    /// <summary>
    /// Byte at 178, which is the highest offset that McpttAssign copies.
    /// </summary>
    internal static unsafe byte McpttGetProvider(CMCPTTSystem* self)
    {
        return *(byte*)((nint)self + 178);
    }

    internal static unsafe void McpttSetProvider(CMCPTTSystem* self, byte provider)
    {
        *(byte*)((nint)self + 178) = provider;
    }

    /// <summary>
    /// Copies a CMCPTTSystem from source into self and returns self. After the base part is copied
    /// through AssignSystem, the fields alternate: an AssignString slot at 152, 160 or 168, then a
    /// plain int at the next 4-byte offset. The three bytes at 176–178 come last.
    /// </summary>
    internal static unsafe CMCPTTSystem* McpttAssign(CMCPTTSystem* self, CMCPTTSystem* source)
    {
        AssignSystem((CSystem*)self, (CSystem*)source);
        // This is the first of three AssignString slots, each followed by a plain int copy.
        AssignString((be*)((nint)self + 152), (be*)((nint)source + 152));
        *(int*)((nint)self + 156) = *(int*)((nint)source + 156);
        // The same pairing repeats here: the slot at 160 is copied natively, and then the int at
        // 164 is copied directly.
        AssignString((be*)((nint)self + 160), (be*)((nint)source + 160));
        *(int*)((nint)self + 164) = *(int*)((nint)source + 164);
        // This is the last slot-and-int pair. After it, only the three bytes at 176–178 remain to
        // be copied.
        AssignString((be*)((nint)self + 168), (be*)((nint)source + 168));
        *(int*)((nint)self + 172) = *(int*)((nint)source + 172);
        *(byte*)((nint)self + 176) = *(byte*)((nint)source + 176);
        *(byte*)((nint)self + 177) = *(byte*)((nint)source + 177);
        *(byte*)((nint)self + 178) = *(byte*)((nint)source + 178);
        return self;
    }

    /// <summary>
    /// Returns self as given and reads nothing from source, so a chained call still receives the
    /// target pointer.
    /// </summary>
    internal static unsafe std.fn* FnAssign(std.fn* self, std.fn* source)
    {
        return self;
    }

    /// <summary>
    /// This is the first CAlarmOpts accessor. It and those below index from offset 4, because
    /// offsets 0–3 are never touched here. Most groups start with a ushort at a 12-byte stride: for
    /// example, a ushort at 4 with bytes at 6, 7 and 8, then a ushort at 16 with bytes at 18, 19
    /// and 20.
    /// </summary>
    internal static unsafe ushort AlarmOptsGetAlmType4(CAlarmOpts* self)
    {
        return *(ushort*)((nint)self + 4);
    }

    internal static unsafe void AlarmOptsSetAlmType4(CAlarmOpts* self, ushort almType)
    {
        *(ushort*)((nint)self + 4) = almType;
    }

    internal static unsafe byte AlarmOptsGetRepeat6(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 6);
    }

    internal static unsafe void AlarmOptsSetRepeat6(CAlarmOpts* self, byte repeat)
    {
        *(byte*)((nint)self + 6) = repeat;
    }

    internal static unsafe byte AlarmOptsGetAlmOutput7(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 7);
    }

    internal static unsafe void AlarmOptsSetAlmOutput7(CAlarmOpts* self, byte almOutput)
    {
        *(byte*)((nint)self + 7) = almOutput;
    }

    internal static unsafe byte AlarmOptsGetAlmActive8(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 8);
    }

    internal static unsafe void AlarmOptsSetAlmActive8(CAlarmOpts* self, byte almActive)
    {
        *(byte*)((nint)self + 8) = almActive;
    }

    /// <summary>
    /// This follows the 12-byte stride: 4 + 12 = 16, with the repeat, output and active bytes at
    /// 18, 19 and 20.
    /// </summary>
    internal static unsafe ushort AlarmOptsGetAlarm16(CAlarmOpts* self)
    {
        return *(ushort*)((nint)self + 16);
    }

    internal static unsafe void AlarmOptsSetAlarm16(CAlarmOpts* self, ushort alarm)
    {
        *(ushort*)((nint)self + 16) = alarm;
    }

    internal static unsafe byte AlarmOptsGetRepeat18(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 18);
    }

    internal static unsafe void AlarmOptsSetRepeat18(CAlarmOpts* self, byte repeat)
    {
        *(byte*)((nint)self + 18) = repeat;
    }

    internal static unsafe byte AlarmOptsGetAlmOutput19(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 19);
    }

    internal static unsafe void AlarmOptsSetAlmOutput19(CAlarmOpts* self, byte almOutput)
    {
        *(byte*)((nint)self + 19) = almOutput;
    }

    internal static unsafe byte AlarmOptsGetAlmActive20(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 20);
    }

    internal static unsafe void AlarmOptsSetAlmActive20(CAlarmOpts* self, byte almActive)
    {
        *(byte*)((nint)self + 20) = almActive;
    }

    /// <summary>
    /// 16 + 12 = 28, so this group's bytes sit at 30, 31 and 32. This group holds an aux output and
    /// aux active pair instead of the alarm output and alarm active pair.
    /// </summary>
    internal static unsafe ushort AlarmOptsGetAlarm28(CAlarmOpts* self)
    {
        return *(ushort*)((nint)self + 28);
    }

    internal static unsafe void AlarmOptsSetAlarm28(CAlarmOpts* self, ushort alarm)
    {
        *(ushort*)((nint)self + 28) = alarm;
    }

    internal static unsafe byte AlarmOptsGetRepeat30(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 30);
    }

    internal static unsafe void AlarmOptsSetRepeat30(CAlarmOpts* self, byte repeat)
    {
        *(byte*)((nint)self + 30) = repeat;
    }

    internal static unsafe byte AlarmOptsGetAuxOutput31(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 31);
    }

    internal static unsafe void AlarmOptsSetAuxOutput31(CAlarmOpts* self, byte auxOutput)
    {
        *(byte*)((nint)self + 31) = auxOutput;
    }

    internal static unsafe byte AlarmOptsGetAuxActive32(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 32);
    }

    internal static unsafe void AlarmOptsSetAuxActive32(CAlarmOpts* self, byte auxActive)
    {
        *(byte*)((nint)self + 32) = auxActive;
    }

    /// <summary>
    /// 28 + 12 = 40, with bytes at 42, 43 and 44.
    /// </summary>
    internal static unsafe ushort AlarmOptsGetAux40(CAlarmOpts* self)
    {
        return *(ushort*)((nint)self + 40);
    }

    internal static unsafe void AlarmOptsSetAux40(CAlarmOpts* self, ushort aux)
    {
        *(ushort*)((nint)self + 40) = aux;
    }

    internal static unsafe byte AlarmOptsGetRepeat42(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 42);
    }

    internal static unsafe void AlarmOptsSetRepeat42(CAlarmOpts* self, byte repeat)
    {
        *(byte*)((nint)self + 42) = repeat;
    }

    internal static unsafe byte AlarmOptsGetAuxOutput43(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 43);
    }

    internal static unsafe void AlarmOptsSetAuxOutput43(CAlarmOpts* self, byte auxOutput)
    {
        *(byte*)((nint)self + 43) = auxOutput;
    }

    internal static unsafe byte AlarmOptsGetAuxActive44(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 44);
    }

    internal static unsafe void AlarmOptsSetAuxActive44(CAlarmOpts* self, byte auxActive)
    {
        *(byte*)((nint)self + 44) = auxActive;
    }

    /// <summary>
    /// This is the ushort at 52. After it the stride breaks: three single bytes at 54–56, then
    /// ushorts at 58, 60 and 62, then bytes at 64–66.
    /// </summary>
    internal static unsafe ushort AlarmOptsGetAlarm52(CAlarmOpts* self)
    {
        return *(ushort*)((nint)self + 52);
    }

    internal static unsafe void AlarmOptsSetAlarm52(CAlarmOpts* self, ushort alarm)
    {
        *(ushort*)((nint)self + 52) = alarm;
    }

    internal static unsafe byte AlarmOptsGetMute54(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 54);
    }

    internal static unsafe void AlarmOptsSetMute54(CAlarmOpts* self, byte mute)
    {
        *(byte*)((nint)self + 54) = mute;
    }

    internal static unsafe byte AlarmOptsGetMute55(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 55);
    }

    internal static unsafe void AlarmOptsSetMute55(CAlarmOpts* self, byte mute)
    {
        *(byte*)((nint)self + 55) = mute;
    }

    internal static unsafe byte AlarmOptsGetMute56(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 56);
    }

    internal static unsafe void AlarmOptsSetMute56(CAlarmOpts* self, byte mute)
    {
        *(byte*)((nint)self + 56) = mute;
    }

    /// <summary>
    /// The ushorts at 58, 60 and 62 are adjacent 2-byte fields, so each setter writes only its own
    /// pair of bytes.
    /// </summary>
    internal static unsafe ushort AlarmOptsGetAuxInput58(CAlarmOpts* self)
    {
        return *(ushort*)((nint)self + 58);
    }

    internal static unsafe void AlarmOptsSetAuxInput58(CAlarmOpts* self, ushort auxInput)
    {
        *(ushort*)((nint)self + 58) = auxInput;
    }

    internal static unsafe ushort AlarmOptsGetAuxInput60(CAlarmOpts* self)
    {
        return *(ushort*)((nint)self + 60);
    }

    internal static unsafe void AlarmOptsSetAuxInput60(CAlarmOpts* self, ushort auxInput)
    {
        *(ushort*)((nint)self + 60) = auxInput;
    }

    /// <summary>
    /// The ushort at 62 is followed by a repeat, output and active triple at 64, 65 and 66. The
    /// 12-byte stride then resumes at 72.
    /// </summary>
    internal static unsafe ushort AlarmOptsGetExtTxIndicator62(CAlarmOpts* self)
    {
        return *(ushort*)((nint)self + 62);
    }

    internal static unsafe void AlarmOptsSetExtTxIndicator62(CAlarmOpts* self, ushort extTxIndicator)
    {
        *(ushort*)((nint)self + 62) = extTxIndicator;
    }

    internal static unsafe byte AlarmOptsGetRepeat64(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 64);
    }

    internal static unsafe void AlarmOptsSetRepeat64(CAlarmOpts* self, byte repeat)
    {
        *(byte*)((nint)self + 64) = repeat;
    }

    internal static unsafe byte AlarmOptsGetAlmOutput65(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 65);
    }

    internal static unsafe void AlarmOptsSetAlmOutput65(CAlarmOpts* self, byte almOutput)
    {
        *(byte*)((nint)self + 65) = almOutput;
    }

    internal static unsafe byte AlarmOptsGetAlmActive66(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 66);
    }

    internal static unsafe void AlarmOptsSetAlmActive66(CAlarmOpts* self, byte almActive)
    {
        *(byte*)((nint)self + 66) = almActive;
    }

    /// <summary>
    /// 72 + 12 = 84. The field at 84 has a different layout from the other groups, because a run of
    /// single bytes follows it from 86 to 95.
    /// </summary>
    internal static unsafe ushort AlarmOptsGetEmerg72(CAlarmOpts* self)
    {
        return *(ushort*)((nint)self + 72);
    }

    internal static unsafe void AlarmOptsSetEmerg72(CAlarmOpts* self, ushort emerg)
    {
        *(ushort*)((nint)self + 72) = emerg;
    }

    internal static unsafe byte AlarmOptsGetRepeat74(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 74);
    }

    internal static unsafe void AlarmOptsSetRepeat74(CAlarmOpts* self, byte repeat)
    {
        *(byte*)((nint)self + 74) = repeat;
    }

    internal static unsafe byte AlarmOptsGetAlmOutput75(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 75);
    }

    internal static unsafe void AlarmOptsSetAlmOutput75(CAlarmOpts* self, byte almOutput)
    {
        *(byte*)((nint)self + 75) = almOutput;
    }

    internal static unsafe byte AlarmOptsGetAlmActive76(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 76);
    }

    internal static unsafe void AlarmOptsSetAlmActive76(CAlarmOpts* self, byte almActive)
    {
        *(byte*)((nint)self + 76) = almActive;
    }

    internal static unsafe ushort AlarmOptsGetEmerg84(CAlarmOpts* self)
    {
        return *(ushort*)((nint)self + 84);
    }

    internal static unsafe void AlarmOptsSetEmerg84(CAlarmOpts* self, ushort emerg)
    {
        *(ushort*)((nint)self + 84) = emerg;
    }

    /// <summary>
    /// This is the only field that is read and written as a C# bool. It occupies the single byte at
    /// 86.
    /// </summary>
    internal static unsafe bool AlarmOptsGetClear86(CAlarmOpts* self)
    {
        return *(bool*)((nint)self + 86);
    }

    internal static unsafe void AlarmOptsSetClear86(CAlarmOpts* self, bool clear)
    {
        *(bool*)((nint)self + 86) = clear;
    }

    /// <summary>
    /// Each byte from 87 to 95 has its own accessor. Writing one of them leaves its neighbours
    /// unchanged.
    /// </summary>
    internal static unsafe byte AlarmOptsGetEncryEnable87(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 87);
    }

    internal static unsafe void AlarmOptsSetEncryEnable87(CAlarmOpts* self, byte encryenable)
    {
        *(byte*)((nint)self + 87) = encryenable;
    }

    internal static unsafe byte AlarmOptsGetMute88(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 88);
    }

    internal static unsafe void AlarmOptsSetMute88(CAlarmOpts* self, byte mute)
    {
        *(byte*)((nint)self + 88) = mute;
    }

    internal static unsafe byte AlarmOptsGetMute89(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 89);
    }

    internal static unsafe void AlarmOptsSetMute89(CAlarmOpts* self, byte mute)
    {
        *(byte*)((nint)self + 89) = mute;
    }

    /// <summary>
    /// Byte at 90, which sits between the mute bytes at 88–89 and those at 91–92.
    /// </summary>
    internal static unsafe byte AlarmOptsGetEncryReceived90(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 90);
    }

    internal static unsafe void AlarmOptsSetEncryReceived90(CAlarmOpts* self, byte encryreceived)
    {
        *(byte*)((nint)self + 90) = encryreceived;
    }

    internal static unsafe byte AlarmOptsGetMute91(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 91);
    }

    internal static unsafe void AlarmOptsSetMute91(CAlarmOpts* self, byte mute)
    {
        *(byte*)((nint)self + 91) = mute;
    }

    internal static unsafe byte AlarmOptsGetMute92(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 92);
    }

    internal static unsafe void AlarmOptsSetMute92(CAlarmOpts* self, byte mute)
    {
        *(byte*)((nint)self + 92) = mute;
    }

    /// <summary>
    /// The bytes at 93, 94 and 95 form a repeat, output and active triple, though no ushort comes
    /// right before them.
    /// </summary>
    internal static unsafe byte AlarmOptsGetRepeat93(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 93);
    }

    internal static unsafe void AlarmOptsSetRepeat93(CAlarmOpts* self, byte repeat)
    {
        *(byte*)((nint)self + 93) = repeat;
    }

    internal static unsafe byte AlarmOptsGetAlmOutput94(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 94);
    }

    internal static unsafe void AlarmOptsSetAlmOutput94(CAlarmOpts* self, byte almOutput)
    {
        *(byte*)((nint)self + 94) = almOutput;
    }

    internal static unsafe byte AlarmOptsGetAlmActive95(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 95);
    }

    internal static unsafe void AlarmOptsSetAlmActive95(CAlarmOpts* self, byte almActive)
    {
        *(byte*)((nint)self + 95) = almActive;
    }

    /// <summary>
    /// The 12-byte stride resumes here with groups at 100, 112, 124, 136, 148 and 160.
    /// </summary>
    internal static unsafe ushort AlarmOptsGetAlarm100(CAlarmOpts* self)
    {
        return *(ushort*)((nint)self + 100);
    }

    internal static unsafe void AlarmOptsSetAlarm100(CAlarmOpts* self, ushort alarm)
    {
        *(ushort*)((nint)self + 100) = alarm;
    }

    internal static unsafe byte AlarmOptsGetRepeat102(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 102);
    }

    internal static unsafe void AlarmOptsSetRepeat102(CAlarmOpts* self, byte repeat)
    {
        *(byte*)((nint)self + 102) = repeat;
    }

    internal static unsafe byte AlarmOptsGetAuxOutput103(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 103);
    }

    internal static unsafe void AlarmOptsSetAuxOutput103(CAlarmOpts* self, byte auxOutput)
    {
        *(byte*)((nint)self + 103) = auxOutput;
    }

    internal static unsafe byte AlarmOptsGetAuxActive104(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 104);
    }

    internal static unsafe void AlarmOptsSetAuxActive104(CAlarmOpts* self, byte auxActive)
    {
        *(byte*)((nint)self + 104) = auxActive;
    }

    /// <summary>
    /// 100 + 12 = 112, with bytes at 114, 115 and 116.
    /// </summary>
    internal static unsafe ushort AlarmOptsGetAux112(CAlarmOpts* self)
    {
        return *(ushort*)((nint)self + 112);
    }

    internal static unsafe void AlarmOptsSetAux112(CAlarmOpts* self, ushort aux)
    {
        *(ushort*)((nint)self + 112) = aux;
    }

    internal static unsafe byte AlarmOptsGetRepeat114(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 114);
    }

    internal static unsafe void AlarmOptsSetRepeat114(CAlarmOpts* self, byte repeat)
    {
        *(byte*)((nint)self + 114) = repeat;
    }

    internal static unsafe byte AlarmOptsGetAlmOutput115(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 115);
    }

    internal static unsafe void AlarmOptsSetAlmOutput115(CAlarmOpts* self, byte almOutput)
    {
        *(byte*)((nint)self + 115) = almOutput;
    }

    internal static unsafe byte AlarmOptsGetAlmActive116(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 116);
    }

    internal static unsafe void AlarmOptsSetAlmActive116(CAlarmOpts* self, byte almActive)
    {
        *(byte*)((nint)self + 116) = almActive;
    }

    /// <summary>
    /// 112 + 12 = 124, with bytes at 126, 127 and 128.
    /// </summary>
    internal static unsafe ushort AlarmOptsGetEmerg124(CAlarmOpts* self)
    {
        return *(ushort*)((nint)self + 124);
    }

    internal static unsafe void AlarmOptsSetEmerg124(CAlarmOpts* self, ushort emerg)
    {
        *(ushort*)((nint)self + 124) = emerg;
    }

    internal static unsafe byte AlarmOptsGetRepeat126(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 126);
    }

    internal static unsafe void AlarmOptsSetRepeat126(CAlarmOpts* self, byte repeat)
    {
        *(byte*)((nint)self + 126) = repeat;
    }

    internal static unsafe byte AlarmOptsGetAlmOutput127(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 127);
    }

    internal static unsafe void AlarmOptsSetAlmOutput127(CAlarmOpts* self, byte almOutput)
    {
        *(byte*)((nint)self + 127) = almOutput;
    }

    internal static unsafe byte AlarmOptsGetAlmActive128(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 128);
    }

    internal static unsafe void AlarmOptsSetAlmActive128(CAlarmOpts* self, byte almActive)
    {
        *(byte*)((nint)self + 128) = almActive;
    }

    /// <summary>
    /// 124 + 12 = 136, with bytes at 138, 139 and 140.
    /// </summary>
    internal static unsafe ushort AlarmOptsGetEcit136(CAlarmOpts* self)
    {
        return *(ushort*)((nint)self + 136);
    }

    internal static unsafe void AlarmOptsSetEcit136(CAlarmOpts* self, ushort ecit)
    {
        *(ushort*)((nint)self + 136) = ecit;
    }

    internal static unsafe byte AlarmOptsGetRepeat138(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 138);
    }

    internal static unsafe void AlarmOptsSetRepeat138(CAlarmOpts* self, byte repeat)
    {
        *(byte*)((nint)self + 138) = repeat;
    }

    internal static unsafe byte AlarmOptsGetAlmOutput139(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 139);
    }

    internal static unsafe void AlarmOptsSetAlmOutput139(CAlarmOpts* self, byte almOutput)
    {
        *(byte*)((nint)self + 139) = almOutput;
    }

    internal static unsafe byte AlarmOptsGetAlmActive140(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 140);
    }

    internal static unsafe void AlarmOptsSetAlmActive140(CAlarmOpts* self, byte almActive)
    {
        *(byte*)((nint)self + 140) = almActive;
    }

    /// <summary>
    /// 136 + 12 = 148, with bytes at 150, 151 and 152.
    /// </summary>
    internal static unsafe ushort AlarmOptsGetEcit148(CAlarmOpts* self)
    {
        return *(ushort*)((nint)self + 148);
    }

    internal static unsafe void AlarmOptsSetEcit148(CAlarmOpts* self, ushort ecit)
    {
        *(ushort*)((nint)self + 148) = ecit;
    }

    internal static unsafe byte AlarmOptsGetRepeat150(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 150);
    }

    internal static unsafe void AlarmOptsSetRepeat150(CAlarmOpts* self, byte repeat)
    {
        *(byte*)((nint)self + 150) = repeat;
    }

    internal static unsafe byte AlarmOptsGetAlmOutput151(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 151);
    }

    internal static unsafe void AlarmOptsSetAlmOutput151(CAlarmOpts* self, byte almOutput)
    {
        *(byte*)((nint)self + 151) = almOutput;
    }

    /// <summary>
    /// Byte at 152, which is the last byte of the group that starts at 148.
    /// </summary>
    internal static unsafe byte AlarmOptsGetAlmActive152(CAlarmOpts* self)
    {
        return *(byte*)((nint)self + 152);
    }

    internal static unsafe void AlarmOptsSetAlmActive152(CAlarmOpts* self, byte almActive)
    {
        *(byte*)((nint)self + 152) = almActive;
    }

    /// <summary>
    /// The ushort at 160, which covers bytes 160–161, is the highest offset that any CAlarmOpts
    /// accessor here reaches. No bytes of a group follow it.
    /// </summary>
    internal static unsafe ushort AlarmOptsGetEcit160(CAlarmOpts* self)
    {
        return *(ushort*)((nint)self + 160);
    }

    internal static unsafe void AlarmOptsSetEcit160(CAlarmOpts* self, ushort ecit)
    {
        *(ushort*)((nint)self + 160) = ecit;
    }
}
