internal partial class Module1 {
    /// <summary>
    /// Every accessor in this group adds a fixed byte offset to a raw pointer, so callers must pass
    /// a pointer to a live block at least as large as the highest offset used; nothing here checks
    /// for null. The ramp value is the 16-bit word at offsets 8 and 9.
    /// </summary>
    internal static unsafe ushort KeypadCtrlOpts_GetRampFunct(CKeypadCtrlOpts* opts) {
        return *(ushort*)((byte*)opts + 8);
    }

    /// <summary>
    /// Writes both bytes at offsets 8 and 9; KeypadCtrlOpts_Assign copies the same word, so a value
    /// set here survives an assignment.
    /// </summary>
    internal static unsafe void KeypadCtrlOpts_SetRampFunct(CKeypadCtrlOpts* opts, ushort rampFunct) {
        *(ushort*)((byte*)opts + 8) = rampFunct;
    }

    /// <summary>
    /// Reads the 16-bit word at offsets 10 and 11, directly after the ramp word, so the two values
    /// never overlap.
    /// </summary>
    internal static unsafe ushort KeypadCtrlOpts_GetKnobFunct(CKeypadCtrlOpts* opts) {
        return *(ushort*)((byte*)opts + 10);
    }

    internal static unsafe void KeypadCtrlOpts_SetKnobFunct(CKeypadCtrlOpts* opts, ushort knobFunct) {
        *(ushort*)((byte*)opts + 10) = knobFunct;
    }

    /// <summary>
    /// Reads the 16-bit word at offsets 12 and 13; the single-byte values that follow begin at
    /// offset 14.
    /// </summary>
    internal static unsafe ushort KeypadCtrlOpts_GetKey(CKeypadCtrlOpts* opts) {
        return *(ushort*)((byte*)opts + 12);
    }

    internal static unsafe void KeypadCtrlOpts_SetKey(CKeypadCtrlOpts* opts, ushort key) {
        *(ushort*)((byte*)opts + 12) = key;
    }

    /// <summary>
    /// Offsets 14 through 20 hold seven single-byte values. Each is read and written as a raw byte
    /// with no range check, so any value from 0 to 255 comes back unchanged.
    /// </summary>
    internal static unsafe byte KeypadCtrlOpts_GetEmerSwitch(CKeypadCtrlOpts* opts) {
        return *((byte*)opts + 14);
    }

    internal static unsafe void KeypadCtrlOpts_SetEmerSwitch(CKeypadCtrlOpts* opts, byte emerSwitch) {
        *((byte*)opts + 14) = emerSwitch;
    }

    internal static unsafe byte KeypadCtrlOpts_GetIndv(CKeypadCtrlOpts* opts) {
        return *((byte*)opts + 15);
    }

    internal static unsafe void KeypadCtrlOpts_SetIndv(CKeypadCtrlOpts* opts, byte indv) {
        *((byte*)opts + 15) = indv;
    }

    internal static unsafe byte KeypadCtrlOpts_GetPhn(CKeypadCtrlOpts* opts) {
        return *((byte*)opts + 16);
    }

    internal static unsafe void KeypadCtrlOpts_SetPhn(CKeypadCtrlOpts* opts, byte phn) {
        *((byte*)opts + 16) = phn;
    }

    /// <summary>
    /// The three bytes at offsets 17, 18 and 19 are separate settings; writing one never changes
    /// its neighbours.
    /// </summary>
    internal static unsafe byte KeypadCtrlOpts_GetDisScan(CKeypadCtrlOpts* opts) {
        return *((byte*)opts + 17);
    }

    internal static unsafe void KeypadCtrlOpts_SetDisScan(CKeypadCtrlOpts* opts, byte disScan) {
        *((byte*)opts + 17) = disScan;
    }

    internal static unsafe byte KeypadCtrlOpts_GetDisCg(CKeypadCtrlOpts* opts) {
        return *((byte*)opts + 18);
    }

    internal static unsafe void KeypadCtrlOpts_SetDisCg(CKeypadCtrlOpts* opts, byte disCg) {
        *((byte*)opts + 18) = disCg;
    }

    internal static unsafe byte KeypadCtrlOpts_GetDisT99(CKeypadCtrlOpts* opts) {
        return *((byte*)opts + 19);
    }

    internal static unsafe void KeypadCtrlOpts_SetDisT99(CKeypadCtrlOpts* opts, byte disT99) {
        *((byte*)opts + 19) = disT99;
    }

    /// <summary>
    /// Offset 20 is the last single byte in this layout. Offsets 21 to 23 are neither read nor
    /// copied by any method here, and the next field starts at offset 24, a multiple of 4.
    /// </summary>
    internal static unsafe byte KeypadCtrlOpts_GetT99Rem(CKeypadCtrlOpts* opts) {
        return *((byte*)opts + 20);
    }

    internal static unsafe void KeypadCtrlOpts_SetT99Rem(CKeypadCtrlOpts* opts, byte t99Rem) {
        *((byte*)opts + 20) = t99Rem;
    }

    /// <summary>
    /// Reads a full 32-bit int at offsets 24 to 27. This is the widest field of the layout and the
    /// last one KeypadCtrlOpts_Assign copies.
    /// </summary>
    internal static unsafe int KeypadCtrlOpts_GetZeroize(CKeypadCtrlOpts* opts) {
        return *(int*)((byte*)opts + 24);
    }

    internal static unsafe void KeypadCtrlOpts_SetZeroize(CKeypadCtrlOpts* opts, int zeroize) {
        *(int*)((byte*)opts + 24) = zeroize;
    }

    /// <summary>
    /// The body is empty, so calling it changes no bytes; the block can still be read or assigned
    /// afterwards.
    /// </summary>
    internal static unsafe void KeypadCtrlOpts_Destroy(CKeypadCtrlOpts* opts) {
    }

