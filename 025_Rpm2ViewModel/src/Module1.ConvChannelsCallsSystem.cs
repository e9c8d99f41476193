/*
 * Reads and writes fields of several record types (CConvChannel, CConvSet, CPhoneCall, CICall,
 * CSystem, CRadioFreqRange, MultibandPwrSettings) through a raw pointer plus a fixed byte offset,
 * so these offsets and widths are the only description of each layout in this code. Each getter
 * and its setter use the same offset and width, and none of them checks the pointer, the offset
 * range or the value. The Assign and CopyFrom routines first hand the shared base part to
 * CSetAssign, then copy derived fields at the same offsets the accessors use, and return the
 * destination pointer. Callers own the memory and must pass pointers to blocks large enough for
 * the highest offset touched.
 */
using RPM2_ViewModel;
internal partial class Module1 {
  /// <summary>
  /// Stores addr in bytes 34–35 in the platform's native byte order. No getter for this field
  /// appears here, and byte 36 is the separate Byte36 field, so a wider write here would overwrite
  /// it.
  /// </summary>
  internal static unsafe void ConvChannel_SetAddress(CConvChannel* b, ushort addr) {
    *(ushort*)((byte*)b + 34) = addr;
  }

  /// <summary>
  /// Cct here is a single byte at 37, unlike ConvSet_GetCct, which reads a two-byte value at offset
  /// 100 of a different record, so the two are not interchangeable.
  /// </summary>
  internal static unsafe byte ConvChannel_GetCct(CConvChannel* b) {
    return *((byte*)b + 37);
  }

  internal static unsafe void ConvChannel_SetCct(CConvChannel* b, byte cct) {
    *((byte*)b + 37) = cct;
  }

  /// <summary>
  /// Offsets 37 through 47 form a run of consecutive one-byte fields, from Cct to T99, each with
  /// its own getter and setter and no padding between them.
  /// </summary>
  internal static unsafe byte ConvChannel_GetScan(CConvChannel* b) {
    return *((byte*)b + 38);
  }

  internal static unsafe void ConvChannel_SetScan(CConvChannel* b, byte scan) {
    *((byte*)b + 38) = scan;
  }

  internal static unsafe byte ConvChannel_GetLight(CConvChannel* b) {
    return *((byte*)b + 39);
  }

  internal static unsafe void ConvChannel_SetLight(CConvChannel* b, byte light) {
    *((byte*)b + 39) = light;
  }

  internal static unsafe byte ConvChannel_GetAlert(CConvChannel* b) {
    return *((byte*)b + 40);
  }

  internal static unsafe void ConvChannel_SetAlert(CConvChannel* b, byte alert) {
    *((byte*)b + 40) = alert;
  }

  /// <summary>
  /// Power at 41 and Power2 at 43 are separate bytes, with TxBusy at 42 between them. PowerFlag1
  /// and PowerFlag2 further down are different bytes again, at 88 and 89.
  /// </summary>
  internal static unsafe byte ConvChannel_GetPower(CConvChannel* b) {
    return *((byte*)b + 41);
  }

  internal static unsafe void ConvChannel_SetPower(CConvChannel* b, byte power) {
    *((byte*)b + 41) = power;
  }

  internal static unsafe byte ConvChannel_GetTxBusy(CConvChannel* b) {
    return *((byte*)b + 42);
  }

  internal static unsafe void ConvChannel_SetTxBusy(CConvChannel* b, byte txBusy) {
    *((byte*)b + 42) = txBusy;
  }

  internal static unsafe byte ConvChannel_GetPower2(CConvChannel* b) {
    return *((byte*)b + 43);
  }

  internal static unsafe void ConvChannel_SetPower2(CConvChannel* b, byte power) {
    *((byte*)b + 43) = power;
  }

  internal static unsafe byte ConvChannel_GetPreAmp(CConvChannel* b) {
    return *((byte*)b + 44);
  }

  internal static unsafe void ConvChannel_SetPreAmp(CConvChannel* b, byte preAmp) {
    *((byte*)b + 44) = preAmp;
  }

  internal static unsafe byte ConvChannel_GetSte(CConvChannel* b) {
    return *((byte*)b + 45);
  }

  internal static unsafe void ConvChannel_SetSte(CConvChannel* b, byte ste) {
    *((byte*)b + 45) = ste;
  }

  internal static unsafe byte ConvChannel_GetSteRx(CConvChannel* b) {
    return *((byte*)b + 46);
  }

  internal static unsafe void ConvChannel_SetSteRx(CConvChannel* b, byte steRx) {
    *((byte*)b + 46) = steRx;
  }

  /// <summary>
  /// T99 at 47 ends the byte run, and the next field, Table, is two bytes wide and starts at 48.
  /// </summary>
  internal static unsafe byte ConvChannel_GetT99(CConvChannel* b) {
    return *((byte*)b + 47);
  }

  internal static unsafe void ConvChannel_SetT99(CConvChannel* b, byte t99) {
    *((byte*)b + 47) = t99;
  }

  /// <summary>
  /// Table occupies bytes 48–49. Byte 50 has no accessor in this file, and Ste2 resumes at 51.
  /// </summary>
  internal static unsafe ushort ConvChannel_GetTable(CConvChannel* b) {
    return *(ushort*)((byte*)b + 48);
  }

  internal static unsafe void ConvChannel_SetTable(CConvChannel* b, ushort table) {
    *(ushort*)((byte*)b + 48) = table;
  }

  /// <summary>
  /// Ste2 at 51 is a different byte from Ste at 45 and SteRx at 46, and nothing here ties their
  /// values together.
  /// </summary>
  internal static unsafe byte ConvChannel_GetSte2(CConvChannel* b) {
    return *((byte*)b + 51);
  }

  internal static unsafe void ConvChannel_SetSte2(CConvChannel* b, byte ste) {
    *((byte*)b + 51) = ste;
  }

  internal static unsafe byte ConvChannel_GetCg(CConvChannel* b) {
    return *((byte*)b + 52);
  }

