/*
 * Reads and writes the fields of several option records through raw pointers, with each field at a
 * fixed byte offset from the start of its record. Each Get and Set pair touches one offset. Each
 * Assign copies the fields it knows from other into self one at a time and then returns self.
 * Records that hold string slots pass those slots by address to CStringAssign instead of copying
 * their bytes. No state is shared beyond the memory the pointers name, and nothing checks for null
 * or bounds, so every record passed in must span its highest offset used. No method here touches
 * bytes 0 to 3.
 */
using System;

internal partial class Module1
{
      /// <summary>
      /// Copies the alarm record field by field, never as one block, so gaps between fields keep
      /// whatever self already held. Fields repeat every 12 bytes: a ushort, three bytes, a skipped
      /// gap, then a CString slot at the next multiple of 4. For the group at 4: ushort 4-5, bytes 6-8,
      /// gap 9-11, CString at 12.
      /// </summary>
      internal static unsafe CAlarmOpts* CAlarmOpts_Assign(CAlarmOpts* self, CAlarmOpts* other) {
    *(unchecked ((ushort*)((System.IntPtr)self+4))) = *(unchecked ((ushort*)((System.IntPtr)other+4)));
    *(unchecked ((byte*)((System.IntPtr)self+6))) = *(unchecked ((byte*)((System.IntPtr)other+6)));
    *(unchecked ((byte*)((System.IntPtr)self+7))) = *(unchecked ((byte*)((System.IntPtr)other+7)));
    *(unchecked ((byte*)((System.IntPtr)self+8))) = *(unchecked ((byte*)((System.IntPtr)other+8)));
    // CString slots are passed by address and are not copied as raw bytes like the plain fields.
    // Replacing this with a byte copy would change what the slot is given.
    CStringAssign(unchecked ((ATL.be*)((System.IntPtr)self+12)), unchecked ((ATL.be*)((System.IntPtr)other+12)));
    *(unchecked ((ushort*)((System.IntPtr)self+16))) = *(unchecked ((ushort*)((System.IntPtr)other+16)));
    *(unchecked ((byte*)((System.IntPtr)self+18))) = *(unchecked ((byte*)((System.IntPtr)other+18)));
    *(unchecked ((byte*)((System.IntPtr)self+19))) = *(unchecked ((byte*)((System.IntPtr)other+19)));
    *(unchecked ((byte*)((System.IntPtr)self+20))) = *(unchecked ((byte*)((System.IntPtr)other+20)));
    // All 15 slots go to CStringAssign in ascending offset order, between the plain copies. By the
    // time a slot is assigned, every plain field before it has already been copied into self.
    CStringAssign(unchecked ((ATL.be*)((System.IntPtr)self+24)), unchecked ((ATL.be*)((System.IntPtr)other+24)));
    *(unchecked ((ushort*)((System.IntPtr)self+28))) = *(unchecked ((ushort*)((System.IntPtr)other+28)));
    *(unchecked ((byte*)((System.IntPtr)self+30))) = *(unchecked ((byte*)((System.IntPtr)other+30)));
    *(unchecked ((byte*)((System.IntPtr)self+31))) = *(unchecked ((byte*)((System.IntPtr)other+31)));
    *(unchecked ((byte*)((System.IntPtr)self+32))) = *(unchecked ((byte*)((System.IntPtr)other+32)));
    // Third group, traced: ushort at 28-29, bytes at 30-32, bytes 33-35 left as self held them,
    // then the slot at 36.
    CStringAssign(unchecked ((ATL.be*)((System.IntPtr)self+36)), unchecked ((ATL.be*)((System.IntPtr)other+36)));
    *(unchecked ((ushort*)((System.IntPtr)self+40))) = *(unchecked ((ushort*)((System.IntPtr)other+40)));
    *(unchecked ((byte*)((System.IntPtr)self+42))) = *(unchecked ((byte*)((System.IntPtr)other+42)));
    *(unchecked ((byte*)((System.IntPtr)self+43))) = *(unchecked ((byte*)((System.IntPtr)other+43)));
    *(unchecked ((byte*)((System.IntPtr)self+44))) = *(unchecked ((byte*)((System.IntPtr)other+44)));
    // This group breaks the 12-byte rhythm. After the bytes at 54-56, byte 57 is skipped so the
    // ushorts at 58, 60 and 62 stay 2-byte aligned. The CString slot moves to 68 instead of 60.
    CStringAssign(unchecked ((ATL.be*)((System.IntPtr)self+48)), unchecked ((ATL.be*)((System.IntPtr)other+48)));
    *(unchecked ((ushort*)((System.IntPtr)self+52))) = *(unchecked ((ushort*)((System.IntPtr)other+52)));
    *(unchecked ((byte*)((System.IntPtr)self+54))) = *(unchecked ((byte*)((System.IntPtr)other+54)));
    *(unchecked ((byte*)((System.IntPtr)self+55))) = *(unchecked ((byte*)((System.IntPtr)other+55)));
    *(unchecked ((byte*)((System.IntPtr)self+56))) = *(unchecked ((byte*)((System.IntPtr)other+56)));
    *(unchecked ((ushort*)((System.IntPtr)self+58))) = *(unchecked ((ushort*)((System.IntPtr)other+58)));
    *(unchecked ((ushort*)((System.IntPtr)self+60))) = *(unchecked ((ushort*)((System.IntPtr)other+60)));
    *(unchecked ((ushort*)((System.IntPtr)self+62))) = *(unchecked ((ushort*)((System.IntPtr)other+62)));
    *(unchecked ((byte*)((System.IntPtr)self+64))) = *(unchecked ((byte*)((System.IntPtr)other+64)));
    *(unchecked ((byte*)((System.IntPtr)self+65))) = *(unchecked ((byte*)((System.IntPtr)other+65)));
    *(unchecked ((byte*)((System.IntPtr)self+66))) = *(unchecked ((byte*)((System.IntPtr)other+66)));
    // Byte 67, which comes after the bytes at 64-66, is skipped as well. That puts this slot on
    // the next multiple of 4, at 68.
    CStringAssign(unchecked ((ATL.be*)((System.IntPtr)self+68)), unchecked ((ATL.be*)((System.IntPtr)other+68)));
    *(unchecked ((ushort*)((System.IntPtr)self+72))) = *(unchecked ((ushort*)((System.IntPtr)other+72)));
    *(unchecked ((byte*)((System.IntPtr)self+74))) = *(unchecked ((byte*)((System.IntPtr)other+74)));
    *(unchecked ((byte*)((System.IntPtr)self+75))) = *(unchecked ((byte*)((System.IntPtr)other+75)));
    *(unchecked ((byte*)((System.IntPtr)self+76))) = *(unchecked ((byte*)((System.IntPtr)other+76)));
    // The group at 84 is longer than the others. It has a ushort at 84-85, then ten single bytes
    // at 86-95, then a CString slot at 96, which is aligned to 4 with no gap.
    CStringAssign(unchecked ((ATL.be*)((System.IntPtr)self+80)), unchecked ((ATL.be*)((System.IntPtr)other+80)));
    *(unchecked ((ushort*)((System.IntPtr)self+84))) = *(unchecked ((ushort*)((System.IntPtr)other+84)));
    *(unchecked ((byte*)((System.IntPtr)self+86))) = *(unchecked ((byte*)((System.IntPtr)other+86)));
    *(unchecked ((byte*)((System.IntPtr)self+87))) = *(unchecked ((byte*)((System.IntPtr)other+87)));
    *(unchecked ((byte*)((System.IntPtr)self+88))) = *(unchecked ((byte*)((System.IntPtr)other+88)));
    *(unchecked ((byte*)((System.IntPtr)self+89))) = *(unchecked ((byte*)((System.IntPtr)other+89)));
    *(unchecked ((byte*)((System.IntPtr)self+90))) = *(unchecked ((byte*)((System.IntPtr)other+90)));
    *(unchecked ((byte*)((System.IntPtr)self+91))) = *(unchecked ((byte*)((System.IntPtr)other+91)));
    *(unchecked ((byte*)((System.IntPtr)self+92))) = *(unchecked ((byte*)((System.IntPtr)other+92)));
    *(unchecked ((byte*)((System.IntPtr)self+93))) = *(unchecked ((byte*)((System.IntPtr)other+93)));
    *(unchecked ((byte*)((System.IntPtr)self+94))) = *(unchecked ((byte*)((System.IntPtr)other+94)));
    *(unchecked ((byte*)((System.IntPtr)self+95))) = *(unchecked ((byte*)((System.IntPtr)other+95)));
    // After this slot the 12-byte rhythm starts again at 100: ushort at 100-101, bytes at 102-104,
    // bytes 105-107 untouched, slot at 108.
    CStringAssign(unchecked ((ATL.be*)((System.IntPtr)self+96)), unchecked ((ATL.be*)((System.IntPtr)other+96)));
    *(unchecked ((ushort*)((System.IntPtr)self+100))) = *(unchecked ((ushort*)((System.IntPtr)other+100)));
    *(unchecked ((byte*)((System.IntPtr)self+102))) = *(unchecked ((byte*)((System.IntPtr)other+102)));
    *(unchecked ((byte*)((System.IntPtr)self+103))) = *(unchecked ((byte*)((System.IntPtr)other+103)));
    *(unchecked ((byte*)((System.IntPtr)self+104))) = *(unchecked ((byte*)((System.IntPtr)other+104)));
    // From here the slots fall at 108, 120, 132, 144 and 156, each 12 bytes after the one before.
    // Each is preceded by a ushort, three bytes and a three-byte gap.
    CStringAssign(unchecked ((ATL.be*)((System.IntPtr)self+108)), unchecked ((ATL.be*)((System.IntPtr)other+108)));
    *(unchecked ((ushort*)((System.IntPtr)self+112))) = *(unchecked ((ushort*)((System.IntPtr)other+112)));
    *(unchecked ((byte*)((System.IntPtr)self+114))) = *(unchecked ((byte*)((System.IntPtr)other+114)));
    *(unchecked ((byte*)((System.IntPtr)self+115))) = *(unchecked ((byte*)((System.IntPtr)other+115)));
    *(unchecked ((byte*)((System.IntPtr)self+116))) = *(unchecked ((byte*)((System.IntPtr)other+116)));
    // This group is traced as ushort at 112-113, bytes at 114-116, bytes 117-119 untouched, slot
    // at 120.
    CStringAssign(unchecked ((ATL.be*)((System.IntPtr)self+120)), unchecked ((ATL.be*)((System.IntPtr)other+120)));
    *(unchecked ((ushort*)((System.IntPtr)self+124))) = *(unchecked ((ushort*)((System.IntPtr)other+124)));
    *(unchecked ((byte*)((System.IntPtr)self+126))) = *(unchecked ((byte*)((System.IntPtr)other+126)));
    *(unchecked ((byte*)((System.IntPtr)self+127))) = *(unchecked ((byte*)((System.IntPtr)other+127)));
    *(unchecked ((byte*)((System.IntPtr)self+128))) = *(unchecked ((byte*)((System.IntPtr)other+128)));
    // The same pattern shifted by 12 gives ushort at 124, bytes at 126-128, gap at 129-131 and
    // this slot at 132.
    CStringAssign(unchecked ((ATL.be*)((System.IntPtr)self+132)), unchecked ((ATL.be*)((System.IntPtr)other+132)));
    *(unchecked ((ushort*)((System.IntPtr)self+136))) = *(unchecked ((ushort*)((System.IntPtr)other+136)));
    *(unchecked ((byte*)((System.IntPtr)self+138))) = *(unchecked ((byte*)((System.IntPtr)other+138)));
    *(unchecked ((byte*)((System.IntPtr)self+139))) = *(unchecked ((byte*)((System.IntPtr)other+139)));
    *(unchecked ((byte*)((System.IntPtr)self+140))) = *(unchecked ((byte*)((System.IntPtr)other+140)));
    // Group at 136: ushort at 136-137, bytes at 138-140, gap at 141-143, slot at 144.
    CStringAssign(unchecked ((ATL.be*)((System.IntPtr)self+144)), unchecked ((ATL.be*)((System.IntPtr)other+144)));
    *(unchecked ((ushort*)((System.IntPtr)self+148))) = *(unchecked ((ushort*)((System.IntPtr)other+148)));
    *(unchecked ((byte*)((System.IntPtr)self+150))) = *(unchecked ((byte*)((System.IntPtr)other+150)));
    *(unchecked ((byte*)((System.IntPtr)self+151))) = *(unchecked ((byte*)((System.IntPtr)other+151)));
    *(unchecked ((byte*)((System.IntPtr)self+152))) = *(unchecked ((byte*)((System.IntPtr)other+152)));
    // This slot at 156 closes the last regular group, whose ushort was at 148 and whose gap was
    // 153-155. Only a lone ushort follows before the run of three slots.
    CStringAssign(unchecked ((ATL.be*)((System.IntPtr)self+156)), unchecked ((ATL.be*)((System.IntPtr)other+156)));
    *(unchecked ((ushort*)((System.IntPtr)self+160))) = *(unchecked ((ushort*)((System.IntPtr)other+160)));
    // The last three CString slots sit back to back at 164, 168 and 172, 4 bytes apart. The record
    // therefore reaches past offset 172. Bytes 162-163 between the ushort at 160 and this slot are
    // not copied.
    CStringAssign(unchecked ((ATL.be*)((System.IntPtr)self+164)), unchecked ((ATL.be*)((System.IntPtr)other+164)));
    // No plain field is copied between the slots at 164, 168 and 172. Each call here only passes
    // the next address, 4 bytes on.
    CStringAssign(unchecked ((ATL.be*)((System.IntPtr)self+168)), unchecked ((ATL.be*)((System.IntPtr)other+168)));
    // The slot at 172 is the last step, so every plain field has already been copied before it is
    // assigned.
    CStringAssign(unchecked ((ATL.be*)((System.IntPtr)self+172)), unchecked ((ATL.be*)((System.IntPtr)other+172)));
    // Bytes 0-3, 9-11, 21-23, 33-35, 45-47, 57, 67, 77-79, 105-107, 117-119, 129-131, 141-143,
    // 153-155 and 162-163 of self keep their earlier values. Returning self lets the result serve
    // as the destination of a further call.
    return self;
}

/// <summary>
/// Reads the byte at offset 4 as stored. Like every CExtSpkrOpts accessor, it applies no range
/// check, so any value from 0 to 255 comes back unchanged.
/// </summary>
internal static unsafe byte CExtSpkrOpts_GetExtSpkr(CExtSpkrOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+4)));
}