    /// <summary>
    /// Copies field by field at each field's own width: bytes 4 to 6, the words at 8, 10 and 12,
    /// bytes 14 to 20 and the int at 24. Bytes 0 to 3, 7 and 21 to 23 of the target keep their old
    /// values.
    /// </summary>
    internal static unsafe CKeypadCtrlOpts* KeypadCtrlOpts_Assign(CKeypadCtrlOpts* opts, CKeypadCtrlOpts* source) {
        byte* target = (byte*)opts;
        byte* origin = (byte*)source;
        // Offsets 4 to 6 have no getter or setter in this group, but they are still copied along
        // with the accessor-backed fields.
        target[4] = origin[4];
        target[5] = origin[5];
        target[6] = origin[6];
        *(ushort*)(target + 8) = *(ushort*)(origin + 8);
        *(ushort*)(target + 10) = *(ushort*)(origin + 10);
        *(ushort*)(target + 12) = *(ushort*)(origin + 12);
        target[14] = origin[14];
        target[15] = origin[15];
        target[16] = origin[16];
        target[17] = origin[17];
        target[18] = origin[18];
        target[19] = origin[19];
        target[20] = origin[20];
        *(int*)(target + 24) = *(int*)(origin + 24);
        // Returning the target rather than the source lets callers chain the result as the
        // assigned-to object.
        return opts;
    }

    /// <summary>
    /// This copies offsets 4 to 9 and the CStringAssign-managed field at 12. Bytes 0 to 3 and 10 to 11 of the
    /// target are left as they were.
    /// </summary>
    internal static unsafe CKeypadCtrlOpts_E2* KeypadCtrlOptsE2_Copy(CKeypadCtrlOpts_E2* opts, CKeypadCtrlOpts_E2* source) {
        byte* target = (byte*)opts;
        byte* origin = (byte*)source;
        *(ushort*)(target + 4) = *(ushort*)(origin + 4);
        *(ushort*)(target + 6) = *(ushort*)(origin + 6);
        target[8] = origin[8];
        target[9] = origin[9];
        // The field at offset 12 goes through CStringAssign rather than a byte copy. Copy and Assign both
        // rely on CStringAssign to duplicate it.
        CStringAssign((ATL.be*)(target + 12), (ATL.be*)(origin + 12));
        return opts;
    }

    /// <summary>
    /// The body matches KeypadCtrlOptsE2_Copy step for step: the words at 4 and 6, bytes 8 and 9,
    /// then the field at 12 through CStringAssign. Bytes 0 to 3 and 10 to 11 are left untouched.
    /// </summary>
    internal static unsafe CKeypadCtrlOpts_E2* KeypadCtrlOptsE2_Assign(CKeypadCtrlOpts_E2* opts, CKeypadCtrlOpts_E2* source) {
        byte* target = (byte*)opts;
        byte* origin = (byte*)source;
        *(ushort*)(target + 4) = *(ushort*)(origin + 4);
        *(ushort*)(target + 6) = *(ushort*)(origin + 6);
        target[8] = origin[8];
        target[9] = origin[9];
        CStringAssign((ATL.be*)(target + 12), (ATL.be*)(origin + 12));
        return opts;
    }

    /// <summary>
    /// The body is empty, so the E1 block's bytes stay as they are after this call.
    /// </summary>
    internal static unsafe void KeypadCtrlOptsE1_Destroy(CKeypadCtrlOpts_E1* opts) {
    }

    /// <summary>
    /// Copies the word at 4, the eight single bytes at 6 to 13, and the words at 14 and 16, ending
    /// at offset 17. Bytes 0 to 3 are not written. Every write stays below the 20 that
    /// KeypadCtrlOptsE1_DeletingDestroy passes to the sized delete.
    /// </summary>
    internal static unsafe CKeypadCtrlOpts_E1* KeypadCtrlOptsE1_Copy(CKeypadCtrlOpts_E1* opts, CKeypadCtrlOpts_E1* source) {
        byte* target = (byte*)opts;
        byte* origin = (byte*)source;
        *(ushort*)(target + 4) = *(ushort*)(origin + 4);
        target[6] = origin[6];
        target[7] = origin[7];
        target[8] = origin[8];
        target[9] = origin[9];
        target[10] = origin[10];
        target[11] = origin[11];
        target[12] = origin[12];
        target[13] = origin[13];
        *(ushort*)(target + 14) = *(ushort*)(origin + 14);
        *(ushort*)(target + 16) = *(ushort*)(origin + 16);
        return opts;
    }

    /// <summary>
    /// Performs exactly the same copies as KeypadCtrlOptsE1_Copy, so the two give identical results
    /// on an existing target.
    /// </summary>
    internal static unsafe CKeypadCtrlOpts_E1* KeypadCtrlOptsE1_Assign(CKeypadCtrlOpts_E1* opts, CKeypadCtrlOpts_E1* source) {
        byte* target = (byte*)opts;
        byte* origin = (byte*)source;
        *(ushort*)(target + 4) = *(ushort*)(origin + 4);
        target[6] = origin[6];
        target[7] = origin[7];
        target[8] = origin[8];
        target[9] = origin[9];
        target[10] = origin[10];
        target[11] = origin[11];
        target[12] = origin[12];
        target[13] = origin[13];
        *(ushort*)(target + 14) = *(ushort*)(origin + 14);
        *(ushort*)(target + 16) = *(ushort*)(origin + 16);
        return opts;
    }