  internal static unsafe void ConvChannel_SetCg(CConvChannel* b, byte cg) {
    *((byte*)b + 52) = cg;
  }

  /// <summary>
  /// Send is two bytes at 54–55, which leaves byte 53 without an accessor. SuperGroup, Group,
  /// QuickCall, Individual and Os follow as single bytes at 56–60.
  /// </summary>
  internal static unsafe ushort ConvChannel_GetSend(CConvChannel* b) {
    return *(ushort*)((byte*)b + 54);
  }

  internal static unsafe void ConvChannel_SetSend(CConvChannel* b, ushort send) {
    *(ushort*)((byte*)b + 54) = send;
  }

  internal static unsafe byte ConvChannel_GetSuperGroup(CConvChannel* b) {
    return *((byte*)b + 56);
  }

  internal static unsafe void ConvChannel_SetSuperGroup(CConvChannel* b, byte superGrp) {
    *((byte*)b + 56) = superGrp;
  }

  internal static unsafe byte ConvChannel_GetGroup(CConvChannel* b) {
    return *((byte*)b + 57);
  }

  internal static unsafe void ConvChannel_SetGroup(CConvChannel* b, byte grp) {
    *((byte*)b + 57) = grp;
  }

  internal static unsafe byte ConvChannel_GetQuickCall(CConvChannel* b) {
    return *((byte*)b + 58);
  }

  internal static unsafe void ConvChannel_SetQuickCall(CConvChannel* b, byte quickCall) {
    *((byte*)b + 58) = quickCall;
  }

  internal static unsafe byte ConvChannel_GetIndividual(CConvChannel* b) {
    return *((byte*)b + 59);
  }

  internal static unsafe void ConvChannel_SetIndividual(CConvChannel* b, byte indv) {
    *((byte*)b + 59) = indv;
  }

  internal static unsafe byte ConvChannel_GetOs(CConvChannel* b) {
    return *((byte*)b + 60);
  }

  internal static unsafe void ConvChannel_SetOs(CConvChannel* b, byte os) {
    *((byte*)b + 60) = os;
  }

  /// <summary>
  /// OscShift is a two-byte value at 62–63, while OsShift1 and OsShift2 below are single bytes at
  /// 86 and 87. Byte 61 has no accessor here.
  /// </summary>
  internal static unsafe ushort ConvChannel_GetOscShift(CConvChannel* b) {
    return *(ushort*)((byte*)b + 62);
  }

  internal static unsafe void ConvChannel_SetOscShift(CConvChannel* b, ushort oscShift) {
    *(ushort*)((byte*)b + 62) = oscShift;
  }

  /// <summary>
  /// Key occupies 64–65 in native byte order, and CSystem keeps its own, unrelated Key at offset 42
  /// of a different record.
  /// </summary>
  internal static unsafe ushort ConvChannel_GetKey(CConvChannel* b) {
    return *(ushort*)((byte*)b + 64);
  }

  internal static unsafe void ConvChannel_SetKey(CConvChannel* b, ushort key) {
    *(ushort*)((byte*)b + 64) = key;
  }

  /// <summary>
  /// T99Cg at 66 is a different byte from T99AndCg at 85.
  /// </summary>
  internal static unsafe byte ConvChannel_GetT99Cg(CConvChannel* b) {
    return *((byte*)b + 66);
  }

  internal static unsafe void ConvChannel_SetT99Cg(CConvChannel* b, byte t99Cg) {
    *((byte*)b + 66) = t99Cg;
  }

  internal static unsafe byte ConvChannel_GetBandwidth(CConvChannel* b) {
    return *((byte*)b + 67);
  }

  internal static unsafe void ConvChannel_SetBandwidth(CConvChannel* b, byte bw) {
    *((byte*)b + 67) = bw;
  }

  /// <summary>
  /// Osc is at 69, so byte 68 has no accessor here. Dtmf through Sig continue as single bytes at
  /// 70–84.
  /// </summary>
  internal static unsafe byte ConvChannel_GetOsc(CConvChannel* b) {
    return *((byte*)b + 69);
  }

  internal static unsafe void ConvChannel_SetOsc(CConvChannel* b, byte osc) {
    *((byte*)b + 69) = osc;
  }

  internal static unsafe byte ConvChannel_GetDtmf(CConvChannel* b) {
    return *((byte*)b + 70);
  }

  internal static unsafe void ConvChannel_SetDtmf(CConvChannel* b, byte dtmf) {
    *((byte*)b + 70) = dtmf;
  }

  internal static unsafe byte ConvChannel_GetTone(CConvChannel* b) {
    return *((byte*)b + 71);
  }

  internal static unsafe void ConvChannel_SetTone(CConvChannel* b, byte tone) {
    *((byte*)b + 71) = tone;
  }

  internal static unsafe byte ConvChannel_GetMessage(CConvChannel* b) {
    return *((byte*)b + 72);
  }

  internal static unsafe void ConvChannel_SetMessage(CConvChannel* b, byte mess) {
    *((byte*)b + 72) = mess;
  }

  internal static unsafe byte ConvChannel_GetICall(CConvChannel* b) {
    return *((byte*)b + 73);
  }

  internal static unsafe void ConvChannel_SetICall(CConvChannel* b, byte icall) {
    *((byte*)b + 73) = icall;
  }

  /// <summary>
  /// Call1 to Call3 at 74–76 and Rad1 to Rad2 at 77–78 are adjacent single bytes.
  /// </summary>
  internal static unsafe byte ConvChannel_GetCall1(CConvChannel* b) {
    return *((byte*)b + 74);
  }

  internal static unsafe void ConvChannel_SetCall1(CConvChannel* b, byte call) {
    *((byte*)b + 74) = call;
  }

  internal static unsafe byte ConvChannel_GetCall2(CConvChannel* b) {
    return *((byte*)b + 75);
  }

  internal static unsafe void ConvChannel_SetCall2(CConvChannel* b, byte call) {
    *((byte*)b + 75) = call;
  }