/// <summary>
/// Writes only offset 4. The byte at 5 and the ushort at 6 are separate fields and are left as they
/// were.
/// </summary>
internal static unsafe void CExtSpkrOpts_SetExtSpkr(CExtSpkrOpts* self,  byte extSpkr) {
    *(unchecked ((byte*)((System.IntPtr)self+4))) = extSpkr;
}

/// <summary>
/// The byte at 5 follows offset 4 with no padding, so the ushort at 6 after it is already 2-byte
/// aligned.
/// </summary>
internal static unsafe byte CExtSpkrOpts_GetActive(CExtSpkrOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+5)));
}

/// <summary>
/// Stores any byte value as given. Nothing here limits it to 0 or 1.
/// </summary>
internal static unsafe void CExtSpkrOpts_SetActive(CExtSpkrOpts* self,  byte active) {
    *(unchecked ((byte*)((System.IntPtr)self+5))) = active;
}

/// <summary>
/// Reads bytes 6 and 7 together as one ushort in the machine's byte order. On a little-endian
/// machine, bytes 0x10 and 0x00 read as 16.
/// </summary>
internal static unsafe ushort CExtSpkrOpts_GetOutput(CExtSpkrOpts* self) {
    return *(unchecked ((ushort*)((System.IntPtr)self+6)));
}