    /// <summary>
    /// Bit 0 of flags decides whether delete is called at all, and bit 2 picks the form that also
    /// passes 20. With flags 0 nothing is deleted. With 1, delete(opts) runs. With 5, delete(opts,
    /// 20) runs. With 4 alone nothing runs, because bit 0 is clear. KeypadCtrlOptsE1_Destroy is not
    /// called on this path.
    /// </summary>
    internal static unsafe void* KeypadCtrlOptsE1_DeletingDestroy(CKeypadCtrlOpts_E1* opts, uint flags) {
        if ((flags & 1u) != 0u) {
            if ((flags & 4u) == 0u) {
                delete((void*)opts);
            }
            else {
                delete((void*)opts, 20u);
            }
        }
        // The same pointer is returned whether or not delete ran.
        return (void*)opts;
    }

    /// <summary>
    /// As in the other layouts, CDisplayOpts fields start at offset 4. Offsets 4 to 15 are twelve
    /// single-byte settings, each stored raw with no range check.
    /// </summary>
    internal static unsafe byte DisplayOpts_GetMap(CDisplayOpts* opts) {
        return *((byte*)opts + 4);
    }

    internal static unsafe void DisplayOpts_SetMap(CDisplayOpts* opts, byte map) {
        *((byte*)opts + 4) = map;
    }

    internal static unsafe byte DisplayOpts_GetDisplayGrpID(CDisplayOpts* opts) {
        return *((byte*)opts + 5);
    }

    internal static unsafe void DisplayOpts_SetDisplayGrpID(CDisplayOpts* opts, byte displayGrpID) {
        *((byte*)opts + 5) = displayGrpID;
    }

    internal static unsafe byte DisplayOpts_GetDisplayIndvID(CDisplayOpts* opts) {
        return *((byte*)opts + 6);
    }

    internal static unsafe void DisplayOpts_SetDisplayIndvID(CDisplayOpts* opts, byte displayIndvID) {
        *((byte*)opts + 6) = displayIndvID;
    }

    internal static unsafe byte DisplayOpts_GetIndicator(CDisplayOpts* opts) {
        return *((byte*)opts + 7);
    }

    internal static unsafe void DisplayOpts_SetIndicator(CDisplayOpts* opts, byte indicator) {
        *((byte*)opts + 7) = indicator;
    }

    internal static unsafe byte DisplayOpts_GetIcon(CDisplayOpts* opts) {
        return *((byte*)opts + 8);
    }

    internal static unsafe void DisplayOpts_SetIcon(CDisplayOpts* opts, byte icon) {
        *((byte*)opts + 8) = icon;
    }

    internal static unsafe byte DisplayOpts_GetCombDisplay(CDisplayOpts* opts) {
        return *((byte*)opts + 9);
    }

    internal static unsafe void DisplayOpts_SetCombDisplay(CDisplayOpts* opts, byte combDisplay) {
        *((byte*)opts + 9) = combDisplay;
    }

    /// <summary>
    /// The volume display setting is one raw byte at offset 10, so values above 255 cannot be
    /// stored.
    /// </summary>
    internal static unsafe byte DisplayOpts_GetVolDisplay(CDisplayOpts* opts) {
        return *((byte*)opts + 10);
    }

    internal static unsafe void DisplayOpts_SetVolDisplay(CDisplayOpts* opts, byte volDisplay) {
        *((byte*)opts + 10) = volDisplay;
    }

    internal static unsafe byte DisplayOpts_GetTxBacklight(CDisplayOpts* opts) {
        return *((byte*)opts + 11);
    }

    internal static unsafe void DisplayOpts_SetTxBacklight(CDisplayOpts* opts, byte txBacklight) {
        *((byte*)opts + 11) = txBacklight;
    }

    internal static unsafe byte DisplayOpts_GetIcallStore(CDisplayOpts* opts) {
        return *((byte*)opts + 12);
    }

    internal static unsafe void DisplayOpts_SetIcallStore(CDisplayOpts* opts, byte icallStore) {
        *((byte*)opts + 12) = icallStore;
    }

    internal static unsafe byte DisplayOpts_GetVehCharge(CDisplayOpts* opts) {
        return *((byte*)opts + 13);
    }

    internal static unsafe void DisplayOpts_SetVehCharge(CDisplayOpts* opts, byte vehCharge) {
        *((byte*)opts + 13) = vehCharge;
    }

    internal static unsafe byte DisplayOpts_GetSysGrpDisplay(CDisplayOpts* opts) {
        return *((byte*)opts + 14);
    }

    internal static unsafe void DisplayOpts_SetSysGrpDisplay(CDisplayOpts* opts, byte sysGrpDisplay) {
        *((byte*)opts + 14) = sysGrpDisplay;
    }

    internal static unsafe byte DisplayOpts_GetUnitDisplay(CDisplayOpts* opts) {
        return *((byte*)opts + 15);
    }

    internal static unsafe void DisplayOpts_SetUnitDisplay(CDisplayOpts* opts, byte unitDisplay) {
        *((byte*)opts + 15) = unitDisplay;
    }

    /// <summary>
    /// Reads the 16-bit word at offsets 16 and 17. It is the only two-byte field between the run of
    /// single bytes and the delimiter byte at 18.
    /// </summary>
    internal static unsafe ushort DisplayOpts_GetLevel(CDisplayOpts* opts) {
        return *(ushort*)((byte*)opts + 16);
    }

    internal static unsafe void DisplayOpts_SetLevel(CDisplayOpts* opts, ushort level) {
        *(ushort*)((byte*)opts + 16) = level;
    }

    internal static unsafe byte DisplayOpts_GetDelimeter(CDisplayOpts* opts) {
        return *((byte*)opts + 18);
    }

    internal static unsafe void DisplayOpts_SetDelimeter(CDisplayOpts* opts, byte delimeter) {
        *((byte*)opts + 18) = delimeter;
    }