  internal static unsafe byte ConvChannel_GetCall3(CConvChannel* b) {
    return *((byte*)b + 76);
  }

  internal static unsafe void ConvChannel_SetCall3(CConvChannel* b, byte call) {
    *((byte*)b + 76) = call;
  }

  internal static unsafe byte ConvChannel_GetRad1(CConvChannel* b) {
    return *((byte*)b + 77);
  }

  internal static unsafe void ConvChannel_SetRad1(CConvChannel* b, byte rad) {
    *((byte*)b + 77) = rad;
  }

  internal static unsafe byte ConvChannel_GetRad2(CConvChannel* b) {
    return *((byte*)b + 78);
  }

  internal static unsafe void ConvChannel_SetRad2(CConvChannel* b, byte rad) {
    *((byte*)b + 78) = rad;
  }

  internal static unsafe byte ConvChannel_GetReset(CConvChannel* b) {
    return *((byte*)b + 79);
  }

  internal static unsafe void ConvChannel_SetReset(CConvChannel* b, byte reset) {
    *((byte*)b + 79) = reset;
  }

  internal static unsafe byte ConvChannel_GetRep(CConvChannel* b) {
    return *((byte*)b + 80);
  }

  internal static unsafe void ConvChannel_SetRep(CConvChannel* b, byte rep) {
    *((byte*)b + 80) = rep;
  }

  /// <summary>
  /// Inv1 and Inv2 are adjacent bytes at 81 and 82, and Os2 at 83 is separate from Os at 60.
  /// </summary>
  internal static unsafe byte ConvChannel_GetInv1(CConvChannel* b) {
    return *((byte*)b + 81);
  }

  internal static unsafe void ConvChannel_SetInv1(CConvChannel* b, byte inv) {
    *((byte*)b + 81) = inv;
  }

  internal static unsafe byte ConvChannel_GetInv2(CConvChannel* b) {
    return *((byte*)b + 82);
  }

  internal static unsafe void ConvChannel_SetInv2(CConvChannel* b, byte inv) {
    *((byte*)b + 82) = inv;
  }

  internal static unsafe byte ConvChannel_GetOs2(CConvChannel* b) {
    return *((byte*)b + 83);
  }

  internal static unsafe void ConvChannel_SetOs2(CConvChannel* b, byte os) {
    *((byte*)b + 83) = os;
  }

  internal static unsafe byte ConvChannel_GetSig(CConvChannel* b) {
    return *((byte*)b + 84);
  }

  internal static unsafe void ConvChannel_SetSig(CConvChannel* b, byte sig) {
    *((byte*)b + 84) = sig;
  }

  internal static unsafe byte ConvChannel_GetT99AndCg(CConvChannel* b) {
    return *((byte*)b + 85);
  }

  internal static unsafe void ConvChannel_SetT99AndCg(CConvChannel* b, byte bT99AndCg) {
    *((byte*)b + 85) = bT99AndCg;
  }

  internal static unsafe byte ConvChannel_GetOsShift1(CConvChannel* b) {
    return *((byte*)b + 86);
  }

  internal static unsafe void ConvChannel_SetOsShift1(CConvChannel* b, byte bOsShift) {
    *((byte*)b + 86) = bOsShift;
  }

  internal static unsafe byte ConvChannel_GetOsShift2(CConvChannel* b) {
    return *((byte*)b + 87);
  }

  internal static unsafe void ConvChannel_SetOsShift2(CConvChannel* b, byte bOsShift) {
    *((byte*)b + 87) = bOsShift;
  }

  /// <summary>
  /// PowerFlag1, PowerFlag2, Busy, Inj, Squelch and Npspac are consecutive bytes from 88 to 93.
  /// </summary>
  internal static unsafe byte ConvChannel_GetPowerFlag1(CConvChannel* b) {
    return *((byte*)b + 88);
  }

  internal static unsafe void ConvChannel_SetPowerFlag1(CConvChannel* b, byte bPower) {
    *((byte*)b + 88) = bPower;
  }

  internal static unsafe byte ConvChannel_GetPowerFlag2(CConvChannel* b) {
    return *((byte*)b + 89);
  }

  internal static unsafe void ConvChannel_SetPowerFlag2(CConvChannel* b, byte bPower) {
    *((byte*)b + 89) = bPower;
  }

  internal static unsafe byte ConvChannel_GetBusy(CConvChannel* b) {
    return *((byte*)b + 90);
  }

  internal static unsafe void ConvChannel_SetBusy(CConvChannel* b, byte bBusy) {
    *((byte*)b + 90) = bBusy;
  }

  internal static unsafe byte ConvChannel_GetInj(CConvChannel* b) {
    return *((byte*)b + 91);
  }

  internal static unsafe void ConvChannel_SetInj(CConvChannel* b, byte bInj) {
    *((byte*)b + 91) = bInj;
  }

  internal static unsafe byte ConvChannel_GetSquelch(CConvChannel* b) {
    return *((byte*)b + 92);
  }

  internal static unsafe void ConvChannel_SetSquelch(CConvChannel* b, byte bSquelch) {
    *((byte*)b + 92) = bSquelch;
  }

  internal static unsafe byte ConvChannel_GetNpspac(CConvChannel* b) {
    return *((byte*)b + 93);
  }

  internal static unsafe void ConvChannel_SetNpspac(CConvChannel* b, byte bNpspac) {
    *((byte*)b + 93) = bNpspac;
  }

  /// <summary>
  /// Enable1 is byte 94, but Enable2 below is at 108, not 95, because byte 95 belongs to Sel.
  /// </summary>
  internal static unsafe byte ConvChannel_GetEnable1(CConvChannel* b) {
    return *((byte*)b + 94);
  }

  internal static unsafe void ConvChannel_SetEnable1(CConvChannel* b, byte enable) {
    *((byte*)b + 94) = enable;
  }