internal static unsafe void CExtSpkrOpts_SetOutput(CExtSpkrOpts* self, ushort output) {
    *(unchecked ((ushort*)((System.IntPtr)self+6))) = output;
}

/// <summary>
/// The ushort at 8-9 directly follows the one at 6-7. Both use exactly two bytes, so setting one
/// never changes the other.
/// </summary>
internal static unsafe ushort CExtSpkrOpts_GetExtVolLevel(CExtSpkrOpts* self) {
    return *(unchecked ((ushort*)((System.IntPtr)self+8)));
}

internal static unsafe void CExtSpkrOpts_SetExtVolLevel(CExtSpkrOpts* self,  ushort extVolLevel) {
    *(unchecked ((ushort*)((System.IntPtr)self+8))) = extVolLevel;
}

/// <summary>
/// Single-byte fields resume at 10 and run through 14 with no gaps, one field per offset.
/// </summary>
internal static unsafe byte CExtSpkrOpts_GetExtVolCtrl(CExtSpkrOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+10)));
}

internal static unsafe void CExtSpkrOpts_SetExtVolCtrl(CExtSpkrOpts* self,  byte extVolCtrl) {
    *(unchecked ((byte*)((System.IntPtr)self+10))) = extVolCtrl;
}

internal static unsafe byte CExtSpkrOpts_GetInitiate(CExtSpkrOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+11)));
}

internal static unsafe void CExtSpkrOpts_SetInitiate(CExtSpkrOpts* self,  byte initiate) {
    *(unchecked ((byte*)((System.IntPtr)self+11))) = initiate;
}

internal static unsafe byte CExtSpkrOpts_GetExtCtrl(CExtSpkrOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+12)));
}

internal static unsafe void CExtSpkrOpts_SetExtCtrl(CExtSpkrOpts* self,  byte extCtrl) {
    *(unchecked ((byte*)((System.IntPtr)self+12))) = extCtrl;
}

/// <summary>
/// Offset 13 is read on its own. Setting the byte at 12 or 14 never changes it.
/// </summary>
internal static unsafe byte CExtSpkrOpts_GetHornAlert(CExtSpkrOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+13)));
}

internal static unsafe void CExtSpkrOpts_SetHornAlert(CExtSpkrOpts* self,  byte hornAlert) {
    *(unchecked ((byte*)((System.IntPtr)self+13))) = hornAlert;
}

/// <summary>
/// Offset 14 is the highest one that any CExtSpkrOpts accessor or Assign reaches, so a record must
/// span at least 15 bytes for these calls.
/// </summary>
internal static unsafe byte CExtSpkrOpts_GetAlmType(CExtSpkrOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+14)));
}

internal static unsafe void CExtSpkrOpts_SetAlmType(CExtSpkrOpts* self,  byte almType) {
    *(unchecked ((byte*)((System.IntPtr)self+14))) = almType;
}


/// <summary>
/// The body is empty. Calling it releases nothing and leaves every byte of the record as it was.
/// </summary>
internal static unsafe void CExtSpkrOpts_Destroy(CExtSpkrOpts* self) {
    }

/// <summary>
/// Copies offsets 4 through 14 in ascending order, with the ushorts at 6 and 8 moved as two-byte
/// units, and leaves bytes 0 to 3 of self unwritten. When self and other are the same record, each
/// field is copied onto itself and nothing changes.
/// </summary>
internal static unsafe CExtSpkrOpts* CExtSpkrOpts_Assign(CExtSpkrOpts* self, CExtSpkrOpts* other) {
    *(unchecked ((byte*)((System.IntPtr)self+4))) = *(unchecked ((byte*)((System.IntPtr)other+4)));
    *(unchecked ((byte*)((System.IntPtr)self+5))) = *(unchecked ((byte*)((System.IntPtr)other+5)));
    *(unchecked ((ushort*)((System.IntPtr)self+6))) = *(unchecked ((ushort*)((System.IntPtr)other+6)));
    *(unchecked ((ushort*)((System.IntPtr)self+8))) = *(unchecked ((ushort*)((System.IntPtr)other+8)));
    *(unchecked ((byte*)((System.IntPtr)self+10))) = *(unchecked ((byte*)((System.IntPtr)other+10)));
    *(unchecked ((byte*)((System.IntPtr)self+11))) = *(unchecked ((byte*)((System.IntPtr)other+11)));
    *(unchecked ((byte*)((System.IntPtr)self+12))) = *(unchecked ((byte*)((System.IntPtr)other+12)));
    *(unchecked ((byte*)((System.IntPtr)self+13))) = *(unchecked ((byte*)((System.IntPtr)other+13)));
    *(unchecked ((byte*)((System.IntPtr)self+14))) = *(unchecked ((byte*)((System.IntPtr)other+14)));
    // Returning self lets a caller use the result of the copy as a destination pointer.
    return self;
}