    /// <summary>
    /// Reads an 8-byte double at offsets 24 to 31; 24 is a multiple of 8. Offsets 19 to 23 are
    /// skipped and are neither read nor copied by DisplayOpts_Assign.
    /// </summary>
    internal static unsafe double DisplayOpts_GetTime(CDisplayOpts* opts) {
        return *(double*)((byte*)opts + 24);
    }

    internal static unsafe void DisplayOpts_SetTime(CDisplayOpts* opts, double time) {
        *(double*)((byte*)opts + 24) = time;
    }

    /// <summary>
    /// Offsets 32 and 33 hold two independent display bytes. DisplayOpts_GetDisplay2 reads the byte
    /// at 33, not a second copy of the one at 32.
    /// </summary>
    internal static unsafe byte DisplayOpts_GetDisplay(CDisplayOpts* opts) {
        return *((byte*)opts + 32);
    }

    internal static unsafe void DisplayOpts_SetDisplay(CDisplayOpts* opts, byte display) {
        *((byte*)opts + 32) = display;
    }

    internal static unsafe byte DisplayOpts_GetDisplay2(CDisplayOpts* opts) {
        return *((byte*)opts + 33);
    }

    internal static unsafe void DisplayOpts_SetDisplay2(CDisplayOpts* opts, byte display) {
        *((byte*)opts + 33) = display;
    }

    /// <summary>
    /// Three 32-bit ints follow at offsets 36, 40 and 44. Offsets 34 and 35, between the last
    /// display byte and the first int, are unused here.
    /// </summary>
    internal static unsafe int DisplayOpts_GetTglMsg(CDisplayOpts* opts) {
        return *(int*)((byte*)opts + 36);
    }

    internal static unsafe void DisplayOpts_SetTglMsg(CDisplayOpts* opts, int tglMsg) {
        *(int*)((byte*)opts + 36) = tglMsg;
    }

    internal static unsafe int DisplayOpts_GetSameSize(CDisplayOpts* opts) {
        return *(int*)((byte*)opts + 40);
    }

    internal static unsafe void DisplayOpts_SetSameSize(CDisplayOpts* opts, int sameSize) {
        *(int*)((byte*)opts + 40) = sameSize;
    }

    /// <summary>
    /// The int at offsets 44 to 47 is the highest field of this layout that any method here
    /// touches.
    /// </summary>
    internal static unsafe int DisplayOpts_GetBank(CDisplayOpts* opts) {
        return *(int*)((byte*)opts + 44);
    }

    internal static unsafe void DisplayOpts_SetBank(CDisplayOpts* opts, int bank) {
        *(int*)((byte*)opts + 44) = bank;
    }

    /// <summary>
    /// The body is empty, so destroying changes nothing in the block.
    /// </summary>
    internal static unsafe void DisplayOpts_Destroy(CDisplayOpts* opts) {
    }

    /// <summary>
    /// Copies each field at its own width: bytes 4 to 15, the word at 16, the byte at 18, the
    /// double at 24, bytes 32 and 33, and the ints at 36, 40 and 44. Bytes 0 to 3, 19 to 23 and 34
    /// to 35 of the target keep their prior contents.
    /// </summary>
    internal static unsafe CDisplayOpts* DisplayOpts_Assign(CDisplayOpts* opts, CDisplayOpts* source) {
        byte* target = (byte*)opts;
        byte* origin = (byte*)source;
        target[4] = origin[4];
        target[5] = origin[5];
        target[6] = origin[6];
        target[7] = origin[7];
        target[8] = origin[8];
        target[9] = origin[9];
        target[10] = origin[10];
        target[11] = origin[11];
        target[12] = origin[12];
        target[13] = origin[13];
        target[14] = origin[14];
        target[15] = origin[15];
        *(ushort*)(target + 16) = *(ushort*)(origin + 16);
        target[18] = origin[18];
        *(double*)(target + 24) = *(double*)(origin + 24);
        target[32] = origin[32];
        target[33] = origin[33];
        *(int*)(target + 36) = *(int*)(origin + 36);
        *(int*)(target + 40) = *(int*)(origin + 40);
        *(int*)(target + 44) = *(int*)(origin + 44);
        return opts;
    }

    /// <summary>
    /// The ignition settings are ten single bytes at offsets 4 to 13, each stored raw with no range
    /// check.
    /// </summary>
    internal static unsafe byte IgnitionOpts_GetCtrl(CIgnitionOpts* opts) {
        return *((byte*)opts + 4);
    }

    internal static unsafe void IgnitionOpts_SetCtrl(CIgnitionOpts* opts, byte ctrl) {
        *((byte*)opts + 4) = ctrl;
    }

    internal static unsafe byte IgnitionOpts_GetEmerTx(CIgnitionOpts* opts) {
        return *((byte*)opts + 5);
    }

    internal static unsafe void IgnitionOpts_SetEmerTx(CIgnitionOpts* opts, byte emerTx) {
        *((byte*)opts + 5) = emerTx;
    }

    internal static unsafe byte IgnitionOpts_GetNormTx(CIgnitionOpts* opts) {
        return *((byte*)opts + 6);
    }

    internal static unsafe void IgnitionOpts_SetNormTx(CIgnitionOpts* opts, byte normTx) {
        *((byte*)opts + 6) = normTx;
    }

    internal static unsafe byte IgnitionOpts_GetSirenLight(CIgnitionOpts* opts) {
        return *((byte*)opts + 7);
    }

    internal static unsafe void IgnitionOpts_SetSirenLight(CIgnitionOpts* opts, byte sirenLight) {
        *((byte*)opts + 7) = sirenLight;
    }

    internal static unsafe byte IgnitionOpts_GetExtAlarm(CIgnitionOpts* opts) {
        return *((byte*)opts + 8);
    }

    internal static unsafe void IgnitionOpts_SetExtAlarm(CIgnitionOpts* opts, byte extAlarm) {
        *((byte*)opts + 8) = extAlarm;
    }