  /// <summary>
  /// Enable2 appears out of offset order. Its byte, 108, lies after Byte107 and before the 120–123
  /// group, so reading the methods from top to bottom does not give the layout in order.
  /// </summary>
  internal static unsafe byte ConvChannel_GetEnable2(CConvChannel* b) {
    return *((byte*)b + 108);
  }

  internal static unsafe void ConvChannel_SetEnable2(CConvChannel* b, byte enable) {
    *((byte*)b + 108) = enable;
  }

  internal static unsafe byte ConvChannel_GetSel(CConvChannel* b) {
    return *((byte*)b + 95);
  }

  internal static unsafe void ConvChannel_SetSel(CConvChannel* b, byte sel) {
    *((byte*)b + 95) = sel;
  }

  internal static unsafe byte ConvChannel_GetTa(CConvChannel* b) {
    return *((byte*)b + 96);
  }

  internal static unsafe void ConvChannel_SetTa(CConvChannel* b, byte ta) {
    *((byte*)b + 96) = ta;
  }

  /// <summary>
  /// The ByteNNN accessors are named after their offsets: 36, 105, 107 and 120 through 123. Bytes
  /// 97–104, 106 and 109–119 have no accessor in this file.
  /// </summary>
  internal static unsafe byte ConvChannel_GetByte105(CConvChannel* b) {
    return *((byte*)b + 105);
  }

  internal static unsafe void ConvChannel_SetByte105(CConvChannel* b, byte val) {
    *((byte*)b + 105) = val;
  }

  internal static unsafe byte ConvChannel_GetByte107(CConvChannel* b) {
    return *((byte*)b + 107);
  }

  internal static unsafe void ConvChannel_SetByte107(CConvChannel* b, byte val) {
    *((byte*)b + 107) = val;
  }

  internal static unsafe byte ConvChannel_GetByte120(CConvChannel* b) {
    return *((byte*)b + 120);
  }

  internal static unsafe void ConvChannel_SetByte120(CConvChannel* b, byte val) {
    *((byte*)b + 120) = val;
  }

  internal static unsafe byte ConvChannel_GetByte36(CConvChannel* b) {
    return *((byte*)b + 36);
  }

  internal static unsafe void ConvChannel_SetByte36(CConvChannel* b, byte val) {
    *((byte*)b + 36) = val;
  }

  internal static unsafe byte ConvChannel_GetByte121(CConvChannel* b) {
    return *((byte*)b + 121);
  }

  internal static unsafe void ConvChannel_SetByte121(CConvChannel* b, byte val) {
    *((byte*)b + 121) = val;
  }

  internal static unsafe byte ConvChannel_GetByte122(CConvChannel* b) {
    return *((byte*)b + 122);
  }

  internal static unsafe void ConvChannel_SetByte122(CConvChannel* b, byte val) {
    *((byte*)b + 122) = val;
  }

  /// <summary>
  /// Byte123 is the highest offset any CConvChannel accessor touches, so a pointer passed to these
  /// methods must address at least 124 bytes.
  /// </summary>
  internal static unsafe byte ConvChannel_GetByte123(CConvChannel* b) {
    return *((byte*)b + 123);
  }

  internal static unsafe void ConvChannel_SetByte123(CConvChannel* b, byte val) {
    *((byte*)b + 123) = val;
  }

  /// <summary>
  /// The four doubles at 40, 48, 56 and 64 are packed 8 bytes apart and end at 71. ConvSet_Assign
  /// copies them at the same offsets and leaves offsets below 40 to CSetAssign.
  /// </summary>
  internal static unsafe double ConvSet_GetFreq1(CConvSet* b) {
    return *(double*)((byte*)b + 40);
  }

  internal static unsafe void ConvSet_SetFreq1(CConvSet* b, double freq) {
    *(double*)((byte*)b + 40) = freq;
  }

  internal static unsafe double ConvSet_GetFreq2(CConvSet* b) {
    return *(double*)((byte*)b + 48);
  }

  internal static unsafe void ConvSet_SetFreq2(CConvSet* b, double freq) {
    *(double*)((byte*)b + 48) = freq;
  }

  internal static unsafe double ConvSet_GetFreq3(CConvSet* b) {
    return *(double*)((byte*)b + 56);
  }

  internal static unsafe void ConvSet_SetFreq3(CConvSet* b, double freq) {
    *(double*)((byte*)b + 56) = freq;
  }

  internal static unsafe double ConvSet_GetFreq4(CConvSet* b) {
    return *(double*)((byte*)b + 64);
  }

  internal static unsafe void ConvSet_SetFreq4(CConvSet* b, double freq) {
    *(double*)((byte*)b + 64) = freq;
  }

  /// <summary>
  /// Dtmf at 92 and the T99 bytes at 93–97 sit right after the five slots at 72–91, which have no
  /// accessor here and are copied only through CStringAssign.
  /// </summary>
  internal static unsafe byte ConvSet_GetDtmf(CConvSet* b) {
    return *((byte*)b + 92);
  }

  internal static unsafe void ConvSet_SetDtmf(CConvSet* b, byte dtmf) {
    *((byte*)b + 92) = dtmf;
  }

  internal static unsafe byte ConvSet_GetT99Wcg(CConvSet* b) {
    return *((byte*)b + 93);
  }

  internal static unsafe void ConvSet_SetT99Wcg(CConvSet* b, byte t99wcg) {
    *((byte*)b + 93) = t99wcg;
  }

  internal static unsafe byte ConvSet_GetT99Super(CConvSet* b) {
    return *((byte*)b + 94);
  }

  internal static unsafe void ConvSet_SetT99Super(CConvSet* b, byte t99Super) {
    *((byte*)b + 94) = t99Super;
  }

  internal static unsafe byte ConvSet_GetT99Group(CConvSet* b) {
    return *((byte*)b + 95);
  }

  internal static unsafe void ConvSet_SetT99Group(CConvSet* b, byte t99Grp) {
    *((byte*)b + 95) = t99Grp;
  }

  internal static unsafe byte ConvSet_GetT99IndvDec(CConvSet* b) {
    return *((byte*)b + 96);
  }