/// <summary>
/// CPubAddOpts keeps one byte at 4 and then skips byte 5, so its three ushorts start 2-byte aligned
/// at 6, 8 and 10.
/// </summary>
internal static unsafe byte CPubAddOpts_GetPubAddr(CPubAddOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+4)));
}

internal static unsafe void CPubAddOpts_SetPubAddr(CPubAddOpts* self, byte pubAddr) {
    *(unchecked ((byte*)((System.IntPtr)self+4))) = pubAddr;
}

/// <summary>
/// Reads the ushort at 6-7. On a little-endian machine, stored bytes 0x2C and 0x01 read as 300.
/// </summary>
internal static unsafe ushort CPubAddOpts_GetLevel(CPubAddOpts* self) {
    return *(unchecked ((ushort*)((System.IntPtr)self+6)));
}

internal static unsafe void CPubAddOpts_SetLevel(CPubAddOpts* self, ushort level) {
    *(unchecked ((ushort*)((System.IntPtr)self+6))) = level;
}

/// <summary>
/// This field is a full ushort at 8-9, so values above 1 are stored and read back unchanged.
/// </summary>
internal static unsafe ushort CPubAddOpts_GetPubAddrActive(CPubAddOpts* self) {
    return *(unchecked ((ushort*)((System.IntPtr)self+8)));
}

internal static unsafe void CPubAddOpts_SetPubAddrActive(CPubAddOpts* self, ushort pubAddrActive) {
    *(unchecked ((ushort*)((System.IntPtr)self+8))) = pubAddrActive;
}

/// <summary>
/// The ushort at 10-11 is the last field of CPubAddOpts that the code here reaches. A record must
/// span at least 12 bytes for these calls.
/// </summary>
internal static unsafe ushort CPubAddOpts_GetPubAddrOutput(CPubAddOpts* self) {
    return *(unchecked ((ushort*)((System.IntPtr)self+10)));
}

internal static unsafe void CPubAddOpts_SetPubAddrOutput(CPubAddOpts* self, ushort pubAddrOutput) {
    *(unchecked ((ushort*)((System.IntPtr)self+10))) = pubAddrOutput;
}



/// <summary>
/// The body is empty, so nothing is released and the record's bytes stay as they were.
/// </summary>
internal static unsafe void CPubAddOpts_Destroy(CPubAddOpts* self) {
    }

/// <summary>
/// Copies the byte at 4 and the ushorts at 6, 8 and 10. Byte 5 is never copied, so it keeps
/// whatever self held.
/// </summary>
internal static unsafe CPubAddOpts* CPubAddOpts_Assign(CPubAddOpts* self, CPubAddOpts* other) {
    *(unchecked ((byte*)((System.IntPtr)self+4))) = *(unchecked ((byte*)((System.IntPtr)other+4)));
    *(unchecked ((ushort*)((System.IntPtr)self+6))) = *(unchecked ((ushort*)((System.IntPtr)other+6)));
    *(unchecked ((ushort*)((System.IntPtr)self+8))) = *(unchecked ((ushort*)((System.IntPtr)other+8)));
    *(unchecked ((ushort*)((System.IntPtr)self+10))) = *(unchecked ((ushort*)((System.IntPtr)other+10)));
    return self;
}

/// <summary>
/// CDualCtrlOpts packs four one-byte fields at 4 to 7, so the ushort at 8 is 2-byte aligned with no
/// gap before it.
/// </summary>
internal static unsafe byte CDualCtrlOpts_GetAudio(CDualCtrlOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+4)));
}

internal static unsafe void CDualCtrlOpts_SetAudio(CDualCtrlOpts* self, byte audio) {
    *(unchecked ((byte*)((System.IntPtr)self+4))) = audio;
}

internal static unsafe byte CDualCtrlOpts_GetDisplay(CDualCtrlOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+5)));
}

internal static unsafe void CDualCtrlOpts_SetDisplay(CDualCtrlOpts* self, byte display) {
    *(unchecked ((byte*)((System.IntPtr)self+5))) = display;
}

/// <summary>
/// The byte at 6 sits between Display at 5 and Active at 7. Each setter here writes exactly one of
/// these bytes.
/// </summary>
internal static unsafe byte CDualCtrlOpts_GetSpkr(CDualCtrlOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+6)));
}

internal static unsafe void CDualCtrlOpts_SetSpkr(CDualCtrlOpts* self, byte spkr) {
    *(unchecked ((byte*)((System.IntPtr)self+6))) = spkr;
}

internal static unsafe byte CDualCtrlOpts_GetActive(CDualCtrlOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+7)));
}

internal static unsafe void CDualCtrlOpts_SetActive(CDualCtrlOpts* self, byte active) {
    *(unchecked ((byte*)((System.IntPtr)self+7))) = active;
}

/// <summary>
/// The ushort at 8-9 is the last field reached here, so a record must cover offsets 4 through 9.
/// </summary>
internal static unsafe ushort CDualCtrlOpts_GetOutput(CDualCtrlOpts* self) {
    return *(unchecked ((ushort*)((System.IntPtr)self+8)));
}

internal static unsafe void CDualCtrlOpts_SetOutput(CDualCtrlOpts* self, ushort output) {
    *(unchecked ((ushort*)((System.IntPtr)self+8))) = output;
}



/// <summary>
/// The body is empty, so calling it releases nothing and changes no field.
/// </summary>
internal static unsafe void CDualCtrlOpts_Destroy(CDualCtrlOpts* self) {
    }

/// <summary>
/// Copies all five fields that the accessors use, from 4 through 9, so no byte in that range keeps
/// its old value. Bytes 0 to 3 of self do keep theirs.
/// </summary>
internal static unsafe CDualCtrlOpts* CDualCtrlOpts_Assign(CDualCtrlOpts* self, CDualCtrlOpts* other) {
    *(unchecked ((byte*)((System.IntPtr)self+4))) = *(unchecked ((byte*)((System.IntPtr)other+4)));
    *(unchecked ((byte*)((System.IntPtr)self+5))) = *(unchecked ((byte*)((System.IntPtr)other+5)));
    *(unchecked ((byte*)((System.IntPtr)self+6))) = *(unchecked ((byte*)((System.IntPtr)other+6)));
    *(unchecked ((byte*)((System.IntPtr)self+7))) = *(unchecked ((byte*)((System.IntPtr)other+7)));
    *(unchecked ((ushort*)((System.IntPtr)self+8))) = *(unchecked ((ushort*)((System.IntPtr)other+8)));
    return self;
}

/// <summary>
/// CNetworkOpts keeps sixteen one-byte fields at offsets 4 through 19, one per offset. A ushort,
/// two doubles and an int follow them.
/// </summary>
internal static unsafe byte CNetworkOpts_GetDualCntrl(CNetworkOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+4)));
}