    internal static unsafe byte IgnitionOpts_GetMethod(CIgnitionOpts* opts) {
        return *((byte*)opts + 9);
    }

    internal static unsafe void IgnitionOpts_SetMethod(CIgnitionOpts* opts, byte method) {
        *((byte*)opts + 9) = method;
    }

    internal static unsafe byte IgnitionOpts_GetPriority(CIgnitionOpts* opts) {
        return *((byte*)opts + 10);
    }

    internal static unsafe void IgnitionOpts_SetPriority(CIgnitionOpts* opts, byte priority) {
        *((byte*)opts + 10) = priority;
    }

    internal static unsafe byte IgnitionOpts_GetVol(CIgnitionOpts* opts) {
        return *((byte*)opts + 11);
    }

    internal static unsafe void IgnitionOpts_SetVol(CIgnitionOpts* opts, byte vol) {
        *((byte*)opts + 11) = vol;
    }

    /// <summary>
    /// The setters for offsets 12 and 13 take bAlert and bPtt, but these are plain bytes. Any value
    /// from 0 to 255 is kept, not only 0 and 1.
    /// </summary>
    internal static unsafe byte IgnitionOpts_GetAlert(CIgnitionOpts* opts) {
        return *((byte*)opts + 12);
    }

    internal static unsafe void IgnitionOpts_SetAlert(CIgnitionOpts* opts, byte bAlert) {
        *((byte*)opts + 12) = bAlert;
    }

    internal static unsafe byte IgnitionOpts_GetPtt(CIgnitionOpts* opts) {
        return *((byte*)opts + 13);
    }

    internal static unsafe void IgnitionOpts_SetPtt(CIgnitionOpts* opts, byte bPtt) {
        *((byte*)opts + 13) = bPtt;
    }

    /// <summary>
    /// The maximum is stored as a 32-bit int at offsets 16 to 19 but returned as its low byte only.
    /// If other code stored 300 there, this returns 44, because 300 minus 256 is 44. A value
    /// written by IgnitionOpts_SetMax always comes back unchanged.
    /// </summary>
    internal static unsafe byte IgnitionOpts_GetMax(CIgnitionOpts* opts) {
        return (byte)*(int*)((byte*)opts + 16);
    }

    /// <summary>
    /// Widening the byte to int writes all four bytes, so the upper three become zero; for example,
    /// 200 leaves the int at offset 16 holding exactly 200.
    /// </summary>
    internal static unsafe void IgnitionOpts_SetMax(CIgnitionOpts* opts, byte max) {
        *(int*)((byte*)opts + 16) = max;
    }

    internal static unsafe void IgnitionOpts_Destroy(CIgnitionOpts* opts) {
    }

    /// <summary>
    /// Copies bytes 4 to 13 one at a time and the whole int at 16, so a maximum stored by other
    /// means is copied in full rather than truncated. Bytes 0 to 3 and 14 to 15 are not written.
    /// </summary>
    internal static unsafe CIgnitionOpts* IgnitionOpts_Assign(CIgnitionOpts* opts, CIgnitionOpts* source) {
        byte* target = (byte*)opts;
        byte* origin = (byte*)source;
        target[4] = origin[4];
        target[5] = origin[5];
        target[6] = origin[6];
        target[7] = origin[7];
        target[8] = origin[8];
        target[9] = origin[9];
        target[10] = origin[10];
        target[11] = origin[11];
        target[12] = origin[12];
        target[13] = origin[13];
        *(int*)(target + 16) = *(int*)(origin + 16);
        return opts;
    }

    /// <summary>
    /// Four 16-bit words sit at offsets 4, 6, 8 and 10. The first address and port pair is at 4 and
    /// 6, the second pair at 8 and 10.
    /// </summary>
    internal static unsafe ushort Dnp3Protocol_GetAddr(CDnp3Protocol* protocol) {
        return *(ushort*)((byte*)protocol + 4);
    }

    internal static unsafe void Dnp3Protocol_SetAddr(CDnp3Protocol* protocol, ushort addr) {
        *(ushort*)((byte*)protocol + 4) = addr;
    }

    internal static unsafe ushort Dnp3Protocol_GetPort(CDnp3Protocol* protocol) {
        return *(ushort*)((byte*)protocol + 6);
    }

    internal static unsafe void Dnp3Protocol_SetPort(CDnp3Protocol* protocol, ushort port) {
        *(ushort*)((byte*)protocol + 6) = port;
    }

    internal static unsafe ushort Dnp3Protocol_GetAddr2(CDnp3Protocol* protocol) {
        return *(ushort*)((byte*)protocol + 8);
    }

    internal static unsafe void Dnp3Protocol_SetAddr2(CDnp3Protocol* protocol, ushort addr) {
        *(ushort*)((byte*)protocol + 8) = addr;
    }

    internal static unsafe ushort Dnp3Protocol_GetPort2(CDnp3Protocol* protocol) {
        return *(ushort*)((byte*)protocol + 10);
    }

    internal static unsafe void Dnp3Protocol_SetPort2(CDnp3Protocol* protocol, ushort port) {
        *(ushort*)((byte*)protocol + 10) = port;
    }

    /// <summary>
    /// Indexes a byte array starting at offset 12, with no bounds check; index 0 reads offset 12
    /// and index 3 reads offset 15. Dnp3Protocol_Assign copies only offsets 12 to 15, so only
    /// indexes 0 to 3 carry over in an assignment. A byte index can reach up to offset 267.
    /// </summary>
    internal static unsafe byte Dnp3Protocol_GetByte(CDnp3Protocol* protocol, byte index) {
        return *((byte*)protocol + index + 12);
    }

    internal static unsafe void Dnp3Protocol_SetByte(CDnp3Protocol* protocol, byte index, byte value) {
        *((byte*)protocol + index + 12) = value;
    }