  internal static unsafe void ConvSet_SetT99IndvDec(CConvSet* b, byte t99IndvDec) {
    *((byte*)b + 96) = t99IndvDec;
  }

  internal static unsafe byte ConvSet_GetT99QuickCall(CConvSet* b) {
    return *((byte*)b + 97);
  }

  internal static unsafe void ConvSet_SetT99QuickCall(CConvSet* b, byte t99QuickCall) {
    *((byte*)b + 97) = t99QuickCall;
  }

  /// <summary>
  /// ToneSet and Cct are two-byte values at 98–99 and 100–101. A value like 300 fits here but would
  /// not fit CConvChannel's one-byte Cct.
  /// </summary>
  internal static unsafe ushort ConvSet_GetToneSet(CConvSet* b) {
    return *(ushort*)((byte*)b + 98);
  }

  internal static unsafe void ConvSet_SetToneSet(CConvSet* b, ushort toneSet) {
    *(ushort*)((byte*)b + 98) = toneSet;
  }

  internal static unsafe ushort ConvSet_GetCct(CConvSet* b) {
    return *(ushort*)((byte*)b + 100);
  }

  internal static unsafe void ConvSet_SetCct(CConvSet* b, ushort cct) {
    *(ushort*)((byte*)b + 100) = cct;
  }

  /// <summary>
  /// Copies the base CSet part through CSetAssign first, then each derived field of source at its own
  /// offset and width. Only the listed offsets are copied, so bytes between them (for example
  /// 102–103) keep the destination's values. A new ConvSet field needs its own line here.
  /// </summary>
  internal static unsafe CConvSet* ConvSet_Assign(CConvSet* b, CConvSet* source) {
    // Both pointers are cast to CSet so that CSetAssign receives the shared base portion. The
    // lines that follow copy only selected offsets from 40 to 114.
    CSetAssign((CSet*)b, (CSet*)source);
    *(double*)((byte*)b + 40) = *(double*)((byte*)source + 40);
    *(double*)((byte*)b + 48) = *(double*)((byte*)source + 48);
    *(double*)((byte*)b + 56) = *(double*)((byte*)source + 56);
    *(double*)((byte*)b + 64) = *(double*)((byte*)source + 64);
    // The five 4-byte slots at 72, 76, 80, 84 and 88 go through CStringAssign rather than a raw copy, so
    // they are not plain values to be copied with a memory move.
    CStringAssign((ATL.be*)((byte*)b + 72), (ATL.be*)((byte*)source + 72));
    CStringAssign((ATL.be*)((byte*)b + 76), (ATL.be*)((byte*)source + 76));
    CStringAssign((ATL.be*)((byte*)b + 80), (ATL.be*)((byte*)source + 80));
    CStringAssign((ATL.be*)((byte*)b + 84), (ATL.be*)((byte*)source + 84));
    CStringAssign((ATL.be*)((byte*)b + 88), (ATL.be*)((byte*)source + 88));
    *((byte*)b + 92) = *((byte*)source + 92);
    *((byte*)b + 93) = *((byte*)source + 93);
    *((byte*)b + 94) = *((byte*)source + 94);
    *((byte*)b + 95) = *((byte*)source + 95);
    *((byte*)b + 96) = *((byte*)source + 96);
    *((byte*)b + 97) = *((byte*)source + 97);
    *(ushort*)((byte*)b + 98) = *(ushort*)((byte*)source + 98);
    *(ushort*)((byte*)b + 100) = *(ushort*)((byte*)source + 100);
    *(int*)((byte*)b + 104) = *(int*)((byte*)source + 104);
    *(int*)((byte*)b + 108) = *(int*)((byte*)source + 108);
    *(ushort*)((byte*)b + 112) = *(ushort*)((byte*)source + 112);
    *((byte*)b + 114) = *((byte*)source + 114);
    // Offsets 104 and 108 are copied as 4-byte ints, 112 as two bytes and 114 as one byte, and
    // none of them has an accessor in this file. Returning b lets the call be used like an
    // assignment expression.
    return b;
  }

  /// <summary>
  /// Display is two bytes at 16–17, Digital is one byte at 18 and Encryption is one byte at 19.
  /// Offsets below 16 have no accessor here.
  /// </summary>
  internal static unsafe ushort PhoneCall_GetDisplay(CPhoneCall* b) {
    return *(ushort*)((byte*)b + 16);
  }

  internal static unsafe void PhoneCall_SetDisplay(CPhoneCall* b, ushort disp) {
    *(ushort*)((byte*)b + 16) = disp;
  }

  internal static unsafe byte PhoneCall_GetDigital(CPhoneCall* b) {
    return *((byte*)b + 18);
  }

  internal static unsafe void PhoneCall_SetDigital(CPhoneCall* b, byte digital) {
    *((byte*)b + 18) = digital;
  }

  /// <summary>
  /// Encryption here is a single byte, so values above 255 cannot be stored through this setter.
  /// ICall_GetEncryption, by contrast, reads a 4-byte int at offset 24 of CICall.
  /// </summary>
  internal static unsafe byte PhoneCall_GetEncryption(CPhoneCall* b) {
    return *((byte*)b + 19);
  }

  internal static unsafe void PhoneCall_SetEncryption(CPhoneCall* b, byte enc) {
    *((byte*)b + 19) = enc;
  }

  /// <summary>
  /// Ignores b and always returns 1, so the result does not depend on the pointer passed.
  /// </summary>
  internal static unsafe int PhoneSet_GetVersion(CPhoneSet* b) {
    return 1;
  }

  /// <summary>
  /// Copies only the base CSet part, so no bytes specific to CPhoneSet are transferred here.
  /// </summary>
  internal static unsafe CPhoneSet* PhoneSet_Assign(CPhoneSet* b, CPhoneSet* source) {
    CSetAssign((CSet*)b, (CSet*)source);
    return b;
  }

