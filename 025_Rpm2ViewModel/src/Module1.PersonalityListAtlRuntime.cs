/*
 * These are low-level helpers over raw native memory: byte copies and counts over arrays of
 * CPersonality pointers, overflow-checked 32-bit arithmetic, and wrappers for Win32 heaps,
 * critical sections, BSTRs, VARIANTs, handles and registry keys. One managed routine checks an
 * audio config file and shortens its name. The module-load code shares static flags and the
 * counter gcz. InitializeLanguageSupport raises gcz, and DomainUnload or CleanUpLanguageSupport
 * lowers it, calling qpn when it reaches zero. A LanguageSupport holds a GCHandle whose target is
 * the current failure message. The lock helpers keep a reference count that creates the lock
 * object on first use and releases it at zero.
 */
using ATL;
using RPM2_ViewModel;
using std;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using CommonUtils = VoiceAnnunciationUtilities.CommonUtils;

internal partial class Module1
{
/// <summary>
/// Returns the address of the field at byte offset 8 of the structure, typed as a CPersonality
/// pointer slot; sbr below returns the field at offset 0.
/// </summary>
internal static unsafe CPersonality*** sbu(st* b) => (CPersonality***)((nint)(sbyte*)b + 8);
internal static unsafe CPersonality*** sbr(st* b) => (CPersonality***)(sbyte*)b;
internal static unsafe su* sbs(st* b) => (su*)(sbyte*)b;
internal static unsafe void plm(qy* b, CPersonality** _First, CPersonality** _Last, CPersonality** _Dest, dp __unnamed003) => plz(_First, _Last, _Dest, (su*)(sbyte*)b);
/// <summary>
/// Subtracts the 32-bit value at offset 0 from the one at offset 8 and shifts right by 2, turning a
/// byte distance into a count of 4-byte pointers: 0x1000 and 0x100C give 12 bytes, so 3. Reading
/// the fields as int assumes 32-bit pointers.
/// </summary>
internal static unsafe uint pln(qy* b) => (uint)(*(int*)((nint)(sbyte*)b + 8) - *(int*)(sbyte*)b >> 2);
internal static unsafe su* sbt(sz* b) => (su*)(sbyte*)b;
internal static unsafe be* plo(be* _Arg) => _Arg;
internal static unsafe CPersonality** plp(CPersonality** _Arg) => _Arg;
internal static unsafe sk* plq(sk* _Arg) => _Arg;
/// <summary>
/// Gets a node from pmd and passes pme both the node and its payload at byte offset 16, with the
/// flag false, then returns the caller's d.
/// </summary>
internal static unsafe ti* plr(sl* b, ti* d, sk* e)
{
	sw* h = pmd((sx*)(sbyte*)b, e);
	pme(b, d, false, (tk*)((nint)(sbyte*)h + 16), (sw*)(sbyte*)h);
	return d;
}
internal static unsafe void pls(te* __unnamed000, sw** _Ptr)
{
}
internal static unsafe void plt(CPersonality** A_0, CPersonality** A_1, su* A_2, dp A_3)
{
}
internal static unsafe sy* plu(sy* _Arg) => _Arg;
internal static unsafe _Zero_then_variadic_args_t* plv(_Zero_then_variadic_args_t* _Arg) => _Arg;
/// <summary>
/// Zeroes the two 32-bit fields at offsets 0 and 4 and returns the same pointer, so the call can be
/// chained.
/// </summary>
internal static unsafe td* plw(td* b, _Zero_then_variadic_args_t A_0)
{
	*(int*)((sbyte*)b + 4) = 0 ;
	*(int*)((sbyte*)b + 0) = 0 ;
	return b;
}
internal static unsafe sw** plx(sw** _Arg) => _Arg;
internal static unsafe sbyte* ply(sbyte* _Arg) => _Arg;
/// <summary>
/// Copies the byte range from _First up to _Last into _Dest with memmove, so the ranges may
/// overlap, and returns the address just past the last byte written: three pointers are 12 bytes,
/// so the result is _Dest + 12.
/// </summary>
internal static unsafe CPersonality** plz(CPersonality** _First, CPersonality** _Last, CPersonality** _Dest, su* _Al)
{
	int b = (int)(uint)((nint)(sbyte*)_Last - (nint)(sbyte*)_First);
	memmove((void*)(sbyte*)_Dest, (void*)(sbyte*)_First, (uint)b);
	return (CPersonality**)((nint)(sbyte*)_Dest + b);
}
/// <summary>
/// Reads the pointer values stored in the two slots, not the slots' own addresses, and divides
/// their byte difference by 4 to give an element count.
/// </summary>
internal static unsafe int pma(CPersonality*** _First, CPersonality*** _Last) => *(int*)_Last - *(int*)_First >> 2;
internal static unsafe sv* pmb(sv* b)
{
	*(int*)((sbyte*)b + 4) = 0 ;
	*(int*)((sbyte*)b + 0) = 0 ;
	return b;
}
internal static unsafe te* pmc(te* b) => b;
internal static unsafe CPersonality** pmf(CPersonality** _Ptr) => _Ptr;
internal static unsafe int pmg(CPersonality*** _First, CPersonality*** _Last, random_access_iterator_tag __unnamed002) => *(int*)_Last - *(int*)_First >> 2;
internal static unsafe CPersonality** pmh(CPersonality** _Src, int __unnamed001) => _Src;
internal static unsafe _Really_trivial_ptr_iterator_tag* pmi(_Really_trivial_ptr_iterator_tag* b, CPersonality*** A_0, CPersonality*** A_1) => b;
/// <summary>
/// Performs the same overlapping-safe copy as plz. The tag arguments only select this overload and
/// do not change the result.
/// </summary>
internal static unsafe CPersonality** pmj(CPersonality** _First, CPersonality** _Last, CPersonality** _Dest, su* __unnamed003, _Really_trivial_ptr_iterator_tag __unnamed004, dp __unnamed005)
{
	int b = (int)(uint)((nint)(sbyte*)_Last - (nint)(sbyte*)_First);
	memmove((void*)(sbyte*)_Dest, (void*)(sbyte*)_First, (uint)b);
	return (CPersonality**)((nint)(sbyte*)_Dest + b);
}
internal static unsafe void pmk(CPersonality*** _It, CPersonality** _UIt) => *_It = _UIt;
internal static unsafe tf* pml(tf* b)
{
	pmw((th*)(sbyte*)b);
	return b;
}
internal static unsafe sy* pmm(sx* b) => (sy*)(sbyte*)b;
internal static unsafe void pmn(sx* b, sw* _Pnode) => pkq((te*)(sbyte*)b, (sw*)(sbyte*)_Pnode);
internal static unsafe be* pmp(sl* b, sw* _Pnode) => (be*)((nint)(sbyte*)_Pnode + 16);
internal static unsafe be* pmq(sl* b, tk* _Val) => (be*)(sbyte*)_Val;
/// <summary>
/// Passes the payload at offset 16 to qqr before the node goes to pkq, so the payload is still
/// reachable when qqr runs.
/// </summary>
internal static unsafe void pmr(sl* b, sw* _Newnode)
{
	tk* d = (tk*)((nint)(sbyte*)_Newnode + 16);
	qqr((be*)(sbyte*)d);
	pkq((te*)(sbyte*)b, (sw*)(sbyte*)_Newnode);
}
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool pms(sy* b, be* _Left, be* _Right) => CStringCompare(_Left, CStringGetString((cf*)(sbyte*)_Right)) < 0;
internal static unsafe sy* pmt(tc* b) => (sy*)(sbyte*)b;
internal static unsafe sj* pmu(sj* b)
{
	pmw((th*)(sbyte*)b);
	return b;
}
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool pmv(be* str1, be* str2) => CStringCompare(str1, CStringGetString((cf*)(sbyte*)str2)) < 0;
internal static unsafe tk* pmy(tk* _Arg) => _Arg;
internal static unsafe CPersonality** pnc(CPersonality** _First, CPersonality** _Last, CPersonality** _Dest)
{
	int b = (int)(uint)((nint)(sbyte*)_Last - (nint)(sbyte*)_First);
	memmove((void*)(sbyte*)_Dest, (void*)(sbyte*)_First, (uint)b);
	return (CPersonality**)((nint)(sbyte*)_Dest + b);
}
internal static unsafe be* pnd(tk* _Val) => (be*)(sbyte*)_Val;
/// <summary>
/// Returns a fixed constant whatever the argument is; pnf below returns the same value.
/// </summary>
internal static unsafe uint pne(sl* b) => 178956970u;
internal static unsafe uint pnf(te* A_0) => 178956970u;
internal static unsafe te* sbx(sx* b) => (te*)(sbyte*)b;
internal static unsafe td* sbw(tc* b) => (td*)(sbyte*)b;
internal static unsafe te* sbz(td* b) => (te*)(sbyte*)b;
internal static unsafe sw* pnh(sl* b, sw* _Node, tk* __unnamed001) => _Node;
internal static unsafe tf* pni(tf* _Arg) => _Arg;
internal static unsafe bool* pnj(bool* _Arg) => _Arg;
internal static unsafe tf* pnk(tf* _Arg) => _Arg;
internal static unsafe CPersonality** pnl(CPersonality** _Arg) => _Arg;
internal static unsafe int DeleteFile(char* lpFileName) => DeleteFileW(lpFileName);
/// <summary>
/// Converts the string through the translator's culture conversion, then Convert.ToInt16, so a
/// value outside the short range throws instead of being clipped. The result is widened to int.
/// </summary>
internal static int psl(string str) => Convert.ToInt16(RPM2_Utilities.Translator.Translate.ConvertvaluetolocalCulture(str));
/// <summary>
/// Multiplies in 64 bits so the product cannot wrap before the check. 70000 × 70000 = 4,900,000,000
/// exceeds 0xFFFFFFFF and returns the error code with *piResult unchanged, while 65536 × 65535 =
/// 4,294,901,760 fits and is stored.
/// </summary>
internal static unsafe int ptd(uint* piResult, uint iLeft, uint iRight)
{
	ulong qword = (ulong)(long)iLeft * (ulong)(long)iRight;
	if (qword > 0xFFFFFFFF)
	{
		return -2147024362;
	}
	*piResult = (uint)qword;
	return 0;
}
internal static unsafe void pte(uint dwExceptionCode, uint dwExceptionFlags) => RaiseException(dwExceptionCode, dwExceptionFlags, 0u, null);
internal static unsafe void ptg(CComCriticalSection* b)
{
}
internal static unsafe int pth(CComCriticalSection* b)
{
	int result = 0;
	// rke returns zero on failure. The Win32 error is then turned into an HRESULT by keeping its
	// low 16 bits and setting 0x80070000: error 8 becomes 0x80070008. Values that read as zero or
	// negative are returned unchanged.
	if (rke((_RTL_CRITICAL_SECTION*)(sbyte*)b, 0u, 0u) == 0)
	{
		uint dw = GetLastError();
		uint hr;
		if ((int)dw <= 0)
		{
			hr = dw;
		}
		else
		{
			hr = (dw & 0xffff) | 0x80070000u;
		}
		result = (int)hr;
	}
	return result;
}
internal static unsafe int pti(CComCriticalSection* b)
{
	DeleteCriticalSection((_RTL_CRITICAL_SECTION*)(sbyte*)b);
	return 0;
}
internal static unsafe HINSTANCE__* ptj(CAtlBaseModule* b) => *(HINSTANCE__**)((nint)(sbyte*)b + 4);
/// <summary>
/// The heap handle is kept at byte offset 4 of the CWin32Heap, and ptn and ptp use the same field.
/// </summary>
internal static unsafe void* ptm(CWin32Heap* b, uint nBytes) => HeapAlloc(*(int*)((nint)(sbyte*)b + 4), 0, nBytes);
internal static unsafe void ptn(CWin32Heap* b, void* p)
{
	// Skips the free call for a null pointer.
	if (!(p == null))
	{
		HeapFree(*(int*)((nint)(sbyte*)b + 4), 0, (void*)p);
	}
}
internal static unsafe uint ptp(CWin32Heap* b, void* p) => HeapSize(*(int*)((nint)(sbyte*)b + 4), 0, p);
[System.Runtime.CompilerServices.SpecialName]
internal static unsafe CComBSTR* ptv(CComBSTR* b, CComBSTR* src)
{
	// Copies the source string through ptw. If the source held a string but the copy came back
	// null, kst is called with an error code, because allocation failed.
	char* ps = ptw(src);
	*(int*)(sbyte*)b = (int)(ps);
	if (!(*(int*)src == 0) & (ps == null))
	{
		kst(-2147024882);
	}
	return b;
}
internal static unsafe char* ptw(CComBSTR* b)
{
	// The first field is the source BSTR pointer, not a length. A null source gives null.
	// Otherwise SysStringByteLen measures it and SysAllocStringByteLen copies that many bytes, so
	// embedded nulls are kept.
	uint dwSrcLen = *(uint*)(sbyte*)b;
	if (dwSrcLen == 0)
	{
		return null;
	}
	return (char*)SysAllocStringByteLen(*(int*)(sbyte*)b, SysStringByteLen(dwSrcLen));
}
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool ptx(CComBSTR* b) => *(int*)(sbyte*)b == 0;
[System.Runtime.CompilerServices.SpecialName]
internal static unsafe CComVariant* pve(CComVariant* b, CComVariant* varSrc)
{
	*(ushort*)(sbyte*)b = 0;
	int hrCopy = VariantCopy((tagVARIANT*)(sbyte*)b, (tagVARIANT*)(sbyte*)varSrc);
	// On a failed copy, the variant's type tag is set to 10 and the failing code is stored at
	// offset 8 before kst is called with it.
	if (checked(hrCopy < 0))
	{
		*(ushort*)(sbyte*)b = (ushort)10u;
		*(int*)((sbyte*)b + 8) = hrCopy;
		kst(hrCopy);
	}
	return b;
}
internal static unsafe int pvf(CComVariant* b, tagVARIANT* pSrc) => VariantCopy((tagVARIANT*)(sbyte*)b, pSrc);
/// <summary>
/// Unlike pve, this does not reset the destination first, so b must already hold a valid variant.
/// </summary>
internal static unsafe void pvg(CComVariant* b, tagVARIANT* pSrc)
{
	int hrCopy = VariantCopy((tagVARIANT*)(sbyte*)b, pSrc);
	if (checked(hrCopy < 0))
	{
		*(ushort*)(sbyte*)b = (ushort)10u;
		*(int*)((sbyte*)b + 8) = hrCopy;
		kst(hrCopy);
	}
}
/// <summary>
/// Zeroes every field of the block except the 32-bit field at offset 12, which is set to 2.
/// </summary>
internal static unsafe CNilStringData* pvi(CNilStringData* b)
{
	*(int*)(sbyte*)b = 0;
	*(int*)((sbyte*)b + 12) = 2;
	*(int*)((sbyte*)b + 4) = 0;
	*(int*)((sbyte*)b + 8) = 0;
	*(ushort*)((sbyte*)b + 16) = 0;
	*(ushort*)((sbyte*)b + 18) = 0;
	return b;
}
internal static unsafe void pvj(CNilStringData* b, IAtlStringMgr* pMgr) => *(int*)(sbyte*)b = (int)(sbyte*)pMgr;
[System.Runtime.CompilerServices.SpecialName]
internal static unsafe CFileTimeSpan* pvk(CFileTimeSpan* b, CFileTimeSpan* span)
{
	*(long*)(sbyte*)b = *(long*)(sbyte*)span;
	return b;
}
internal static int _AfxInitManaged() => 0;
[System.Runtime.CompilerServices.SpecialName]
internal static unsafe CArchive* pvl(CArchive* b, CArchive* arSrc)
{
	qqs((be*)((nint)(sbyte*)b + 20));
	return b;
}
[System.Runtime.CompilerServices.SpecialName]
internal static unsafe CDumpContext* pvm(CDumpContext* b, CDumpContext* dcSrc) => b;
[System.Runtime.CompilerServices.SpecialName]
internal static unsafe CHandle* pvn(CHandle* b, CHandle* h)
{
	// Moves ownership: the source handle is cleared before the destination takes the value, so
	// only one object holds it afterwards. pvp below detaches the same way and returns the handle.
	void* hValue = *(void**)(sbyte*)h;
	*(int*)(sbyte*)h = (int)((sbyte*)null);
	*(int*)(sbyte*)b = (int)(sbyte*)hValue;
	return b;
}
internal static unsafe void pvo(CHandle* b, void* h) => *(int*)(sbyte*)b = (int)(sbyte*)h;
internal static unsafe void* pvp(CHandle* b)
{
	void* hValue = *(void**)(sbyte*)b;
	*(int*)(sbyte*)b = (int)((sbyte*)null);
	return hValue;
}
internal static unsafe CAtlReleaseManagedClassFactories* pvz(CAtlReleaseManagedClassFactories* b) => b;
internal static unsafe void pwb() => _atexit_m((delegate*<void>)(&pwc));
[System.Runtime.CompilerServices.SpecialName]
internal static unsafe CRegKey* pwd(CRegKey* b, CRegKey* key)
{
	// Moves all three fields (key handle, the WOW64 access flags and the transaction-manager
	// pointer) out of key, zeroes them there, and writes them to b.
	HKEY__* m_hKey = *(HKEY__**)(sbyte*)key;
	uint m_samWOW64 = *(uint*)((sbyte*)key + 4);
	CAtlTransactionManager* m_pTM = *(CAtlTransactionManager**)((nint)(sbyte*)key + 8);
	*(int*)(sbyte*)key = (int)((sbyte*)null);
	*(int*)((sbyte*)key + 4) = 0;
	*(int*)((sbyte*)key + 8) = 0;
	*(int*)(sbyte*)b = (int)(sbyte*)m_hKey;
	*(int*)((sbyte*)b + 4) = (int)m_samWOW64;
	*(int*)((sbyte*)b + 8) = (int)(sbyte*)m_pTM;
	return b;
}
internal static unsafe HKEY__* pwe(CRegKey* b)
{
	// Detaches the key handle and clears all three fields, so b no longer owns any key.
	HKEY__* hSubKeyValue = *(HKEY__**)(sbyte*)b;
	*(int*)(sbyte*)b = (int)((sbyte*)null);
	*(int*)((sbyte*)b + 4) = 0;
	*(int*)((sbyte*)b + 8) = 0;
	return hSubKeyValue;
}
/// <summary>
/// Attaches hKey and clears the flag and transaction-manager fields, so no earlier settings carry
/// over.
/// </summary>
internal static unsafe void pwf(CRegKey* b, HKEY__* hKey)
{
	*(int*)(sbyte*)b = (int)(sbyte*)hKey;
	*(int*)((sbyte*)b + 4) = 0;
	*(int*)((sbyte*)b + 8) = 0;
}
internal static unsafe int pwh(_ATL_WIN_MODULE70* pWinModule)
{
	// Returns the same error code for a null module and for a first field (the size) other than
	// 44. Otherwise it clears the field at offset 28 and returns the result of initializing the
	// critical section at offset 4.
	if (pWinModule == null)
	{
		return -2147024809;
	}
	if (checked(*(int*)pWinModule != 44))
	{
		return -2147024809;
	}
	*(int*)((sbyte*)pWinModule + 28) = 0;
	return pth((CComCriticalSection*)((sbyte*)pWinModule + 4));
}
internal static unsafe IAtlStringMgr* pwo(CAtlStringMgr* b) => (IAtlStringMgr*)(sbyte*)b;
internal static void pwp()
{
}
internal static unsafe void pwt(CAtlStringMgr* b)
{
}
internal static unsafe CAtlStringMgrStaticInitializer* pwu(CAtlStringMgrStaticInitializer* b)
{
	pwj();
	return b;
}
internal static unsafe void pwv() => pwj();
internal static unsafe ushort* pwz(wl* b, int nIndex)
{
	// Valid indexes run from 0 to one below the count at offset 4. The result is the buffer at
	// offset 0 plus 2 bytes per index, so index 3 lies 6 bytes past the start.
	if ((nIndex >= 0) && checked(nIndex < *(int*)((nint)(sbyte*)b + 4)))
	{
		return (ushort*)(checked(nIndex * 2) + *(int*)(sbyte*)b);
	}
	// An index out of range raises a native exception through pte. The null return is reached only
	// if the raise returns.
	pte(3221225612u, 1u);
	return null;
}
internal static unsafe void pxa(wl* b)
{
	// Frees the buffer only when one is set, then zeroes the pointer, the count at offset 4 and
	// the field at offset 8, so a second call does nothing.
	uint buffer = *(uint*)(sbyte*)b;
	if (buffer != 0)
	{
		free((void*)buffer);
		*(int*)(sbyte*)b = 0 ;
	}
	*(int*)((sbyte*)b + 4) = 0 ;
	*(int*)((sbyte*)b + 8) = 0 ;
}
internal static unsafe int pxb(wl* b) => *(int*)((nint)(sbyte*)b + 4);
internal static unsafe wl* pxc(wl* b)
{
	*(int*)(sbyte*)b = 0;
	*(int*)((sbyte*)b + 4) = 0;
	*(int*)((sbyte*)b + 8) = 0;
	return b;
}
internal static unsafe int pxk(uint* ptResult, uint tLeft, uint tRight)
{
	// Checks the remaining room before adding so the sum never wraps: with tLeft = 4294967290
	// there are 5 left, so tRight = 10 returns the error code and leaves *ptResult untouched.
	if (uint.MaxValue - tLeft < tRight)
	{
		return -2147024362;
	}
	*ptResult = checked(tLeft + tRight);
	return 0;
}
internal static unsafe ww* pxl(ww* b, char* pszCategoryName) => b;
internal static unsafe wy* pxm(wy* b, char* pszCategoryName) => b;
internal static unsafe xa* pxn(xa* b, char* pszCategoryName) => b;
internal static unsafe xc* pxo(xc* b, char* pszCategoryName) => b;
internal static unsafe xe* pxp(xe* b, char* pszCategoryName) => b;
internal static unsafe xg* pxq(xg* b, char* pszCategoryName) => b;
internal static unsafe xi* pxr(xi* b, char* pszCategoryName) => b;
internal static unsafe xk* pxs(xk* b, char* pszCategoryName) => b;
internal static unsafe xm* pxt(xm* b, char* pszCategoryName) => b;
internal static unsafe xo* pxu(xo* b, char* pszCategoryName) => b;
internal static unsafe xq* pxv(xq* b, char* pszCategoryName) => b;
internal static unsafe xs* pxw(xs* b, char* pszCategoryName) => b;
internal static unsafe xu* pxx(xu* b, char* pszCategoryName) => b;
internal static unsafe xw* pxy(xw* b, char* pszCategoryName) => b;
internal static unsafe xy* pxz(xy* b, char* pszCategoryName) => b;
internal static unsafe ya* pya(ya* b, char* pszCategoryName) => b;
internal static unsafe yc* pyb(yc* b, char* pszCategoryName) => b;
internal static unsafe ye* pyc(ye* b, char* pszCategoryName) => b;
internal static unsafe yg* pyd(yg* b, char* pszCategoryName) => b;
internal static unsafe yi* pye(yi* b, char* pszCategoryName) => b;
internal static unsafe yk* pyf(yk* b, char* pszCategoryName) => b;
internal static unsafe ym* pyg(ym* b, char* pszCategoryName) => b;
internal static unsafe yo* pyh(yo* b, char* pszCategoryName) => b;
internal static unsafe int pyi(uint* ptResult, uint tLeft, uint tRight)
{
	if (uint.MaxValue - tLeft < tRight)
	{
		return -2147024362;
	}
	*ptResult = checked(tLeft + tRight);
	return 0;
}
internal static unsafe int pyj(int* ptResult, int tLeft, int tRight)
{
	// Signed form of the same check: with tLeft = 2147483640 only 7 remain, so tRight = 8 returns
	// the error code.
	if (int.MaxValue - tLeft < tRight)
	{
		return -2147024362;
	}
	*ptResult = checked(tLeft + tRight);
	return 0;
}
internal static unsafe void pyk(wl* b) => pxa(b);
/// <summary>
/// nAlign must be a power of two for the mask to work: n = 13 with nAlign = 8 gives (8 + 13 − 1)
/// &amp; ~7 = 20 &amp; ~7 = 16.
/// </summary>
internal static int AlignUp(int n, uint nAlign) => (int)nAlign + n - 1 & ~(int)(nAlign - 1);
internal static unsafe void CStringArrayRemoveAll(CStringArray* b) => rki(b, 0, -1);
[return: MarshalAs(UnmanagedType.U1)]
internal static bool ValidateAndShortenAudioConfigFile(ref string fileNameAndPath)
{
	int result;
	// The name is compared and cut in upper case, so a renamed file always ends up with an
	// upper-case name.
	string upperFileName = Path.GetFileNameWithoutExtension(fileNameAndPath).ToUpper();
	string directoryName = Path.GetDirectoryName(fileNameAndPath);
	// Runs the CRC check first. Each failure shows a message box and returns false without
	// touching the file.
	bool isValid = VoiceAnnunciationUtilities.CommonUtils.ValidateCRCValueFromAudioConfig(fileNameAndPath);
	if (!isValid)
	{
		RPMMessageBox.Show(RPM2_Utilities.Translator.Translate.Translate("InvalidAudioConfigfile").ToString(), "Radio Personality Manager 2", MessageBoxButton.OK);
		result = 0;
	}
	else
	{
		// ValidateInput returning true means the name is rejected.
		if (CommonUtils.ValidateInput(upperFileName))
		{
			RPMMessageBox.Show("Invalid Audio Config file. \nPlease browse valid Audio Config file", "Radio Personality Manager 2", MessageBoxButton.OK);
			result = 0;
		}
		else
		{
			// Only names longer than 12 characters are shortened. Shorter names return true with
			// the path unchanged.
			if (checked(upperFileName.Length > 12))
			{
				// For "MYAUDIOCONFIGFILE" (17 characters) the new path is the same directory plus
				// "MYAUDIOCONFI.VAC". The extension is always ".VAC", whatever the original one
				// was.
				string truncatedName = upperFileName.Substring(0, 12);
				string truncatedPath = directoryName + "\\" + truncatedName + ".VAC";
				isValid = VoiceAnnunciationUtilities.CommonUtils.TruncateAudioConfigNameHelper(upperFileName, directoryName, "Radio Personality Manager 2");
				if (isValid)
				{
					// An existing file at the shortened path is deleted first so File.Move does
					// not fail on it. The ref argument is updated only after the move succeeds.
					if (File.Exists(truncatedPath))
					{
						RPM2_Utilities.CommonFunctionalities.DeleteFile(truncatedPath);
					}
					File.Move(fileNameAndPath, truncatedPath);
					fileNameAndPath = truncatedPath;
				}
			}
			result = (isValid ? 1 : 0);
		}
	}
	return (byte)result != 0;
}
internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException) => throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
internal static void ThrowModuleLoadException(string errorMessage) => throw new ModuleLoadException(errorMessage);
internal static void ThrowModuleLoadException(string errorMessage, Exception innerException) => throw new ModuleLoadException(errorMessage, innerException);
internal static void RegisterModuleUninitializer(EventHandler handler) => ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
[System.Security.SecuritySafeCritical]
internal static unsafe Guid ToManagedGuid(_GUID* guid)
{
	// Reads the native layout: a 4-byte field, two 2-byte fields, then 8 single bytes at offsets 8
	// to 15.
	Guid result = new Guid(*(uint*)guid, *(ushort*)((sbyte*)guid + 4), *(ushort*)((sbyte*)guid + 6), (byte)(*((sbyte*)guid + 8)), (byte)(*((sbyte*)guid + 9)), (byte)(*((sbyte*)guid + 10)), (byte)(*((sbyte*)guid + 11)), (byte)(*((sbyte*)guid + 12)), (byte)(*((sbyte*)guid + 13)), (byte)(*((sbyte*)guid + 14)), (byte)(*((sbyte*)guid + 15)));
	return result;
}
[return: MarshalAs(UnmanagedType.U1)]
internal static bool __scrt_is_safe_for_managed_code()
{
	int result;
	// Returns true only when the recorded native load reason is greater than 1.
	if (checked(__scrt_native_dllmain_reason > 1u))
	{
		result = 1;
	}
	else
	{
		result = 0;
	}
	return result != 0;
}
[System.Security.SecuritySafeCritical]
internal static unsafe int qor(void* cookie)
{
	GC.KeepAlive(int.MaxValue);
	return 0;
}
[System.Security.SecuritySafeCritical]
[return: MarshalAs(UnmanagedType.U1)]
internal static bool qou()
{
	int result;
	// True when either qos() holds and gcy is clear, or qot() holds, gdf is clear and the native
	// startup state is zero.
	if ((qos() && !gcy) || (qot() && !gdf && __scrt_current_native_startup_state == 0))
	{
		result = 1;
	}
	else
	{
		result = 0;
	}
	return (byte)result != 0;
}
[return: MarshalAs(UnmanagedType.U1)]
internal static bool qov() => gcw;
internal static void qox() => gda = 0;
internal static void qoy() => gcu = 0;
internal static void qoz() => gdd = false;
internal static void qpa() => gde = 0;
internal static void qpb() => gdb = 0;
internal static void qpc() => gcs = 0;
internal static void qpd() => gcv = 0;
[System.Security.SecuritySafeCritical]
internal static unsafe void InitializeDefaultAppDomain(LanguageSupport* b)
{
	GcRootSetString((aev*)(sbyte*)b, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
	qow();
}
[DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static unsafe void InitializeUninitializer(LanguageSupport* b)
{
	GcRootSetString((aev*)(sbyte*)b, "The C++ module failed to load during registration for the unload events.\n");
	RegisterModuleUninitializer(new EventHandler(DomainUnload));
}
[System.Security.SecurityCritical]
internal static unsafe void RunAppExitCallback() => _app_exit_callback();
[System.Security.SecurityCritical]
internal static unsafe int qpm(void* cookie)
{
	// Runs the exit callback and clears gcy. If gdc is set, it also runs _cexit, resets the native
	// startup state to zero and clears gdc, then clears gdf.
	_exit_callback();
	gcy = false;
	if (gdc)
	{
		_cexit();
		__scrt_current_native_startup_state = 0;
		gdc = false;
	}
	gdf = false;
	return 0;
}
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
[PrePrepareMethod]
[System.Security.SecurityCritical]
internal static void DomainUnload(object source, EventArgs arguments)
{
	// Runs only while gda is nonzero. Interlocked.Exchange on gcu lets only the first unload
	// through, so a repeated event cannot lower gcz twice.
	if (gda != 0 && global::System.Threading.Interlocked.Exchange(ref gcu, 1) == 0)
	{
		// The test for zero is taken at the decrement, before the exit callback runs, so only the
		// caller that dropped the count to zero calls qpn.
		bool shouldCallQpn = global::System.Threading.Interlocked.Decrement(ref gcz) == 0;
		RunAppExitCallback();
		if (shouldCallQpn)
		{
			qpn();
		}
	}
}
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
[System.Security.SecurityCritical]
[DebuggerStepThrough]
internal static unsafe void CleanUpLanguageSupport(LanguageSupport* b, Exception innerException)
{
	try
	{
		// Undoes the increment made during initialization by the same path as DomainUnload. A
		// failure here is rethrown carrying both the original and the nested exception.
		bool shouldCallQpn = global::System.Threading.Interlocked.Decrement(ref gcz) == 0;
		RunAppExitCallback();
		if (shouldCallQpn)
		{
			qpn();
		}
	}
	catch (Exception nestedException)
	{
		ThrowNestedModuleLoadException(innerException, nestedException);
	}
}
[System.Security.SecurityCritical]
internal static unsafe LanguageSupport* ConstructLanguageSupport(LanguageSupport* b)
{
	GcRootAlloc((aev*)(sbyte*)b);
	return b;
}
[System.Security.SecurityCritical]
internal static unsafe void DestroyLanguageSupport(LanguageSupport* b) => GcRootFree((aev*)(sbyte*)b);
[DebuggerStepThrough]
[System.Security.SecurityCritical]
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
internal static unsafe void InitializeLanguageSupport(LanguageSupport* b)
{
	// state records whether gcz was raised, so the catch undoes the count only when the increment
	// happened.
	bool state = false;
	RuntimeHelpers.PrepareConstrainedRegions();
	try
	{
		GcRootSetString((aev*)(sbyte*)b, "The C++ module failed to load.\n");
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
		}
		finally
		{
			// The increment and state are set inside a finally within a constrained region, so a
			// thread abort cannot land between them and leave the count raised with state unset.
			Interlocked.Increment(ref gcz);
			state = true;
		}
		qpk(b);
	}
	catch (Exception ex)
	{
		if (state)
		{
			CleanUpLanguageSupport(b, ex);
		}
		// Rethrows as a load failure carrying the message most recently stored by GcRootSetString.
		ThrowModuleLoadException(GcRootGetString((aev*)(sbyte*)b), ex);
	}
}
[System.Security.SecuritySafeCritical]
internal static unsafe string GcRootGetString(aev* b) => (string)((GCHandle)new IntPtr(*(int*)(sbyte*)b)).Target;
[DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static unsafe aev* GcRootSetString(aev* b, string t)
{
	GCHandle handle = (GCHandle)new IntPtr(*(int*)(sbyte*)b);
	handle.Target = t;
	return b;
}
[DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static unsafe void GcRootFree(aev* b)
{
	GCHandle handle = (GCHandle)new IntPtr(*(int*)(sbyte*)b);
	handle.Free();
	*(int*)(sbyte*)b = 0;
}
[DebuggerStepThrough]
[System.Security.SecuritySafeCritical]
internal static unsafe aev* GcRootAlloc(aev* b)
{
	// Allocates a normal handle with a null target, which GcRootSetString later fills. It must run
	// before any get or set, and GcRootFree frees the handle and zeroes the slot.
	IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
	*(int*)(sbyte*)b = intPtr.ToInt32();
	return b;
}
[System.Security.SecurityCritical]
[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
internal static unsafe void __ehvec_dtor(void* ptr, uint size, int count, delegate*<void*, void> destructor) => __ehvec_dtor(ptr, size, (uint)count, destructor);
[DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static ValueType qpy()
{
	// Returns the handle stored in gdr as a boxed GCHandle, or null when gdr is zero.
	if (gdr != 0)
	{
		return GCHandle.FromIntPtr(new IntPtr(gdr));
	}
	return null;
}
[DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static void qpz(object value)
{
	// gdr is cleared before qqa receives the new value.
	gdr = 0;
	qqa(value);
}
[DebuggerStepThrough]
[System.Security.SecurityCritical]
[return: MarshalAs(UnmanagedType.U1)]
internal static bool IsLockAllocated() => qqb() != null;
[DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static void AddLockReference()
{
	// The first reference creates the lock object and resets the depth, so the increment below
	// leaves it at 1.
	if (!IsLockAllocated())
	{
		qpz(new object());
		LockReferenceCount = 0;
	}
	LockReferenceCount = LockReferenceCount + 1;
}
[DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static void ReleaseLockReference()
{
	// Calls must pair with AddLockReference, because the object is released only when the depth returns to
	// zero.
	LockReferenceCount = LockReferenceCount - 1;
	if (LockReferenceCount == 0)
	{
		qqc();
	}
}
[DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static void EnterLock() => global::System.Threading.Monitor.Enter(qqb());
[DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static void ExitLock() => global::System.Threading.Monitor.Exit(qqb());
}