    internal static unsafe void Dnp3Protocol_Destroy(CDnp3Protocol* protocol) {
    }

    /// <summary>
    /// Copies the four words and bytes 12 to 15; bytes 0 to 3 of the target are left alone.
    /// </summary>
    internal static unsafe CDnp3Protocol* Dnp3Protocol_Assign(CDnp3Protocol* protocol, CDnp3Protocol* source) {
        byte* target = (byte*)protocol;
        byte* origin = (byte*)source;
        *(ushort*)(target + 4) = *(ushort*)(origin + 4);
        *(ushort*)(target + 6) = *(ushort*)(origin + 6);
        *(ushort*)(target + 8) = *(ushort*)(origin + 8);
        *(ushort*)(target + 10) = *(ushort*)(origin + 10);
        target[12] = origin[12];
        target[13] = origin[13];
        target[14] = origin[14];
        target[15] = origin[15];
        return protocol;
    }

    /// <summary>
    /// The index is a single byte at offset 4. Offset 5 is neither read nor copied by the methods
    /// here.
    /// </summary>
    internal static unsafe byte SerialTunnelingTable_GetIndex(CSerialTunnelingTable* table) {
        return *((byte*)table + 4);
    }

    internal static unsafe void SerialTunnelingTable_SetIndex(CSerialTunnelingTable* table, byte index) {
        *((byte*)table + 4) = index;
    }

    /// <summary>
    /// Reads only the 16-bit word at offset 6 and zero-extends it to uint, so results range from 0
    /// to 65535.
    /// </summary>
    internal static unsafe uint SerialTunnelingTable_GetPort(CSerialTunnelingTable* table) {
        return *(ushort*)((byte*)table + 6);
    }

    /// <summary>
    /// Only the low 16 bits of port are kept. For example, 70000 is stored as 4464, because 70000
    /// minus 65536 is 4464, and SerialTunnelingTable_GetPort then returns 4464. Writing through
    /// short rather than ushort stores the same bits.
    /// </summary>
    internal static unsafe void SerialTunnelingTable_SetPort(CSerialTunnelingTable* table, uint port) {
        *(short*)((byte*)table + 6) = (short)port;
    }

    /// <summary>
    /// The byte array starts at offset 8, with no check on index. Indexes 0 to 3 cover offsets 8 to
    /// 11, which are all SerialTunnelingTable_Assign copies.
    /// </summary>
    internal static unsafe byte SerialTunnelingTable_GetByte(CSerialTunnelingTable* table, byte index) {
        return *((byte*)table + index + 8);
    }

    internal static unsafe void SerialTunnelingTable_SetByte(CSerialTunnelingTable* table, byte index, byte value) {
        *((byte*)table + index + 8) = value;
    }

    internal static unsafe void SerialTunnelingTable_Destroy(CSerialTunnelingTable* table) {
    }

    /// <summary>
    /// Copies the index byte, the port word and bytes 8 to 11. Byte 5 and bytes 0 to 3 of the
    /// target are not written.
    /// </summary>
    internal static unsafe CSerialTunnelingTable* SerialTunnelingTable_Assign(CSerialTunnelingTable* table, CSerialTunnelingTable* source) {
        byte* target = (byte*)table;
        byte* origin = (byte*)source;
        target[4] = origin[4];
        *(ushort*)(target + 6) = *(ushort*)(origin + 6);
        target[8] = origin[8];
        target[9] = origin[9];
        target[10] = origin[10];
        target[11] = origin[11];
        return table;
    }

    /// <summary>
    /// CDataOpts begins with single bytes at offsets 4 to 11 and 16 to 24, split by the parity and
    /// baud words at 12 and 14. Each byte is stored raw with no range check.
    /// </summary>
    internal static unsafe byte DataOpts_GetData(CDataOpts* opts) {
        return *((byte*)opts + 4);
    }

    internal static unsafe void DataOpts_SetData(CDataOpts* opts, byte data) {
        *((byte*)opts + 4) = data;
    }

    internal static unsafe byte DataOpts_GetHost(CDataOpts* opts) {
        return *((byte*)opts + 5);
    }

    internal static unsafe void DataOpts_SetHost(CDataOpts* opts, byte host) {
        *((byte*)opts + 5) = host;
    }

    internal static unsafe byte DataOpts_GetDataOnly(CDataOpts* opts) {
        return *((byte*)opts + 6);
    }

    internal static unsafe void DataOpts_SetDataOnly(CDataOpts* opts, byte dataOnly) {
        *((byte*)opts + 6) = dataOnly;
    }

    internal static unsafe byte DataOpts_GetRxData(CDataOpts* opts) {
        return *((byte*)opts + 7);
    }

    internal static unsafe void DataOpts_SetRxData(CDataOpts* opts, byte rxData) {
        *((byte*)opts + 7) = rxData;
    }

    internal static unsafe byte DataOpts_GetTxData(CDataOpts* opts) {
        return *((byte*)opts + 8);
    }

    internal static unsafe void DataOpts_SetTxData(CDataOpts* opts, byte txData) {
        *((byte*)opts + 8) = txData;
    }

    internal static unsafe byte DataOpts_GetStopBits(CDataOpts* opts) {
        return *((byte*)opts + 9);
    }

    internal static unsafe void DataOpts_SetStopBits(CDataOpts* opts, byte stopBits) {
        *((byte*)opts + 9) = stopBits;
    }

    internal static unsafe byte DataOpts_GetBits(CDataOpts* opts) {
        return *((byte*)opts + 10);
    }

    internal static unsafe void DataOpts_SetBits(CDataOpts* opts, byte bits) {
        *((byte*)opts + 10) = bits;
    }

    internal static unsafe byte DataOpts_GetBren(CDataOpts* opts) {
        return *((byte*)opts + 11);
    }