internal static unsafe void CNetworkOpts_SetDualCntrl(CNetworkOpts* self, byte dualCntrl) {
    *(unchecked ((byte*)((System.IntPtr)self+4))) = dualCntrl;
}

internal static unsafe byte CNetworkOpts_GetAudioMode(CNetworkOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+5)));
}

internal static unsafe void CNetworkOpts_SetAudioMode(CNetworkOpts* self, byte audioMode) {
    *(unchecked ((byte*)((System.IntPtr)self+5))) = audioMode;
}

internal static unsafe byte CNetworkOpts_GetSwitchingMode(CNetworkOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+6)));
}

internal static unsafe void CNetworkOpts_SetSwitchingMode(CNetworkOpts* self, byte switchingMode) {
    *(unchecked ((byte*)((System.IntPtr)self+6))) = switchingMode;
}

internal static unsafe byte CNetworkOpts_GetSlContr(CNetworkOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+7)));
}

internal static unsafe void CNetworkOpts_SetSlContr(CNetworkOpts* self, byte slContr) {
    *(unchecked ((byte*)((System.IntPtr)self+7))) = slContr;
}

internal static unsafe byte CNetworkOpts_GetSlConn(CNetworkOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+8)));
}

internal static unsafe void CNetworkOpts_SetSlConn(CNetworkOpts* self, byte slConn) {
    *(unchecked ((byte*)((System.IntPtr)self+8))) = slConn;
}

internal static unsafe byte CNetworkOpts_GetTerm(CNetworkOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+9)));
}

internal static unsafe void CNetworkOpts_SetTerm(CNetworkOpts* self, byte term) {
    *(unchecked ((byte*)((System.IntPtr)self+9))) = term;
}

internal static unsafe byte CNetworkOpts_GetMultRad(CNetworkOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+10)));
}

internal static unsafe void CNetworkOpts_SetMultRad(CNetworkOpts* self, byte multRad) {
    *(unchecked ((byte*)((System.IntPtr)self+10))) = multRad;
}

/// <summary>
/// Type at 11 and SecondType at 12 are separate bytes. Setting one never changes the other.
/// </summary>
internal static unsafe byte CNetworkOpts_GetType(CNetworkOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+11)));
}

internal static unsafe void CNetworkOpts_SetType(CNetworkOpts* self, byte type) {
    *(unchecked ((byte*)((System.IntPtr)self+11))) = type;
}

internal static unsafe byte CNetworkOpts_GetSecondType(CNetworkOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+12)));
}

internal static unsafe void CNetworkOpts_SetSecondType(CNetworkOpts* self,  byte type) {
    *(unchecked ((byte*)((System.IntPtr)self+12))) = type;
}

/// <summary>
/// AuxIn1 at 13 and AuxIn2 at 14 are adjacent single bytes, each read and written on its own.
/// </summary>
internal static unsafe byte CNetworkOpts_GetAuxIn1(CNetworkOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+13)));
}

internal static unsafe void CNetworkOpts_SetAuxIn1(CNetworkOpts* self, byte auxIn1) {
    *(unchecked ((byte*)((System.IntPtr)self+13))) = auxIn1;
}

internal static unsafe byte CNetworkOpts_GetAuxIn2(CNetworkOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+14)));
}

internal static unsafe void CNetworkOpts_SetAuxIn2(CNetworkOpts* self, byte auxIn2) {
    *(unchecked ((byte*)((System.IntPtr)self+14))) = auxIn2;
}

internal static unsafe byte CNetworkOpts_GetRxAudio(CNetworkOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+15)));
}

internal static unsafe void CNetworkOpts_SetRxAudio(CNetworkOpts* self, byte rxAudio) {
    *(unchecked ((byte*)((System.IntPtr)self+15))) = rxAudio;
}

internal static unsafe byte CNetworkOpts_GetDisplay(CNetworkOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+16)));
}

internal static unsafe void CNetworkOpts_SetDisplay(CNetworkOpts* self,  byte display) {
    *(unchecked ((byte*)((System.IntPtr)self+16))) = display;
}

/// <summary>
/// EnPwrUp at 17 and PwrUp at 18 are separate bytes. Nothing here ties the value of one to the
/// other.
/// </summary>
internal static unsafe byte CNetworkOpts_GetEnPwrUp(CNetworkOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+17)));
}

internal static unsafe void CNetworkOpts_SetEnPwrUp(CNetworkOpts* self,  byte enPwrUp) {
    *(unchecked ((byte*)((System.IntPtr)self+17))) = enPwrUp;
}

internal static unsafe byte CNetworkOpts_GetPwrUp(CNetworkOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+18)));
}

internal static unsafe void CNetworkOpts_SetPwrUp(CNetworkOpts* self, byte pwrUp) {
    *(unchecked ((byte*)((System.IntPtr)self+18))) = pwrUp;
}

internal static unsafe byte CNetworkOpts_GetRxEmer(CNetworkOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+19)));
}

internal static unsafe void CNetworkOpts_SetRxEmer(CNetworkOpts* self, byte rxEmer) {
    *(unchecked ((byte*)((System.IntPtr)self+19))) = rxEmer;
}

/// <summary>
/// The ushort at 20-21 ends the small fields. Bytes 22 and 23 after it are never read or written,
/// and the double at 24 then starts on an 8-byte boundary.
/// </summary>
internal static unsafe ushort CNetworkOpts_GetPwrUpVol(CNetworkOpts* self) {
    return *(unchecked ((ushort*)((System.IntPtr)self+20)));
}

internal static unsafe void CNetworkOpts_SetPwrUpVol(CNetworkOpts* self,  ushort pwrUpVol) {
    *(unchecked ((ushort*)((System.IntPtr)self+20))) = pwrUpVol;
}

/// <summary>
/// Reads the eight bytes at 24-31 as a double. Nothing here rejects a negative or out-of-range
/// value.
/// </summary>
internal static unsafe double CNetworkOpts_GetMuteTimeout(CNetworkOpts* self) {
    return *(unchecked ((double*)((System.IntPtr)self+24)));
}

internal static unsafe void CNetworkOpts_SetMuteTimeout(CNetworkOpts* self, double muteTimeout) {
    *(unchecked ((double*)((System.IntPtr)self+24))) = muteTimeout;
}

/// <summary>
/// The second double follows directly at 32-39, with no gap after the first.
/// </summary>
internal static unsafe double CNetworkOpts_GetRxSelectTime(CNetworkOpts* self) {
    return *(unchecked ((double*)((System.IntPtr)self+32)));
}

internal static unsafe void CNetworkOpts_SetRxSelectTime(CNetworkOpts* self,  double rxSelectTime) {
    *(unchecked ((double*)((System.IntPtr)self+32))) = rxSelectTime;
}

/// <summary>
/// The int at 40-43 is the highest field of CNetworkOpts that this code reaches, so a record must
/// span at least 44 bytes.
/// </summary>
internal static unsafe int CNetworkOpts_GetValue(CNetworkOpts* self) {
    return *(unchecked ((int*)((System.IntPtr)self+40)));
}