  /// <summary>
  /// CICall fields are Lid at 8–9, Display 10–11, Type 12–13, Digital 14, LongLid 16–19, Encryption
  /// 24–27 and Ac 28–31. Bytes 15 and 20–23 have no accessor, and the block must span at least 32
  /// bytes.
  /// </summary>
  internal static unsafe ushort ICall_GetLid(CICall* b) {
    return *(ushort*)((byte*)b + 8);
  }

  internal static unsafe void ICall_SetLid(CICall* b, ushort lid) {
    *(ushort*)((byte*)b + 8) = lid;
  }

  internal static unsafe ushort ICall_GetDisplay(CICall* b) {
    return *(ushort*)((byte*)b + 10);
  }

  internal static unsafe void ICall_SetDisplay(CICall* b, ushort disp) {
    *(ushort*)((byte*)b + 10) = disp;
  }

  /// <summary>
  /// Returns the raw ushort with no conversion, unlike System_GetType, which turns its byte into a
  /// SystemType.
  /// </summary>
  internal static unsafe ushort ICall_GetType(CICall* b) {
    return *(ushort*)((byte*)b + 12);
  }

  internal static unsafe void ICall_SetType(CICall* b, ushort type) {
    *(ushort*)((byte*)b + 12) = type;
  }

  internal static unsafe byte ICall_GetDigital(CICall* b) {
    return *((byte*)b + 14);
  }

  internal static unsafe void ICall_SetDigital(CICall* b, byte digital) {
    *((byte*)b + 14) = digital;
  }

  /// <summary>
  /// The stored int is reinterpreted as uint with its bits unchanged in the default unchecked
  /// context, so a stored -1 reads back as 4294967295.
  /// </summary>
  internal static unsafe uint ICall_GetLongLid(CICall* b) {
    return (uint)(*(int*)((byte*)b + 16));
  }

  /// <summary>
  /// The reverse cast keeps the same 32 bits, so 4294967295 is stored as -1 and comes back
  /// unchanged through ICall_GetLongLid.
  /// </summary>
  internal static unsafe void ICall_SetLongLid(CICall* b, uint lid) {
    *(int*)((byte*)b + 16) = (int)lid;
  }

  /// <summary>
  /// Encryption and Ac are signed 4-byte ints with no conversion in either direction.
  /// </summary>
  internal static unsafe int ICall_GetEncryption(CICall* b) {
    return *(int*)((byte*)b + 24);
  }

  internal static unsafe void ICall_SetEncryption(CICall* b, int enc) {
    *(int*)((byte*)b + 24) = enc;
  }

  internal static unsafe int ICall_GetAc(CICall* b) {
    return *(int*)((byte*)b + 28);
  }

  internal static unsafe void ICall_SetAc(CICall* b, int ac) {
    *(int*)((byte*)b + 28) = ac;
  }

  /// <summary>
  /// Like PhoneSet_GetVersion, returns the constant 1 without reading b.
  /// </summary>
  internal static unsafe int ICallSet_GetVersion(CICallSet* b) {
    return 1;
  }

  /// <summary>
  /// This method and ICallSet_CopyFrom have identical bodies that copy only the base CSet part, so
  /// they give the same result for the same arguments.
  /// </summary>
  internal static unsafe CICallSet* ICallSet_Assign(CICallSet* b, CICallSet* source) {
    CSetAssign((CSet*)b, (CSet*)source);
    return b;
  }

  internal static unsafe CICallSet* ICallSet_CopyFrom(CICallSet* b, CICallSet* source) {
    CSetAssign((CSet*)b, (CSet*)source);
    return b;
  }

  /// <summary>
  /// Copies the base CSet part, then the two-byte values at 40 and 42. SpCallSet_CopyFrom repeats
  /// the same three steps, so a field added here must also be added there.
  /// </summary>
  internal static unsafe CSpCallSet* SpCallSet_Assign(CSpCallSet* b, CSpCallSet* source) {
    CSetAssign((CSet*)b, (CSet*)source);
    *(ushort*)((byte*)b + 40) = *(ushort*)((byte*)source + 40);
    *(ushort*)((byte*)b + 42) = *(ushort*)((byte*)source + 42);
    return b;
  }

  internal static unsafe CSpCallSet* SpCallSet_CopyFrom(CSpCallSet* b, CSpCallSet* source) {
    CSetAssign((CSet*)b, (CSet*)source);
    *(ushort*)((byte*)b + 40) = *(ushort*)((byte*)source + 40);
    *(ushort*)((byte*)b + 42) = *(ushort*)((byte*)source + 42);
    return b;
  }

  /// <summary>
  /// Both GmcSpCallSet_Assign and GmcSpCallSet_CopyFrom copy only the base CSet part.
  /// </summary>
  internal static unsafe CGmcSpCallSet* GmcSpCallSet_Assign(CGmcSpCallSet* b, CGmcSpCallSet* source) {
    CSetAssign((CSet*)b, (CSet*)source);
    return b;
  }

  internal static unsafe CGmcSpCallSet* GmcSpCallSet_CopyFrom(CGmcSpCallSet* b, CGmcSpCallSet* source) {
    CSetAssign((CSet*)b, (CSet*)source);
    return b;
  }

  /// <summary>
  /// Construct, CopyConstruct and Destruct have empty bodies, so they neither read nor write the
  /// object.
  /// </summary>
  internal static unsafe void Serial_Construct(CSerial* b) {
  }

  internal static unsafe void Serial_CopyConstruct(CSerial* b, CSerial* objectSrc) {
  }

  internal static unsafe void Serial_Destruct(CSerial* b) {
  }

  /// <summary>
  /// Bit 0 of flags decides whether b is passed to delete at all, and bit 2 (value 4) picks the
  /// two-argument form. Traced: flags 0 or 4 frees nothing, flags 1 calls delete(b) and flags 5
  /// calls delete(b, 4). Serial_Destruct is not called here.
  /// </summary>
  internal static unsafe void* Serial_DeletingDestructor(CSerial* b, uint flags) {
    if ((flags & 1u) != 0u) {
      if ((flags & 4u) == 0u) {
        delete((void*)b);
      } else {
        delete((void*)b, 4u);
      }
    }
    // b is returned in every case, including after it was passed to delete, so callers must not
    // dereference the result when bit 0 of flags was set.
    return (void*)b;
  }