    internal static unsafe void DataOpts_SetBren(CDataOpts* opts, byte bren) {
        *((byte*)opts + 11) = bren;
    }

    /// <summary>
    /// Parity is a 16-bit word at offsets 12 and 13, not a byte like the settings around it.
    /// </summary>
    internal static unsafe ushort DataOpts_GetParity(CDataOpts* opts) {
        return *(ushort*)((byte*)opts + 12);
    }

    internal static unsafe void DataOpts_SetParity(CDataOpts* opts, ushort parity) {
        *(ushort*)((byte*)opts + 12) = parity;
    }

    /// <summary>
    /// Baud is stored in 16 bits, so the largest value it can hold is 65535.
    /// </summary>
    internal static unsafe ushort DataOpts_GetBaud(CDataOpts* opts) {
        return *(ushort*)((byte*)opts + 14);
    }

    internal static unsafe void DataOpts_SetBaud(CDataOpts* opts, ushort baud) {
        *(ushort*)((byte*)opts + 14) = baud;
    }

    internal static unsafe byte DataOpts_GetRdi(CDataOpts* opts) {
        return *((byte*)opts + 16);
    }

    internal static unsafe void DataOpts_SetRdi(CDataOpts* opts, byte rdi) {
        *((byte*)opts + 16) = rdi;
    }

    internal static unsafe byte DataOpts_GetRetry(CDataOpts* opts) {
        return *((byte*)opts + 17);
    }

    internal static unsafe void DataOpts_SetRetry(CDataOpts* opts, byte retry) {
        *((byte*)opts + 17) = retry;
    }

    internal static unsafe byte DataOpts_GetRepeat(CDataOpts* opts) {
        return *((byte*)opts + 18);
    }

    internal static unsafe void DataOpts_SetRepeat(CDataOpts* opts, byte repeat) {
        *((byte*)opts + 18) = repeat;
    }

    /// <summary>
    /// Unlike DisplayOpts_GetTime, which reads an 8-byte double, this time value is one byte at
    /// offset 19, limited to 0 to 255. DataOpts_GetTime2 reads the next byte, at offset 20.
    /// </summary>
    internal static unsafe byte DataOpts_GetTime(CDataOpts* opts) {
        return *((byte*)opts + 19);
    }

    internal static unsafe void DataOpts_SetTime(CDataOpts* opts, byte time) {
        *((byte*)opts + 19) = time;
    }

    internal static unsafe byte DataOpts_GetTime2(CDataOpts* opts) {
        return *((byte*)opts + 20);
    }

    internal static unsafe void DataOpts_SetTime2(CDataOpts* opts, byte time) {
        *((byte*)opts + 20) = time;
    }

    internal static unsafe byte DataOpts_GetDcs(CDataOpts* opts) {
        return *((byte*)opts + 21);
    }

    internal static unsafe void DataOpts_SetDcs(CDataOpts* opts, byte dcs) {
        *((byte*)opts + 21) = dcs;
    }

    internal static unsafe byte DataOpts_GetData2(CDataOpts* opts) {
        return *((byte*)opts + 22);
    }

    internal static unsafe void DataOpts_SetData2(CDataOpts* opts, byte data) {
        *((byte*)opts + 22) = data;
    }

    internal static unsafe byte DataOpts_GetDi(CDataOpts* opts) {
        return *((byte*)opts + 23);
    }

    internal static unsafe void DataOpts_SetDi(CDataOpts* opts, byte di) {
        *((byte*)opts + 23) = di;
    }

    /// <summary>
    /// Count is a single byte at offset 24. Offset 25 is not used by any accessor, and Interval
    /// starts at offset 26.
    /// </summary>
    internal static unsafe byte DataOpts_GetCount(CDataOpts* opts) {
        return *((byte*)opts + 24);
    }

    internal static unsafe void DataOpts_SetCount(CDataOpts* opts, byte count) {
        *((byte*)opts + 24) = count;
    }

    /// <summary>
    /// Interval and Ttl are consecutive 16-bit words at offsets 26 and 28, ending at offset 29,
    /// just before the first indexed byte range.
    /// </summary>
    internal static unsafe ushort DataOpts_GetInterval(CDataOpts* opts) {
        return *(ushort*)((byte*)opts + 26);
    }

    internal static unsafe void DataOpts_SetInterval(CDataOpts* opts, ushort interval) {
        *(ushort*)((byte*)opts + 26) = interval;
    }

    internal static unsafe ushort DataOpts_GetTtl(CDataOpts* opts) {
        return *(ushort*)((byte*)opts + 28);
    }

    internal static unsafe void DataOpts_SetTtl(CDataOpts* opts, ushort ttl) {
        *(ushort*)((byte*)opts + 28) = ttl;
    }

    /// <summary>
    /// Indexes bytes from offset 30 with no bounds check, and the range overlaps named fields.
    /// Index 4 is offset 34, the byte DataOpts_GetGe reads, and index 5 is offset 35, read by
    /// DataOpts_GetT2. Writing through DataOpts_SetByte at those indexes therefore changes those
    /// values.
    /// </summary>
    internal static unsafe byte DataOpts_GetByte(CDataOpts* opts, byte index) {
        return *((byte*)opts + index + 30);
    }

    internal static unsafe void DataOpts_SetByte(CDataOpts* opts, byte index, byte value) {
        *((byte*)opts + index + 30) = value;
    }

    /// <summary>
    /// Indexes from offset 46. Index 4 lands on offset 50 (DataOpts_GetInbandGps), index 5 on 51
    /// (DataOpts_GetNoChData), and indexes 6 and 7 on the two bytes of the Tier2 GPS UDP port word
    /// at 52.
    /// </summary>
    internal static unsafe byte DataOpts_GetByte2(CDataOpts* opts, byte index) {
        return *((byte*)opts + index + 46);
    }