internal static unsafe void CNetworkOpts_SetValue(CNetworkOpts* self,  int val) {
    *(unchecked ((int*)((System.IntPtr)self+40))) = val;
}


/// <summary>
/// The body is empty. Nothing is released and every field keeps its value.
/// </summary>
internal static unsafe void CNetworkOpts_Destroy(CNetworkOpts* self) {
    }

/// <summary>
/// Copies every field that the accessors use, from 4 through 43, except the unused bytes 22-23.
/// Fields are copied at their own widths: one byte, two, eight, eight and four.
/// </summary>
internal static unsafe CNetworkOpts* CNetworkOpts_Assign(CNetworkOpts* self, CNetworkOpts* other) {
    *(unchecked ((byte*)((System.IntPtr)self+4))) = *(unchecked ((byte*)((System.IntPtr)other+4)));
    *(unchecked ((byte*)((System.IntPtr)self+5))) = *(unchecked ((byte*)((System.IntPtr)other+5)));
    *(unchecked ((byte*)((System.IntPtr)self+6))) = *(unchecked ((byte*)((System.IntPtr)other+6)));
    *(unchecked ((byte*)((System.IntPtr)self+7))) = *(unchecked ((byte*)((System.IntPtr)other+7)));
    *(unchecked ((byte*)((System.IntPtr)self+8))) = *(unchecked ((byte*)((System.IntPtr)other+8)));
    *(unchecked ((byte*)((System.IntPtr)self+9))) = *(unchecked ((byte*)((System.IntPtr)other+9)));
    *(unchecked ((byte*)((System.IntPtr)self+10))) = *(unchecked ((byte*)((System.IntPtr)other+10)));
    *(unchecked ((byte*)((System.IntPtr)self+11))) = *(unchecked ((byte*)((System.IntPtr)other+11)));
    *(unchecked ((byte*)((System.IntPtr)self+12))) = *(unchecked ((byte*)((System.IntPtr)other+12)));
    *(unchecked ((byte*)((System.IntPtr)self+13))) = *(unchecked ((byte*)((System.IntPtr)other+13)));
    *(unchecked ((byte*)((System.IntPtr)self+14))) = *(unchecked ((byte*)((System.IntPtr)other+14)));
    *(unchecked ((byte*)((System.IntPtr)self+15))) = *(unchecked ((byte*)((System.IntPtr)other+15)));
    *(unchecked ((byte*)((System.IntPtr)self+16))) = *(unchecked ((byte*)((System.IntPtr)other+16)));
    *(unchecked ((byte*)((System.IntPtr)self+17))) = *(unchecked ((byte*)((System.IntPtr)other+17)));
    *(unchecked ((byte*)((System.IntPtr)self+18))) = *(unchecked ((byte*)((System.IntPtr)other+18)));
    *(unchecked ((byte*)((System.IntPtr)self+19))) = *(unchecked ((byte*)((System.IntPtr)other+19)));
    *(unchecked ((ushort*)((System.IntPtr)self+20))) = *(unchecked ((ushort*)((System.IntPtr)other+20)));
    *(unchecked ((double*)((System.IntPtr)self+24))) = *(unchecked ((double*)((System.IntPtr)other+24)));
    *(unchecked ((double*)((System.IntPtr)self+32))) = *(unchecked ((double*)((System.IntPtr)other+32)));
    *(unchecked ((int*)((System.IntPtr)self+40))) = *(unchecked ((int*)((System.IntPtr)other+40)));
    return self;
}

/// <summary>
/// The body is empty. This call releases nothing.
/// </summary>
internal static unsafe void CMultipleRadioProsoundOpts_Destroy(CMultipleRadioProsoundOpts* self) {
    }

/// <summary>
/// Copy layout: a byte at 4, byte 5 skipped, ushorts at 6, 8 and 10, an int at 12-15 and a ushort
/// at 16-17.
/// </summary>
internal static unsafe CMultipleRadioProsoundOpts* CMultipleRadioProsoundOpts_Assign(CMultipleRadioProsoundOpts* self, CMultipleRadioProsoundOpts* other) {
    *(unchecked ((byte*)((System.IntPtr)self+4))) = *(unchecked ((byte*)((System.IntPtr)other+4)));
    *(unchecked ((ushort*)((System.IntPtr)self+6))) = *(unchecked ((ushort*)((System.IntPtr)other+6)));
    *(unchecked ((ushort*)((System.IntPtr)self+8))) = *(unchecked ((ushort*)((System.IntPtr)other+8)));
    *(unchecked ((ushort*)((System.IntPtr)self+10))) = *(unchecked ((ushort*)((System.IntPtr)other+10)));
    *(unchecked ((int*)((System.IntPtr)self+12))) = *(unchecked ((int*)((System.IntPtr)other+12)));
    *(unchecked ((ushort*)((System.IntPtr)self+16))) = *(unchecked ((ushort*)((System.IntPtr)other+16)));
    return self;
}

/// <summary>
/// Has the same body as CMultipleRadioProsoundOpts_Assign, so both give the same result. Any change
/// to the copied fields has to be made in both to keep them alike.
/// </summary>
internal static unsafe CMultipleRadioProsoundOpts* CMultipleRadioProsoundOpts_CopyFrom(CMultipleRadioProsoundOpts* self, CMultipleRadioProsoundOpts* other) {
    *(unchecked ((byte*)((System.IntPtr)self+4))) = *(unchecked ((byte*)((System.IntPtr)other+4)));
    *(unchecked ((ushort*)((System.IntPtr)self+6))) = *(unchecked ((ushort*)((System.IntPtr)other+6)));
    *(unchecked ((ushort*)((System.IntPtr)self+8))) = *(unchecked ((ushort*)((System.IntPtr)other+8)));
    *(unchecked ((ushort*)((System.IntPtr)self+10))) = *(unchecked ((ushort*)((System.IntPtr)other+10)));
    *(unchecked ((int*)((System.IntPtr)self+12))) = *(unchecked ((int*)((System.IntPtr)other+12)));
    *(unchecked ((ushort*)((System.IntPtr)self+16))) = *(unchecked ((ushort*)((System.IntPtr)other+16)));
    return self;
}

/// <summary>
/// Whether memory is freed depends only on the flags bits. Flags 1 calls delete(self), flags 5
/// calls delete(self, 20), and flags 0 or 4 free nothing. Bits other than 1 and 4 are ignored.
/// </summary>
internal static unsafe void* CMultipleRadioProsoundOpts_Delete(CMultipleRadioProsoundOpts* self,  uint flags) {

    // Bit 1 decides whether to free at all. Without it, the record is left alone and only its
    // pointer is returned.
    if ((flags & 1) != 0) {
        // Bit 4 selects the two-argument delete, which is passed 20. The fields copied by Assign
        // end at offset 17, inside that span.
        if ((flags & 4) == 0) {
            delete(self);
        }
        else {
            delete(self, 20);
        }
    }
    // The pointer is returned in every case. After a free, the returned value is only the old
    // address and no longer names a live record.
    return self;
}