  /// <summary>
  /// RangeId, LowMHz and HighMHz read ints at offsets 8, 12 and 16, so the low bound is stored
  /// before the high one.
  /// </summary>
  internal static unsafe uint RadioFreqRange_GetRangeId(CRadioFreqRange* b) {
    return (uint)(*(int*)((byte*)b + 8));
  }

  /// <summary>
  /// The int at offset 16 is reinterpreted as uint before it is divided by HzPerMHz, so a stored
  /// value of 3000000000 stays positive instead of becoming negative.
  /// </summary>
  internal static unsafe double RadioFreqRange_GetHighMHz(CRadioFreqRange* b) {
    return (uint)(*(int*)((byte*)b + 16)) / HzPerMHz;
  }

  /// <summary>
  /// Applies the same conversion as RadioFreqRange_GetHighMHz to the int at offset 12.
  /// </summary>
  internal static unsafe double RadioFreqRange_GetLowMHz(CRadioFreqRange* b) {
    return (uint)(*(int*)((byte*)b + 12)) / HzPerMHz;
  }

  /// <summary>
  /// This matches the HzPerMHz divisor used by the MHz getters above.
  /// </summary>
  internal static uint RadioFreqRange_GetHzPerMHz() {
    // Static and takes no record, so it can be read without a CRadioFreqRange instance.
    return 1000000u;
  }

  /// <summary>
  /// Copies exactly bytes 0–9, one at a time in increasing order. Nothing past byte 9 is touched,
  /// and passing the same pointer twice leaves the block unchanged.
  /// </summary>
  internal static unsafe MultibandPwrSettings* MultibandPwrSettings_Assign(MultibandPwrSettings* b, MultibandPwrSettings* pwr) {
    *(byte*)b = *(byte*)pwr;
    *((byte*)b + 1) = *((byte*)pwr + 1);
    *((byte*)b + 2) = *((byte*)pwr + 2);
    *((byte*)b + 3) = *((byte*)pwr + 3);
    *((byte*)b + 4) = *((byte*)pwr + 4);
    *((byte*)b + 5) = *((byte*)pwr + 5);
    *((byte*)b + 6) = *((byte*)pwr + 6);
    *((byte*)b + 7) = *((byte*)pwr + 7);
    *((byte*)b + 8) = *((byte*)pwr + 8);
    *((byte*)b + 9) = *((byte*)pwr + 9);
    return b;
  }

  /// <summary>
  /// The type is one byte at offset 12, read here as unsigned, while System_SetType writes it
  /// through sbyte.
  /// </summary>
  internal static unsafe SystemType System_GetType(CSystem* b) {
    return (SystemType)(*((byte*)b + 12));
  }

  /// <summary>
  /// Only the low 8 bits survive in the default unchecked context. A type of 200 is stored as sbyte
  /// -56 (bit pattern 0xC8) and reads back as 200, but a type of 256 reads back as 0.
  /// </summary>
  internal static unsafe void System_SetType(CSystem* b, SystemType type) {
    *(sbyte*)((byte*)b + 12) = (sbyte)(int)type;
  }

  /// <summary>
  /// PowerLevel is two bytes at 14–15, so byte 13, between Type and PowerLevel, has no accessor
  /// here.
  /// </summary>
  internal static unsafe ushort System_GetPowerLevel(CSystem* b) {
    return *(ushort*)((byte*)b + 14);
  }

  internal static unsafe void System_SetPowerLevel(CSystem* b, ushort powerLevel) {
    *(ushort*)((byte*)b + 14) = powerLevel;
  }

  internal static unsafe byte System_GetBacklight(CSystem* b) {
    return *((byte*)b + 16);
  }

  internal static unsafe void System_SetBacklight(CSystem* b, byte backlight) {
    *((byte*)b + 16) = backlight;
  }

  internal static unsafe byte System_GetAlertTones(CSystem* b) {
    return *((byte*)b + 17);
  }

  internal static unsafe void System_SetAlertTones(CSystem* b, byte alertTones) {
    *((byte*)b + 17) = alertTones;
  }

  /// <summary>
  /// Byte 19 has no accessor, and Typ starts at 20.
  /// </summary>
  internal static unsafe byte System_GetApplyToAllP25Sys(CSystem* b) {
    return *((byte*)b + 18);
  }

  internal static unsafe void System_SetApplyToAllP25Sys(CSystem* b, byte applyToAllP25Sys) {
    *((byte*)b + 18) = applyToAllP25Sys;
  }

  /// <summary>
  /// Typ at 20 is a two-byte field separate from the one-byte Type at 12, and nothing here keeps
  /// the two in step.
  /// </summary>
  internal static unsafe ushort System_GetTyp(CSystem* b) {
    return *(ushort*)((byte*)b + 20);
  }

  internal static unsafe void System_SetTyp(CSystem* b, ushort typ) {
    *(ushort*)((byte*)b + 20) = typ;
  }

  internal static unsafe ushort System_GetValue(CSystem* b) {
    return *(ushort*)((byte*)b + 22);
  }

  internal static unsafe void System_SetValue(CSystem* b, ushort v) {
    *(ushort*)((byte*)b + 22) = v;
  }

  /// <summary>
  /// Bank occupies 24–25 and Index follows as a single byte at 26.
  /// </summary>
  internal static unsafe ushort System_GetBank(CSystem* b) {
    return *(ushort*)((byte*)b + 24);
  }

  internal static unsafe void System_SetBank(CSystem* b, ushort bank) {
    *(ushort*)((byte*)b + 24) = bank;
  }

  internal static unsafe byte System_GetIndex(CSystem* b) {
    return *((byte*)b + 26);
  }

  internal static unsafe void System_SetIndex(CSystem* b, byte index) {
    *((byte*)b + 26) = index;
  }