    internal static unsafe void DataOpts_SetByte2(CDataOpts* opts, byte index, byte value) {
        *((byte*)opts + index + 46) = value;
    }

    /// <summary>
    /// Rs sits at offset 40. The same byte is index 4 of the DataOpts_GetByte3 range and index 10
    /// of the DataOpts_GetByte range.
    /// </summary>
    internal static unsafe byte DataOpts_GetRs(CDataOpts* opts) {
        return *((byte*)opts + 40);
    }

    internal static unsafe void DataOpts_SetRs(CDataOpts* opts, byte RS) {
        *((byte*)opts + 40) = RS;
    }

    /// <summary>
    /// Ge shares offset 34 with index 4 of the DataOpts_GetByte range. If both are written, the
    /// value from the later write is the one that remains.
    /// </summary>
    internal static unsafe byte DataOpts_GetGe(CDataOpts* opts) {
        return *((byte*)opts + 34);
    }

    internal static unsafe void DataOpts_SetGe(CDataOpts* opts, byte GE) {
        *((byte*)opts + 34) = GE;
    }

    internal static unsafe byte DataOpts_GetT2(CDataOpts* opts) {
        return *((byte*)opts + 35);
    }

    internal static unsafe void DataOpts_SetT2(CDataOpts* opts, byte t2) {
        *((byte*)opts + 35) = t2;
    }

    /// <summary>
    /// Indexes from offset 36. Indexes 0 to 3 cover offsets 36 to 39, index 4 reaches Rs at 40,
    /// index 5 reaches T at 41 and index 6 reaches Enabled at 42.
    /// </summary>
    internal static unsafe byte DataOpts_GetByte3(CDataOpts* opts, byte index) {
        return *((byte*)opts + index + 36);
    }

    internal static unsafe void DataOpts_SetByte3(CDataOpts* opts, byte index, byte value) {
        *((byte*)opts + index + 36) = value;
    }

    /// <summary>
    /// T is the byte at offset 41, between Rs at 40 and Enabled at 42.
    /// </summary>
    internal static unsafe byte DataOpts_GetT(CDataOpts* opts) {
        return *((byte*)opts + 41);
    }

    internal static unsafe void DataOpts_SetT(CDataOpts* opts, byte t) {
        *((byte*)opts + 41) = t;
    }

    internal static unsafe byte DataOpts_GetEnabled(CDataOpts* opts) {
        return *((byte*)opts + 42);
    }

    internal static unsafe void DataOpts_SetEnabled(CDataOpts* opts, byte enabled) {
        *((byte*)opts + 42) = enabled;
    }

    /// <summary>
    /// PortNum is the 16-bit word at offsets 44 and 45. Offset 43 lies between it and Enabled and
    /// has no accessor.
    /// </summary>
    internal static unsafe ushort DataOpts_GetPortNum(CDataOpts* opts) {
        return *(ushort*)((byte*)opts + 44);
    }

    internal static unsafe void DataOpts_SetPortNum(CDataOpts* opts, ushort portNum) {
        *(ushort*)((byte*)opts + 44) = portNum;
    }

    internal static unsafe byte DataOpts_GetInbandGps(CDataOpts* opts) {
        return *((byte*)opts + 50);
    }

    internal static unsafe void DataOpts_SetInbandGps(CDataOpts* opts, byte inbandgps) {
        *((byte*)opts + 50) = inbandgps;
    }

    internal static unsafe byte DataOpts_GetNoChData(CDataOpts* opts) {
        return *((byte*)opts + 51);
    }

    internal static unsafe void DataOpts_SetNoChData(CDataOpts* opts, byte noChData) {
        *((byte*)opts + 51) = noChData;
    }

    /// <summary>
    /// The Tier2 GPS UDP port word at offsets 52 and 53 comes before the provisioning port word at
    /// 54 and 55. The Tier2 time byte at 58 is declared between their accessor pairs, but it lies
    /// after both words.
    /// </summary>
    internal static unsafe ushort DataOpts_GetTier2GpsUdpPort(CDataOpts* opts) {
        return *(ushort*)((byte*)opts + 52);
    }

    internal static unsafe void DataOpts_SetTier2GpsUdpPort(CDataOpts* opts, ushort tier2GPSudpPort) {
        *(ushort*)((byte*)opts + 52) = tier2GPSudpPort;
    }

    /// <summary>
    /// Tier2 time is one byte at offset 58, the highest offset reached by any DataOpts accessor
    /// that takes no index.
    /// </summary>
    internal static unsafe byte DataOpts_GetTier2GpsTime(CDataOpts* opts) {
        return *((byte*)opts + 58);
    }

    internal static unsafe void DataOpts_SetTier2GpsTime(CDataOpts* opts, byte tier2gpsTime) {
        *((byte*)opts + 58) = tier2gpsTime;
    }

    /// <summary>
    /// Reads offsets 54 and 55, after the Tier2 port at 52 and before the byte at 56.
    /// </summary>
    internal static unsafe ushort DataOpts_GetVidaProvisioningUdpPort(CDataOpts* opts) {
        return *(ushort*)((byte*)opts + 54);
    }

    internal static unsafe void DataOpts_SetVidaProvisioningUdpPort(CDataOpts* opts, ushort vida_provisioning_udp_port) {
        *(ushort*)((byte*)opts + 54) = vida_provisioning_udp_port;
    }

    /// <summary>
    /// Only a getter exists for offset 56, so no method here writes it. Offset 57, between it and
    /// the Tier2 time byte at 58, has no accessor.
    /// </summary>
    internal static unsafe byte DataOpts_GetFlag56(CDataOpts* opts) {
        return *((byte*)opts + 56);
    }
}