/// <summary>
/// Reads the int at 8 and reinterprets its bits as uint, so a stored -1 reads back as 4294967295.
/// </summary>
internal static unsafe uint CConfiguredAlertTone_GetValue(CConfiguredAlertTone* self) {
    return (uint )(*(unchecked ((int*)((System.IntPtr)self+8))));
}

/// <summary>
/// In an unchecked context the cast keeps all 32 bits. Setting 3000000000 stores -1294967296, and
/// GetValue returns 3000000000 again.
/// </summary>
internal static unsafe void CConfiguredAlertTone_SetValue(CConfiguredAlertTone* self, uint value) {
    *(unchecked ((int*)((System.IntPtr)self+8))) = (int )value;
}


/// <summary>
/// The int at 12 is read back as uint while SetVolume takes an int. Setting -1 therefore reads back
/// as 4294967295.
/// </summary>
internal static unsafe uint CConfiguredAlertTone_GetVolume(CConfiguredAlertTone* self) {
    return (uint )(*(unchecked ((int*)((System.IntPtr)self+12))));
}

internal static unsafe void CConfiguredAlertTone_SetVolume(CConfiguredAlertTone* self,  int vol) {
    *(unchecked ((int*)((System.IntPtr)self+12))) = vol;
}


/// <summary>
/// The CString slot at 4 is handled first and by address, then the two ints at 8 and 12 are copied.
/// Bytes 0 to 3 are left untouched.
/// </summary>
internal static unsafe CConfiguredAlertTone* CConfiguredAlertTone_Assign(CConfiguredAlertTone* self, CConfiguredAlertTone* other) {
    // When self and other are the same record, this slot is passed to CStringAssign as both
    // arguments.
    CStringAssign(unchecked ((ATL.be*)((System.IntPtr)self+4)), unchecked ((ATL.be*)((System.IntPtr)other+4)));
    *(unchecked ((int*)((System.IntPtr)self+8))) = *(unchecked ((int*)((System.IntPtr)other+8)));
    *(unchecked ((int*)((System.IntPtr)self+12))) = *(unchecked ((int*)((System.IntPtr)other+12)));
    return self;
}

/// <summary>
/// CAlertOpts begins with ushorts at 4-5 and 6-7. Nothing here compares the two, so the minimum may
/// be set above the maximum.
/// </summary>
internal static unsafe ushort CAlertOpts_GetMinAlertTone(CAlertOpts* self) {
    return *(unchecked ((ushort*)((System.IntPtr)self+4)));
}

internal static unsafe void CAlertOpts_SetMinAlertTone(CAlertOpts* self, ushort minAlertTone) {
    *(unchecked ((ushort*)((System.IntPtr)self+4))) = minAlertTone;
}

internal static unsafe ushort CAlertOpts_GetMaxAlertTone(CAlertOpts* self) {
    return *(unchecked ((ushort*)((System.IntPtr)self+6)));
}

internal static unsafe void CAlertOpts_SetMaxAlertTone(CAlertOpts* self, ushort maxAlertTone) {
    *(unchecked ((ushort*)((System.IntPtr)self+6))) = maxAlertTone;
}

/// <summary>
/// One-byte fields run without gaps from offset 8 through 24, one field per offset.
/// </summary>
internal static unsafe byte CAlertOpts_GetRxAlertTone(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+8)));
}

internal static unsafe void CAlertOpts_SetRxAlertTone(CAlertOpts* self, byte rxAlertTone) {
    *(unchecked ((byte*)((System.IntPtr)self+8))) = rxAlertTone;
}

internal static unsafe byte CAlertOpts_GetAlertTones(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+9)));
}

internal static unsafe void CAlertOpts_SetAlertTones(CAlertOpts* self, byte alertTones) {
    *(unchecked ((byte*)((System.IntPtr)self+9))) = alertTones;
}

internal static unsafe byte CAlertOpts_GetChanAccessTones(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+10)));
}

internal static unsafe void CAlertOpts_SetChanAccessTones(CAlertOpts* self, byte chanAccessTones) {
    *(unchecked ((byte*)((System.IntPtr)self+10))) = chanAccessTones;
}

internal static unsafe byte CAlertOpts_GetIcallRingAlert(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+11)));
}

internal static unsafe void CAlertOpts_SetIcallRingAlert(CAlertOpts* self, byte icallRingAlert) {
    *(unchecked ((byte*)((System.IntPtr)self+11))) = icallRingAlert;
}

internal static unsafe byte CAlertOpts_GetBeep1(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+12)));
}

internal static unsafe void CAlertOpts_SetBeep1(CAlertOpts* self, byte beep) {
    *(unchecked ((byte*)((System.IntPtr)self+12))) = beep;
}

internal static unsafe byte CAlertOpts_GetBeep2(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+13)));
}

internal static unsafe void CAlertOpts_SetBeep2(CAlertOpts* self, byte beep) {
    *(unchecked ((byte*)((System.IntPtr)self+13))) = beep;
}

internal static unsafe byte CAlertOpts_GetBeep3(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+14)));
}

internal static unsafe void CAlertOpts_SetBeep3(CAlertOpts* self, byte beep) {
    *(unchecked ((byte*)((System.IntPtr)self+14))) = beep;
}

internal static unsafe byte CAlertOpts_GetBeep4(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+15)));
}

internal static unsafe void CAlertOpts_SetBeep4(CAlertOpts* self, byte beep) {
    *(unchecked ((byte*)((System.IntPtr)self+15))) = beep;
}

internal static unsafe byte CAlertOpts_GetBeep5(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+16)));
}

internal static unsafe void CAlertOpts_SetBeep5(CAlertOpts* self, byte beep) {
    *(unchecked ((byte*)((System.IntPtr)self+16))) = beep;
}

/// <summary>
/// Volume at 17 sits between Beep5 at 16 and Beep6 at 18, so the beep bytes are not one contiguous
/// run.
/// </summary>
internal static unsafe byte CAlertOpts_GetVolume(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+17)));
}

internal static unsafe void CAlertOpts_SetVolume(CAlertOpts* self, byte vol) {
    *(unchecked ((byte*)((System.IntPtr)self+17))) = vol;
}

internal static unsafe byte CAlertOpts_GetBeep6(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+18)));
}

internal static unsafe void CAlertOpts_SetBeep6(CAlertOpts* self, byte beep) {
    *(unchecked ((byte*)((System.IntPtr)self+18))) = beep;
}

internal static unsafe byte CAlertOpts_GetBBeep(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+19)));
}

internal static unsafe void CAlertOpts_SetBBeep(CAlertOpts* self, byte bBeep) {
    *(unchecked ((byte*)((System.IntPtr)self+19))) = bBeep;
}