  /// <summary>
  /// Button1 through Button7 are consecutive bytes from 27 to 33, so Button n sits at offset 26 +
  /// n.
  /// </summary>
  internal static unsafe byte System_GetButton1(CSystem* b) {
    return *((byte*)b + 27);
  }

  internal static unsafe void System_SetButton1(CSystem* b, byte button) {
    *((byte*)b + 27) = button;
  }

  internal static unsafe byte System_GetButton2(CSystem* b) {
    return *((byte*)b + 28);
  }

  internal static unsafe void System_SetButton2(CSystem* b, byte button) {
    *((byte*)b + 28) = button;
  }

  internal static unsafe byte System_GetButton3(CSystem* b) {
    return *((byte*)b + 29);
  }

  internal static unsafe void System_SetButton3(CSystem* b, byte button) {
    *((byte*)b + 29) = button;
  }

  internal static unsafe byte System_GetButton4(CSystem* b) {
    return *((byte*)b + 30);
  }

  internal static unsafe void System_SetButton4(CSystem* b, byte button) {
    *((byte*)b + 30) = button;
  }

  internal static unsafe byte System_GetButton5(CSystem* b) {
    return *((byte*)b + 31);
  }

  internal static unsafe void System_SetButton5(CSystem* b, byte button) {
    *((byte*)b + 31) = button;
  }

  internal static unsafe byte System_GetButton6(CSystem* b) {
    return *((byte*)b + 32);
  }

  internal static unsafe void System_SetButton6(CSystem* b, byte button) {
    *((byte*)b + 32) = button;
  }

  internal static unsafe byte System_GetButton7(CSystem* b) {
    return *((byte*)b + 33);
  }

  internal static unsafe void System_SetButton7(CSystem* b, byte button) {
    *((byte*)b + 33) = button;
  }

  /// <summary>
  /// Ssk occupies 34–35. Bytes 36–39 have no accessor, and Vm starts at 40.
  /// </summary>
  internal static unsafe ushort System_GetSsk(CSystem* b) {
    return *(ushort*)((byte*)b + 34);
  }

  internal static unsafe void System_SetSsk(CSystem* b, ushort wSsk) {
    *(ushort*)((byte*)b + 34) = wSsk;
  }

  internal static unsafe ushort System_GetVm(CSystem* b) {
    return *(ushort*)((byte*)b + 40);
  }

  internal static unsafe void System_SetVm(CSystem* b, ushort vm) {
    *(ushort*)((byte*)b + 40) = vm;
  }

  internal static unsafe ushort System_GetKey(CSystem* b) {
    return *(ushort*)((byte*)b + 42);
  }

  internal static unsafe void System_SetKey(CSystem* b, ushort key) {
    *(ushort*)((byte*)b + 42) = key;
  }

  /// <summary>
  /// Flag1 through Flag4 are consecutive bytes from 44 to 47.
  /// </summary>
  internal static unsafe byte System_GetFlag1(CSystem* b) {
    return *((byte*)b + 44);
  }

  internal static unsafe void System_SetFlag1(CSystem* b, byte val) {
    *((byte*)b + 44) = val;
  }

  internal static unsafe byte System_GetFlag2(CSystem* b) {
    return *((byte*)b + 45);
  }

  internal static unsafe void System_SetFlag2(CSystem* b, byte val) {
    *((byte*)b + 45) = val;
  }

  internal static unsafe byte System_GetFlag3(CSystem* b) {
    return *((byte*)b + 46);
  }

  internal static unsafe void System_SetFlag3(CSystem* b, byte val) {
    *((byte*)b + 46) = val;
  }

  internal static unsafe byte System_GetFlag4(CSystem* b) {
    return *((byte*)b + 47);
  }

  internal static unsafe void System_SetFlag4(CSystem* b, byte val) {
    *((byte*)b + 47) = val;
  }

  /// <summary>
  /// Pn at 72–73 follows the bandsplit bytes, which System_GetBandsplit places at odd offsets from
  /// 49 to 67 when which is 0 to 4.
  /// </summary>
  internal static unsafe ushort System_GetPn(CSystem* b) {
    return *(ushort*)((byte*)b + 72);
  }

  internal static unsafe void System_SetPn(CSystem* b, ushort pn) {
    *(ushort*)((byte*)b + 72) = pn;
  }

  /// <summary>
  /// The int at offset 76 is reinterpreted as uint. Its byte order is the platform's native order,
  /// and no conversion between byte orders happens here.
  /// </summary>
  internal static unsafe uint System_GetIpAddress(CSystem* b) {
    return (uint)(*(int*)((byte*)b + 76));
  }

  internal static unsafe void System_SetIpAddress(CSystem* b, uint ip) {
    *(int*)((byte*)b + 76) = (int)ip;
  }

  /// <summary>
  /// The offset is which × 2 plus 49 when mob is nonzero, or plus 59 when mob is 0. Traced: which 2
  /// with mob 1 gives 53, and with mob 0 gives 63. For which from 0 to 4 the two sets are 49–57 and
  /// 59–67, apart from each other and from Pn at 72, and which is not range-checked.
  /// </summary>
  internal static unsafe byte System_GetBandsplit(CSystem* b, XG100Bandsplits which, int mob) {
    byte d;
    // Any nonzero mob, including negative values, selects the base of 49.
    if (mob != 0) {
      d = *((byte*)b + (int)which * 2 + 49);
    } else {
      d = *((byte*)b + (int)which * 2 + 59);
    }
    return d;
  }

  /// <summary>
  /// Uses the same offset arithmetic as System_GetBandsplit, so a value written here for a given
  /// which and mob is read back by that getter with the same arguments. A change to either formula
  /// must be made in both.
  /// </summary>
  internal static unsafe void System_SetBandsplit(CSystem* b, XG100Bandsplits which, byte val, int mob) {
    if (mob != 0) {
      *((byte*)b + (int)which * 2 + 49) = val;
    } else {
      *((byte*)b + (int)which * 2 + 59) = val;
    }
  }
}