internal static unsafe byte CAlertOpts_GetBVolume(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+20)));
}

internal static unsafe void CAlertOpts_SetBVolume(CAlertOpts* self, byte bVolume) {
    *(unchecked ((byte*)((System.IntPtr)self+20))) = bVolume;
}

internal static unsafe byte CAlertOpts_GetMax(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+21)));
}

internal static unsafe void CAlertOpts_SetMax(CAlertOpts* self, byte max) {
    *(unchecked ((byte*)((System.IntPtr)self+21))) = max;
}

internal static unsafe byte CAlertOpts_GetAlert(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+22)));
}

internal static unsafe void CAlertOpts_SetAlert(CAlertOpts* self, byte alert) {
    *(unchecked ((byte*)((System.IntPtr)self+22))) = alert;
}

internal static unsafe byte CAlertOpts_GetTxEmerAlertTone(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+23)));
}

internal static unsafe void CAlertOpts_SetTxEmerAlertTone(CAlertOpts* self, byte txemerAlertTone) {
    *(unchecked ((byte*)((System.IntPtr)self+23))) = txemerAlertTone;
}

internal static unsafe byte CAlertOpts_GetVrActTone(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+24)));
}

internal static unsafe void CAlertOpts_SetVrActTone(CAlertOpts* self, byte vracttone) {
    *(unchecked ((byte*)((System.IntPtr)self+24))) = vracttone;
}

/// <summary>
/// Reads the byte at 25 as a C# bool, which is one byte wide. The MarshalAs U1 attribute declares
/// that same one-byte representation for the return value.
/// </summary>
[return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool CAlertOpts_GetAltEmerTone(CAlertOpts* self) {
    return *(unchecked ((bool*)((System.IntPtr)self+25)));
}

internal static unsafe void CAlertOpts_SetAltEmerTone(CAlertOpts* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool altemertone) {
    *(unchecked ((bool*)((System.IntPtr)self+25))) = altemertone;
}

/// <summary>
/// Byte 26 is the last of the packed small fields. No accessor here reaches bytes 27 to 31, and the
/// double at 32 begins on an 8-byte boundary.
/// </summary>
internal static unsafe byte CAlertOpts_GetByte26(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+26)));
}

internal static unsafe void CAlertOpts_SetByte26(CAlertOpts* self, byte value) {
    *(unchecked ((byte*)((System.IntPtr)self+26))) = value;
}

/// <summary>
/// Reads the eight bytes at 32-39 as a double, returned exactly as stored.
/// </summary>
internal static unsafe double CAlertOpts_GetDouble32(CAlertOpts* self) {
    return *(unchecked ((double*)((System.IntPtr)self+32)));
}

internal static unsafe void CAlertOpts_SetDouble32(CAlertOpts* self, double value) {
    *(unchecked ((double*)((System.IntPtr)self+32))) = value;
}

/// <summary>
/// Another one-byte bool, at 40. Bytes 41 to 43 after it are not reached, so the int fields start
/// 4-byte aligned at 44.
/// </summary>
[return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool CAlertOpts_GetFlag40(CAlertOpts* self) {
    return *(unchecked ((bool*)((System.IntPtr)self+40)));
}

internal static unsafe void CAlertOpts_SetFlag40(CAlertOpts* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool value) {
    *(unchecked ((bool*)((System.IntPtr)self+40))) = value;
}

/// <summary>
/// Uses the same reinterpretation as CConfiguredAlertTone_GetValue: the int at 44 comes back as a
/// uint, so -1 reads as 4294967295.
/// </summary>
internal static unsafe uint CAlertOpts_GetUInt44(CAlertOpts* self) {
    return (uint )(*(unchecked ((int*)((System.IntPtr)self+44))));
}

internal static unsafe void CAlertOpts_SetUInt44(CAlertOpts* self,  uint value) {
    *(unchecked ((int*)((System.IntPtr)self+44))) = (int )value;
}

/// <summary>
/// Byte 60 follows the four int fields at 44, 48, 52 and 56, which together fill bytes 44 through
/// 59.
/// </summary>
internal static unsafe byte CAlertOpts_GetByte60(CAlertOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+60)));
}

internal static unsafe void CAlertOpts_SetByte60(CAlertOpts* self,  byte value) {
    *(unchecked ((byte*)((System.IntPtr)self+60))) = value;
}

internal static unsafe uint CAlertOpts_GetUInt48(CAlertOpts* self) {
    return (uint )(*(unchecked ((int*)((System.IntPtr)self+48))));
}

/// <summary>
/// As with the other uint setters here, the value is cast to int and stored as the same 32 bits, so
/// a later get returns it unchanged.
/// </summary>
internal static unsafe void CAlertOpts_SetUInt48(CAlertOpts* self, uint value) {
    *(unchecked ((int*)((System.IntPtr)self+48))) = (int )value;
}

internal static unsafe uint CAlertOpts_GetUInt52(CAlertOpts* self) {
    return (uint )(*(unchecked ((int*)((System.IntPtr)self+52))));
}

internal static unsafe void CAlertOpts_SetUInt52(CAlertOpts* self, uint value) {
    *(unchecked ((int*)((System.IntPtr)self+52))) = (int )value;
}

internal static unsafe uint CAlertOpts_GetUInt56(CAlertOpts* self) {
    return (uint )(*(unchecked ((int*)((System.IntPtr)self+56))));
}

internal static unsafe void CAlertOpts_SetUInt56(CAlertOpts* self, uint value) {
    *(unchecked ((int*)((System.IntPtr)self+56))) = (int )value;
}

/// <summary>
/// Reads the int at 72-75 as a signed value, unlike the uint accessors at 44 to 56. No accessor
/// here reaches bytes 61 to 71.
/// </summary>
internal static unsafe int CAlertOpts_GetInt72(CAlertOpts* self) {
    return *(unchecked ((int*)((System.IntPtr)self+72)));
}

/// <summary>
/// CKeypadCtrlOpts uses the byte at 4 and the byte at 6. Byte 5 between them is never read or
/// written here.
/// </summary>
internal static unsafe byte CKeypadCtrlOpts_GetHookSwitch(CKeypadCtrlOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+4)));
}

internal static unsafe void CKeypadCtrlOpts_SetHookSwitch(CKeypadCtrlOpts* self, byte hookSwitch) {
    *(unchecked ((byte*)((System.IntPtr)self+4))) = hookSwitch;
}

/// <summary>
/// Ramp is a single byte at 6, not a ushort, so setting it changes only that one byte.
/// </summary>
internal static unsafe byte CKeypadCtrlOpts_GetRamp(CKeypadCtrlOpts* self) {
    return *(unchecked ((byte*)((System.IntPtr)self+6)));
}

internal static unsafe void CKeypadCtrlOpts_SetRamp(CKeypadCtrlOpts* self, byte ramp) {
    *(unchecked ((byte*)((System.IntPtr)self+6))) = ramp;
}

}
