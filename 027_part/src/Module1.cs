/*
 * Binds managed code to native functions and holds a few statics that native code can address.
 * Every method here is extern. Most go through platform invoke with an explicit calling
 * convention: Win32 and runtime-library functions use StdCall or Cdecl, and native class members
 * use ThisCall with the object pointer first. Those marked only Unmanaged and PreserveSig run as
 * unmanaged code under exactly the declared signature. Several names are overloaded, so the C#
 * argument types pick the native entry, and callers must keep the native pairing rules:
 * CoInitializeEx with CoUninitialize, LoadLibraryW with FreeLibrary, LocalAlloc with LocalFree,
 * VariantInit before VariantCopy.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using ATL;
using b;

internal partial class Module1
{
	/// <summary>
	/// Reverses EncodePointer within the same process: a value produced by EncodePointer comes back
	/// as the original address, so any stored encoded pointer must pass through here before it is
	/// dereferenced or called. The reliability contract lets it run inside a constrained execution
	/// region, where the runtime counts on it neither failing nor corrupting state.
	/// </summary>
	[SuppressUnmanagedCodeSecurity, SecurityCritical, DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Winapi, EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	/// <summary>
	/// Mixes the pointer with a per-process value so the stored result is not the raw address; the
	/// encoding holds only in the process that made it, so encoded values must not be persisted or
	/// handed to another process. SuppressUnmanagedCodeSecurity, present on every declaration in
	/// this class, drops the runtime's per-call stack walk for unmanaged code permission.
	/// </summary>
	[SuppressUnmanagedCodeSecurity, SecurityCritical, DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Winapi, EntryPoint = "EncodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// Runs as unmanaged code: the native wide-character WinMain startup. STAThread asks for the
	/// entry thread to be a single-threaded COM apartment, so a later CoInitializeEx on that thread
	/// that asks for a different model gets RPC_E_CHANGED_MODE. PreserveSig keeps the uint result
	/// as declared rather than turning a failure code into a managed exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[STAThread]
	internal static extern uint _wWinMainCRTStartup();

	/// <summary>
	/// ThisCall passes p0 as the native object the member runs on, so p0 must point at a live
	/// object of that type for the whole call; p1 is a second al pointer and p2 points at 16-bit
	/// characters. SetLastError, set on every platform-invoke declaration here, makes the runtime
	/// save the thread's last-error value after the call for Marshal.GetLastWin32Error.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* ctq(al* p0, al* p1, char* p2);

	/// <summary>
	/// Has exactly the same parameter list as ctq, so only the name separates the two native
	/// entries; swapping one for the other compiles without any warning.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* ctr(al* p0, al* p1, char* p2);

	/// <summary>
	/// Same leading pair of al pointers as ctq, with an int in place of the character pointer;
	/// overload resolution plays no part since the name is unique.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* cts(al* p0, al* p1, int p2);

	/// <summary>
	/// Takes two int values after the two al pointers; both are passed as 32-bit values in the
	/// order declared.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* ctt(al* p0, al* p1, int p2, int p3);

	/// <summary>
	/// Takes only the object pointer and returns an al pointer, which may be the same address as p0
	/// or another one; the caller must not assume either.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* ctu(al* p0);

	/// <summary>
	/// Same signature as ctu, so the name alone selects the entry.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* ctv(al* p0);

	/// <summary>
	/// Returns an int computed by the native member from the object and a 16-bit character pointer;
	/// cty has the identical signature.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ctw(al* p0, char* p1);

	/// <summary>
	/// One of two ctx overloads: passing a char* selects this form, while passing a single char
	/// selects the one whose middle parameter is marshaled as U2.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ctx(al* p0, char* p1, int p2);

	/// <summary>
	/// Identical signature to ctw; a call compiles against either name, so the name must be checked
	/// when editing callers.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cty(al* p0, char* p1);

	/// <summary>
	/// One of four ctz overloads: a char lands here, an al* on the two-pointer form, an sbyte* on
	/// the 8-bit pointer form and an sbyte on the single-byte form. MarshalAs U2 sends the char as
	/// a 16-bit unsigned value; without it, char follows the default CharSet, which is Ansi, and
	/// would be narrowed to one byte.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* ctz(al* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	/// <summary>
	/// First of seven cua overloads, chosen by argument count and types; this one takes a 16-bit
	/// character (forced by U2) followed by an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* cua(al* p0, [MarshalAs(UnmanagedType.U2)] char p1, int p2);

	/// <summary>
	/// The U2 return marshaling brings back the full 16-bit code unit; with the default Ansi
	/// handling of char the native value would be read as a single byte.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U2)]
	internal unsafe static extern char cub(am* p0, int p1);

	/// <summary>
	/// ThisCall on a CDialog: p0 is the dialog object, followed by a 16-bit character pointer and a
	/// CWnd pointer, all passed through unchanged as raw pointers.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int btf(CDialog* p0, char* p1, CWnd* p2);

	/// <summary>
	/// Enables the window when p1 is nonzero and disables it when p1 is zero. The return is nonzero
	/// if the window was disabled before the call, not a success flag, so it cannot be used to
	/// detect failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int EnableWindow(HWND__* p0, int p1);

	/// <summary>
	/// Takes only a CStringArray pointer and returns nothing; the pointer must refer to a native
	/// object that stays alive for the call.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cuc(CStringArray* p0);

	/// <summary>
	/// Receives and returns a CStringArray pointer; the returned address is what callers should use
	/// afterwards.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CStringArray* cud(CStringArray* p0);

	/// <summary>
	/// Passes two 32-bit ints to a CStringArray member; cxk has the same signature, so only the
	/// name tells them apart.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cue(CStringArray* p0, int p1, int p2);

	/// <summary>
	/// The U2 attribute keeps the second argument a full 16-bit value instead of a one-byte Ansi
	/// char.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cuf(am* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	/// <summary>
	/// Passes an int and an al pointer to a CStringArray member; the al object must be alive when
	/// the call is made.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cug(CStringArray* p0, int p1, al* p2);

	/// <summary>
	/// Blocks until the user closes the box, running its own modal loop meanwhile, and returns the
	/// identifier of the pressed button, or zero if the box could not be created. p3 combines
	/// button, icon and default-button flags, and a null p0 gives the box no owner.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int MessageBoxW(HWND__* p0, char* p1, char* p2, uint p3);

	/// <summary>
	/// Returns the size in bytes of a block from LocalAlloc, which may exceed the size that was
	/// asked for. Zero means failure, so only GetLastError separates an error from a real result of
	/// zero.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint LocalSize(void* p0);

	/// <summary>
	/// Counts 16-bit characters before the terminator, not bytes: for the two-character string "ab"
	/// it returns 2 while the buffer occupies 6 bytes. A null pointer yields 0.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int lstrlenW(char* p0);

	/// <summary>
	/// Returns the last-error code of the calling thread as it stands at this call. Because every
	/// declaration here sets SetLastError, the runtime also keeps the code from each preceding call
	/// for Marshal.GetLastWin32Error.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetLastError();

	/// <summary>
	/// p2 counts characters, not bytes. The buffer receives one or more null-terminated strings
	/// followed by one extra terminator, and a null p0 lists every device name. Returns the number
	/// of characters stored including the terminators, or zero on failure, with
	/// ERROR_INSUFFICIENT_BUFFER when p2 is too small.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint QueryDosDeviceW(char* p0, char* p1, uint p2);

	/// <summary>
	/// ThisCall on a CDialog with a message structure; tagMSG is passed by pointer, so the native
	/// member sees and may change the caller's copy.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cuh(CDialog* p0, tagMSG* p1);

	/// <summary>
	/// Returns at once whether or not a message waits: nonzero when one was copied into p0, zero
	/// otherwise. p2 and p3 bound the message range, both zero meaning all messages; p4 decides
	/// whether the message leaves the queue. A null p1 takes messages for any window of the calling
	/// thread.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PeekMessageW(tagMSG* p0, HWND__* p1, uint p2, uint p3, uint p4);

	/// <summary>
	/// StdCall with no object pointer: it maps a raw window handle to a CWnd pointer, which may be
	/// null and must not be kept past the lifetime the native side gives it.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CWnd* cui(HWND__* p0);

	/// <summary>
	/// Returns the window with keyboard focus only if it belongs to the calling thread's message
	/// queue; otherwise the result is null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* GetFocus();

	/// <summary>
	/// Reads the key state as of the last message taken from this thread's queue, not the live
	/// hardware state. A pressed key sets the high bit, so the short is negative (0x8000 read as a
	/// short is -32768) and a less-than-zero test detects it. The low bit reports the toggle state
	/// of keys such as Caps Lock.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern short GetKeyState(int p0);

	/// <summary>
	/// Takes only the CDialog object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cuj(CDialog* p0);

	/// <summary>
	/// Writes key p1 with value p2 under section p0 of file p3. A null p1 deletes the whole section
	/// and a null p2 deletes just the key. A p3 without a path is looked up in the Windows
	/// directory, not the working directory. Returns nonzero on success.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WritePrivateProfileStringW(char* p0, char* p1, char* p2, char* p3);

	/// <summary>
	/// Writes the digits of p0 in base p2 into p1 and returns p1. The buffer must hold the longest
	/// result: in base 2 a 32-bit value needs 32 digits plus the terminator, 33 characters. In base
	/// 10, -42 becomes "-42" and needs 4; a minus sign appears only in base 10, other bases treat
	/// the value as unsigned.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* _itow(int p0, char* p1, int p2);

	/// <summary>
	/// Calls the target window procedure and waits for it to return, even across threads, so
	/// sending to a window whose thread is blocked blocks here too. The return value is whatever
	/// that procedure returns.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

	/// <summary>
	/// Parses leading whitespace, an optional sign and decimal digits, stopping at the first other
	/// character: "12ab" yields 12. Input with no digits gives 0, so "0" and "abc" cannot be told
	/// apart from the result.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _wtoi(char* p0);

	/// <summary>
	/// Reads key p1 of section p0 from file p5 into p3, whose size p4 is in characters, and copies
	/// default p2 when the key is missing. Returns the characters copied without the terminator. A
	/// value that does not fit is truncated and the return is p4 minus one: with p4 = 5 and a
	/// stored "abcdefg" the buffer holds "abcd" and 4 comes back. A null p0 or p1 returns the
	/// section or key names instead.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetPrivateProfileStringW(char* p0, char* p1, char* p2, char* p3, uint p4, char* p5);

	/// <summary>
	/// Joins p1 onto p0 in place with exactly one backslash between them; p0 must have room for
	/// MAX_PATH, 260 characters. Returns nonzero on success and zero if the result would not fit.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PathAppendW(char* p0, char* p1);

	/// <summary>
	/// p1 picks the folder by CSIDL value and p4 must hold MAX_PATH characters. The int result is
	/// an HRESULT: 0 (S_OK) on success and S_FALSE (1) when the folder id is valid but the folder
	/// does not exist, so a nonzero result is not always a failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SHGetFolderPathW(HWND__* p0, int p1, void* p2, uint p3, char* p4);

	/// <summary>
	/// ThisCall on a CWnd with an int, returning another CWnd pointer that may be null; callers
	/// should check it before use.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CWnd* cuk(CWnd* p0, int p1);

	/// <summary>
	/// Takes only the CDialog object and returns an int from the native member.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cul(CDialog* p0);

	/// <summary>
	/// Returns the module state MFC treats as current on this thread, which carries per-module data
	/// such as the resource handle; other MFC calls read it implicitly.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern AFX_MODULE_STATE* AfxGetModuleState();

	/// <summary>
	/// Runs as unmanaged code with the signature kept as declared by PreserveSig; a second delete
	/// overload adds a uint, and the argument count chooses between them.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);

	/// <summary>
	/// Takes only the CDialog object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cum(CDialog* p0);

	/// <summary>
	/// Receives the CDialog object, a uint and a CWnd pointer, and returns a CDialog pointer that
	/// callers use in place of p0 afterwards.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CDialog* cun(CDialog* p0, uint p1, CWnd* p2);

	/// <summary>
	/// Like _wtoi but returns a C long; on Windows long is 32 bits, so the value fits the int
	/// declared here and "2147483647" parses the same through both.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _wtol(char* p0);

	/// <summary>
	/// ThisCall on an am object returning a 16-bit character pointer; the pointed-to text belongs
	/// to the native side, so it must not be freed or kept after the object changes.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* cuo(am* p0);

	/// <summary>
	/// Takes only the am object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cup(am* p0);

	/// <summary>
	/// Takes only the am object and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cuq(am* p0);

	/// <summary>
	/// The two-pointer ctz overload: an al* second argument binds here rather than to the character
	/// forms.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* ctz(al* p0, al* p1);

	/// <summary>
	/// The one-argument cua overload; passing only the object pointer selects it.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* cua(al* p0);

	/// <summary>
	/// Takes only the al object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cur(al* p0);

	/// <summary>
	/// Throws an MFC exception object and does not return normally, so code after a call to it runs
	/// only if the exception is caught further down the native stack.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowInvalidArgException();

	/// <summary>
	/// The cua overload taking a second al*; overload resolution routes an al* argument here rather
	/// than to the character-pointer forms.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* cua(al* p0, al* p1);

	/// <summary>
	/// Formats into p0, writing at most p1 characters, with p3 pointing at the argument list. When
	/// the output reaches p1 characters it returns p1 or a negative value and leaves p0 without a
	/// terminator: with p1 = 4 and output "hello" the buffer holds "hell" and no null, so callers
	/// must terminate the buffer themselves.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _vsnwprintf(char* p0, uint p1, char* p2, sbyte* p3);

	/// <summary>
	/// p0 holds flags such as LMEM_ZEROINIT and p1 the byte count. Returns null on failure; the
	/// block must go back through LocalFree, not free or HeapFree.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LocalAlloc(uint p0, uint p1);

	/// <summary>
	/// Builds the text of message p2 in language p3. With FORMAT_MESSAGE_ALLOCATE_BUFFER in p0 the
	/// function treats p4 as the address of a pointer that it fills with a LocalAlloc buffer, which
	/// must then go to LocalFree, and p5 becomes a minimum size. Returns the characters stored
	/// without the terminator, or zero on failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint FormatMessageW(uint p0, void* p1, uint p2, uint p3, char* p4, uint p5, sbyte** p6);

	/// <summary>
	/// Returns null on success and the original handle on failure, the reverse of most functions
	/// here.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LocalFree(void* p0);

	/// <summary>
	/// Runs as unmanaged code; a one-argument cus overload also exists, and including or leaving
	/// out the uint decides which native entry runs.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cus(void* p0, uint p1);

	/// <summary>
	/// Clears p0 before copying p1 into it, so p0 must already hold a valid VARIANT, at the least
	/// one set up by VariantInit; uninitialized memory in p0 would be treated as content to free.
	/// Owned data such as strings is duplicated and interfaces gain a reference. Returns an
	/// HRESULT, 0 on success.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	/// <summary>
	/// Sets the type to VT_EMPTY without releasing what p0 held, so calling it on a VARIANT that
	/// owns a string or interface loses that content without freeing it.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void VariantInit(tagVARIANT* p0);

	/// <summary>
	/// The two-argument delete form, with a uint after the pointer; PreserveSig keeps the native
	/// signature unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0, uint p1);

	/// <summary>
	/// Throws a _com_error carrying the HRESULT p0 and does not return.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _com_issue_error(int p0);

	/// <summary>
	/// The short cut overload, taking only the CRadioConn object and a command value; the longer
	/// overload adds an 8-bit buffer pointer, a 16-bit value and three uint values, and the
	/// argument count picks between them.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cut(CRadioConn* p0, CRadioConn.eCommand p1);

	/// <summary>
	/// Cdecl with no arguments, so the caller clears the stack; returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int cuu();

	/// <summary>
	/// Suspends the calling thread for at least p0 milliseconds; 0 hands the rest of the time slice
	/// to another ready thread. A thread that owns windows processes no messages while it sleeps.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// Takes only the CRadioConn object and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cuv(CRadioConn* p0);

	/// <summary>
	/// Passes one int to a CRadioConn member and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cuw(CRadioConn* p0, int p1);

	/// <summary>
	/// Takes only a CCmdTarget object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cux(CCmdTarget* p0);

	/// <summary>
	/// The __Cxx entries are runtime-library helpers for C++ exception handling; they keep Cdecl,
	/// so the caller removes the arguments after each call.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	/// <summary>
	/// Takes no arguments and returns an int from the runtime library.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	/// <summary>
	/// Receives one raw pointer and returns an int; the pointer is passed through unchanged.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	/// <summary>
	/// Receives two raw pointers and returns an int; both are passed through unchanged.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// Receives three pointers and an int and returns an int used as a filter result.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// Shows a message box and returns the pressed button's identifier, for example IDOK (1); p1
	/// carries the MB_ style flags and p2 a help context id, 0 for none.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int AfxMessageBox(char* p0, uint p1, uint p2);

	/// <summary>
	/// Takes only a CCmdTarget object and returns nothing, with the same parameter list as cux.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cuz(CCmdTarget* p0);

	/// <summary>
	/// Takes only the CRadioConn object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cva(CRadioConn* p0);

	/// <summary>
	/// Receives and returns a CRadioConn pointer; callers use the returned address afterwards.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRadioConn* cvb(CRadioConn* p0);

	/// <summary>
	/// Passes an int and a 16-bit character pointer to a CWnd member; the text must stay valid for
	/// the duration of the call.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cvc(CWnd* p0, int p1, char* p2);

	/// <summary>
	/// Passes an int to an am member and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cvd(am* p0, int p1);

	/// <summary>
	/// Passes a uint and a second CWnd pointer to a CWnd member and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cve(CWnd* p0, uint p1, CWnd* p2);

	/// <summary>
	/// The ctz overload taking an 8-bit character pointer; an sbyte* argument binds here, while a
	/// char value or an al* goes to the other forms.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* ctz(al* p0, sbyte* p1);

	/// <summary>
	/// The cua overload for 8-bit text; an sbyte* binds here and a char* to the 16-bit form, so the
	/// pointer type decides whether the native side reads 8-bit or 16-bit units.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* cua(al* p0, sbyte* p1);

	/// <summary>
	/// Returns a 16-bit character pointer from an am object for the int given; the text belongs to
	/// the native side.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* cvf(am* p0, int p1);

	/// <summary>
	/// Takes two al pointers and an int, and returns an al pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* cvg(al* p0, al* p1, int p2);

	/// <summary>
	/// The ctx overload taking a single 16-bit character (forced by U2) and an int; a char argument
	/// binds here and a char* to the other form.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ctx(al* p0, [MarshalAs(UnmanagedType.U2)] char p1, int p2);

	/// <summary>
	/// cvh has signed-byte, unsigned-byte, 8-bit pointer and am* forms; an sbyte binds here and a
	/// byte to the next one, so an integer literal should be cast to pick the intended form.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* cvh(al* p0, sbyte p1);

	/// <summary>
	/// The unsigned-byte cvh form; a value typed as byte selects it.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* cvh(al* p0, byte p1);

	/// <summary>
	/// The 8-bit pointer cvh form; the bytes it points at must stay valid for the call.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* cvh(al* p0, sbyte* p1);

	/// <summary>
	/// The single signed-byte ctz form, selected by an sbyte argument.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* ctz(al* p0, sbyte p1);

	/// <summary>
	/// Passes an int and a 16-bit character, kept 16 bits wide by U2, to an am member.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cvi(am* p0, int p1, [MarshalAs(UnmanagedType.U2)] char p2);

	/// <summary>
	/// The native result is one byte; U1 reads only that byte, where the default four-byte BOOL
	/// marshaling would also read three bytes the native code never set.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool cvj(am* p0);

	/// <summary>
	/// Returns an IAtlStringMgr pointer for the al object; the pointer is handed through as-is and
	/// no reference counting is done by the runtime here.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IAtlStringMgr* cvk(al* p0);

	/// <summary>
	/// The cua overload taking an IAtlStringMgr pointer; a pointer of that type binds here.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* cua(al* p0, IAtlStringMgr* p1);

	/// <summary>
	/// Cdecl with five arguments, two 16-bit character pointers each followed by an int; the caller
	/// removes the arguments after the call.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cvl(am* p0, char* p1, int p2, char* p3, int p4);

	/// <summary>
	/// Queues the message for the window's thread and returns at once, nonzero on success. Any
	/// pointer packed into p2 or p3 must stay valid until the target handles the message, unlike
	/// SendMessageW, which waits.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);

	/// <summary>
	/// Passes a 16-bit character pointer to a CWnd member; the text must remain valid for the call.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cvm(CWnd* p0, char* p1);

	/// <summary>
	/// Passes an al pointer to a CWnd member; the al object must be alive during the call.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cvn(CWnd* p0, al* p1);

	/// <summary>
	/// Plays the sound for the given MB_ icon type, 0xFFFFFFFF giving a simple beep; it returns
	/// without waiting for the sound, nonzero on success.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int MessageBeep(uint p0);

	/// <summary>
	/// Maps a lowercase letter to uppercase under the current C locale and returns other values
	/// unchanged: 'a' (97) becomes 'A' (65). The argument must be EOF or in the range 0 to 255, so
	/// a 16-bit character above 255 must not be passed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int toupper(int p0);

	/// <summary>
	/// Takes only the CWnd object and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cvo(CWnd* p0);

	/// <summary>
	/// Receives and returns a CWnd pointer; the result may differ from p0.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CWnd* cvp(CWnd* p0);

	/// <summary>
	/// Takes only the CWnd object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cvq(CWnd* p0);

	/// <summary>
	/// Takes only a CEdit object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cvr(CEdit* p0);

	/// <summary>
	/// Copies p2 bytes and handles overlapping regions correctly; the count is in bytes, so moving
	/// 10 sixteen-bit characters needs p2 = 20. Returns p0.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memmove(void* p0, void* p1, uint p2);

	/// <summary>
	/// Passes one 16-bit character, kept wide by U2, to an al member and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cvs(al* p0, [MarshalAs(UnmanagedType.U2)] char p1);

	/// <summary>
	/// p1 names the item by command id or by position, as MF_BYCOMMAND or MF_BYPOSITION in p2 says.
	/// Returns the previous state flags, or -1 if the item does not exist.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int EnableMenuItem(HMENU__* p0, uint p1, uint p2);

	/// <summary>
	/// StdCall mapping from a raw menu handle to a CMenu pointer, which may be null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CMenu* cvt(HMENU__* p0);

	/// <summary>
	/// Returns the drop-down menu at zero-based position p1, or null when that item opens no
	/// submenu.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HMENU__* GetSubMenu(HMENU__* p0, int p1);

	/// <summary>
	/// Runs as unmanaged code with its signature preserved; p2 selects the help command and p3
	/// carries that command's data, and the returned window handle may be null depending on the
	/// command.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* HtmlHelpW(HWND__* p0, char* p1, uint p2, uint p3);

	/// <summary>
	/// The cua overload taking a 16-bit character pointer; a char* argument binds here rather than
	/// to the 8-bit form.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* cua(al* p0, char* p1);

	/// <summary>
	/// Passes an int to a CWnd member and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cvu(CWnd* p0, int p1);

	/// <summary>
	/// Passes a pointer to uint values and an int to a CToolBar member; the uint values must remain
	/// valid for the call.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cvv(CToolBar* p0, uint* p1, int p2);

	/// <summary>
	/// StdCall mapping from a raw image list handle to a CImageList pointer, which may be null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CImageList* cvw(_IMAGELIST* p0);

	/// <summary>
	/// p1 is either a string or an integer resource id cast to a pointer. Icons loaded this way are
	/// shared, so repeated loads return the same handle and the caller does not destroy it.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HICON__* LoadIconW(HINSTANCE__* p0, char* p1);

	/// <summary>
	/// Searches the current module and the resource chain MFC keeps for a resource named p0 of type
	/// p1 and returns the instance handle holding it, so a following LoadIconW or LoadBitmapW can
	/// use that handle.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HINSTANCE__* AfxFindResourceHandle(char* p0, char* p1);

	/// <summary>
	/// Replaces the image at index p1 with a copy of icon p2, or appends when p1 is -1: in a list
	/// of three images an append returns 3. Returns the image index, or -1 on failure; p2 still
	/// belongs to the caller.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ImageList_ReplaceIcon(_IMAGELIST* p0, int p1, HICON__* p2);

	/// <summary>
	/// Returns the previous background color; CLR_NONE (0xFFFFFFFF) makes the images draw
	/// transparently.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint ImageList_SetBkColor(_IMAGELIST* p0, uint p1);

	/// <summary>
	/// Passes five values, two ints, a uint and two more ints, to a CImageList member and returns
	/// an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cvx(CImageList* p0, int p1, int p2, uint p3, int p4, int p5);

	/// <summary>
	/// Takes only the CImageList object and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cvy(CImageList* p0);

	/// <summary>
	/// Passes a creation structure to a CFrameWnd member and returns an int; the structure is read
	/// through the pointer, not copied.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cvz(CFrameWnd* p0, tagCREATESTRUCTW* p1);

	/// <summary>
	/// Passes a control bar, a uint and a rectangle pointer to a CFrameWnd member.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cwa(CFrameWnd* p0, CControlBar* p1, uint p2, tagRECT* p3);

	/// <summary>
	/// Passes one uint to a CFrameWnd member and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cwb(CFrameWnd* p0, uint p1);

	/// <summary>
	/// Passes one uint to a CControlBar member; cwd has the same signature.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cwc(CControlBar* p0, uint p1);

	/// <summary>
	/// Same signature as cwc, so only the name separates the two native entries.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cwd(CControlBar* p0, uint p1);

	/// <summary>
	/// Passes a pointer to uint values and an int to a CStatusBar member and returns an int; the
	/// uint values must stay valid for the call.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cwe(CStatusBar* p0, uint* p1, int p2);

	/// <summary>
	/// Same signature as cvz; only the name tells them apart.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cwf(CFrameWnd* p0, tagCREATESTRUCTW* p1);

	/// <summary>
	/// Takes only the CImageList object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cwg(CImageList* p0);

	/// <summary>
	/// Receives and returns a CImageList pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CImageList* cwh(CImageList* p0);

	/// <summary>
	/// Takes only the CToolBar object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cwi(CToolBar* p0);

	/// <summary>
	/// Receives and returns a CToolBar pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CToolBar* cwj(CToolBar* p0);

	/// <summary>
	/// Takes only the CStatusBar object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cwk(CStatusBar* p0);

	/// <summary>
	/// Receives and returns a CStatusBar pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CStatusBar* cwl(CStatusBar* p0);

	/// <summary>
	/// Takes only the CFrameWnd object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cwm(CFrameWnd* p0);

	/// <summary>
	/// Receives and returns a CFrameWnd pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFrameWnd* cwn(CFrameWnd* p0);

	/// <summary>
	/// StdCall with no object pointer, returning a CRuntimeClass pointer; cxp, cyl and czd share
	/// this shape.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* cwo();

	/// <summary>
	/// The @ prefix lets C# use the keyword new as a method name. It takes a byte count and returns
	/// raw native memory, with Cdecl leaving argument cleanup to the caller.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(uint p0);

	/// <summary>
	/// Takes only the CRadioConn object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cwp(CRadioConn* p0);

	/// <summary>
	/// Takes only an fb pointer and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cwq(fb* p0);

	/// <summary>
	/// Passes a 16-bit character pointer to an fb member and returns an fb pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern fb* cwr(fb* p0, char* p1);

	/// <summary>
	/// Returns an 8-bit character pointer for the fc object and the int given; the bytes belong to
	/// the native side.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* cws(fc* p0, int p1);

	/// <summary>
	/// The three-argument cua overload: 8-bit text plus an IAtlStringMgr pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* cua(al* p0, sbyte* p1, IAtlStringMgr* p2);

	/// <summary>
	/// Passes an al pointer to a CFileDialog member and returns an al pointer; cyg has the same
	/// signature.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* cwt(CFileDialog* p0, al* p1);

	/// <summary>
	/// Takes only the CFileDialog object and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cwu(CFileDialog* p0);

	/// <summary>
	/// Returns a pointer to the dialog's tagOFNW structure; writes through it change the structure
	/// the CFileDialog object holds.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern tagOFNW* cwv(CFileDialog* p0);

	/// <summary>
	/// Takes only the CFileDialog object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cww(CFileDialog* p0);

	/// <summary>
	/// Nine arguments in the order declared: an int, two 16-bit character pointers, a uint, another
	/// character pointer, a CWnd pointer, a uint and an int. Positional mix-ups between the uint
	/// and int slots still compile.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFileDialog* cwx(CFileDialog* p0, int p1, char* p2, char* p3, uint p4, char* p5, CWnd* p6, uint p7, int p8);

	/// <summary>
	/// Returns the parent or, for a top-level window, the owner; null when there is neither, and
	/// only GetLastError tells an error from no parent.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* GetParent(HWND__* p0);

	/// <summary>
	/// Passes a message structure to a CPropertyPage member and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cwy(CPropertyPage* p0, tagMSG* p1);

	/// <summary>
	/// Passes a creation structure to a CWnd member and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cwz(CWnd* p0, tagCREATESTRUCTW* p1);

	/// <summary>
	/// Takes only the CRadioConn object and returns nothing; cxb has the same signature.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cxa(CRadioConn* p0);

	/// <summary>
	/// Same signature as cxa, so only the name separates them.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cxb(CRadioConn* p0);

	/// <summary>
	/// Takes only the CRadioConn object and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cxc(CRadioConn* p0);

	/// <summary>
	/// The long cut overload: p2 is an 8-bit buffer pointer that must stay valid for the call, p3 a
	/// 16-bit value passed unsigned, then three uint values.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cut(CRadioConn* p0, CRadioConn.eCommand p1, sbyte* p2, ushort p3, uint p4, uint p5, uint p6);

	/// <summary>
	/// Takes only a CPropertyPage object and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cxd(CPropertyPage* p0);

	/// <summary>
	/// Returns a CFrameWnd pointer for the CWnd given; the result may be null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFrameWnd* cxe(CWnd* p0);

	/// <summary>
	/// Passes a 16-bit character pointer to a CFrameWnd member.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cxf(CFrameWnd* p0, char* p1);

	/// <summary>
	/// Takes only the CDialog object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cxg(CDialog* p0);

	/// <summary>
	/// Draws the icon with its top-left corner at p1, p2 in the logical units of p0, at the icon's
	/// default size.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DrawIcon(HDC__* p0, int p1, int p2, HICON__* p3);

	/// <summary>
	/// Fills p1 in client coordinates, so left and top are always 0 and right and bottom give the
	/// width and height: a 300 by 200 client area yields (0, 0, 300, 200).
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetClientRect(HWND__* p0, tagRECT* p1);

	/// <summary>
	/// Returns 0 for an unknown index as well as for a metric whose real value is 0, so zero alone
	/// does not signal an error.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int GetSystemMetrics(int p0);

	/// <summary>
	/// Takes only a CPaintDC object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cxh(CPaintDC* p0);

	/// <summary>
	/// Receives a CPaintDC and a CWnd and returns a CPaintDC pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPaintDC* cxi(CPaintDC* p0, CWnd* p1);

	/// <summary>
	/// Returns nonzero when the window is minimized.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int IsIconic(HWND__* p0);

	/// <summary>
	/// Passes three uint values to a CWnd member and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cxj(CWnd* p0, uint p1, uint p2, uint p3);

	/// <summary>
	/// Adds an item at the end of p0: p2 is the command id, or a submenu handle when p1 has
	/// MF_POPUP, and p3 is the text for string items.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int AppendMenuW(HMENU__* p0, uint p1, uint p2, char* p3);

	/// <summary>
	/// With p1 zero it returns the window's own copy of the system menu, which may be changed; with
	/// p1 nonzero it restores the default menu and returns null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HMENU__* GetSystemMenu(HWND__* p0, int p1);

	/// <summary>
	/// Same signature as cue, two ints passed to a CStringArray member.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cxk(CStringArray* p0, int p1, int p2);

	/// <summary>
	/// Passes an int to a CWnd member and returns an int; cxm and cxr have the same signature.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cxl(CWnd* p0, int p1);

	/// <summary>
	/// Same signature as cxl; only the name selects the entry.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cxm(CWnd* p0, int p1);

	/// <summary>
	/// Takes only a CPropertyPage object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cxn(CPropertyPage* p0);

	/// <summary>
	/// Receives a CPropertyPage and three uint values and returns a CPropertyPage pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPropertyPage* cxo(CPropertyPage* p0, uint p1, uint p2, uint p3);

	/// <summary>
	/// StdCall with no arguments returning a CRuntimeClass pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* cxp();

	/// <summary>
	/// Passes one uint to an al member and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cxq(al* p0, uint p1);

	/// <summary>
	/// The A form writes 8-bit characters into p1, whose size p0 is in characters. Returns the path
	/// length without the terminator; when p0 is too small it returns the size needed including it,
	/// so a 20-character path with p0 = 10 yields 21. Zero means failure, and the path ends in a
	/// backslash.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetTempPathA(uint p0, sbyte* p1);

	/// <summary>
	/// Same signature as cxl; passes an int to a CWnd member.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cxr(CWnd* p0, int p1);

	/// <summary>
	/// Receives and returns a CWnd pointer, which may be null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CWnd* cxs(CWnd* p0);

	/// <summary>
	/// Returns the next (p2 zero) or previous (p2 nonzero) control with WS_TABSTOP in dialog p0
	/// after p1, wrapping around the end.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* GetNextDlgTabItem(HWND__* p0, HWND__* p1, int p2);

	/// <summary>
	/// Returns the 32-bit value at offset p1, such as GWL_STYLE. Zero may be a real value or a
	/// failure, which only GetLastError separates.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetWindowLongW(HWND__* p0, int p1);

	/// <summary>
	/// Takes only a CTabCtrl object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cxt(CTabCtrl* p0);

	/// <summary>
	/// Passes a message structure to a CWnd member and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cxu(CWnd* p0, tagMSG* p1);

	/// <summary>
	/// p1 is the capacity of p0 in bytes including the terminator, and p3 the most bytes to copy
	/// from p2; _TRUNCATE in p3 copies as much as fits. With p1 = 4, p2 = "abcdef" and _TRUNCATE,
	/// p0 gets "abc" and the return is STRUNCATE. Otherwise it returns zero on success or an errno
	/// value.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int strncpy_s(sbyte* p0, uint p1, sbyte* p2, uint p3);

	/// <summary>
	/// Returns uninitialized memory of p0 bytes, or null when it cannot; each block must go back
	/// through free, not LocalFree or HeapFree.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* malloc(uint p0);

	/// <summary>
	/// Takes only a CWinApp object and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cxv(CWinApp* p0);

	/// <summary>
	/// Must be called once for every successful CoInitializeEx on the same thread, including calls
	/// that returned S_FALSE, and from that same thread; the last matching call shuts COM down on
	/// the thread.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void CoUninitialize();

	/// <summary>
	/// Each successful load raises the module's reference count, so every non-null result needs one
	/// FreeLibrary or AfxFreeLibrary to balance it; null means failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HINSTANCE__* LoadLibraryW(char* p0);

	/// <summary>
	/// Searches top-level windows only; a null p0 or p1 matches any class or title. Returns null if
	/// no window matches.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HWND__* FindWindowW(char* p0, char* p1);

	/// <summary>
	/// A null p0 returns the handle of the executable itself. Unlike LoadLibraryW it does not raise
	/// the reference count, so its result is not balanced with FreeLibrary.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HINSTANCE__* GetModuleHandleW(char* p0);

	/// <summary>
	/// Copies string resource p1 into p2, whose size p3 is in characters, truncating and
	/// terminating as needed; returns the characters copied without the terminator, or 0 if the
	/// string is missing. With p3 = 0, p2 receives a read-only pointer into the resource instead,
	/// and that string is not terminated.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int LoadStringW(HINSTANCE__* p0, uint p1, char* p2, int p3);

	/// <summary>
	/// Takes only the CDialog object and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cxw(CDialog* p0);

	/// <summary>
	/// Sends WM_PAINT straight to the window procedure, bypassing the queue, but only if the update
	/// region is not empty.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int UpdateWindow(HWND__* p0);

	/// <summary>
	/// Passes a CCommandLineInfo to a CWinApp member and returns an int; cxy takes the same
	/// arguments but returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cxx(CWinApp* p0, CCommandLineInfo* p1);

	/// <summary>
	/// Same arguments as cxx without a result.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cxy(CWinApp* p0, CCommandLineInfo* p1);

	/// <summary>
	/// Takes only a CCommandLineInfo object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cxz(CCommandLineInfo* p0);

	/// <summary>
	/// Receives and returns a CCommandLineInfo pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CCommandLineInfo* cya(CCommandLineInfo* p0);

	/// <summary>
	/// Passes a CDocTemplate pointer to a CWinApp member.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cyb(CWinApp* p0, CDocTemplate* p1);

	/// <summary>
	/// Receives a CSingleDocTemplate, a uint and three CRuntimeClass pointers, returning a
	/// CSingleDocTemplate pointer; the three class pointers are positional and cannot be told apart
	/// by type.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CSingleDocTemplate* cyc(CSingleDocTemplate* p0, uint p1, CRuntimeClass* p2, CRuntimeClass* p3, CRuntimeClass* p4);

	/// <summary>
	/// Returns S_OK (0) when COM starts on the thread and S_FALSE (1) when it was already started
	/// in the same model, both needing a matching CoUninitialize, or RPC_E_CHANGED_MODE when the
	/// thread already uses another model. p0 must be null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CoInitializeEx(void* p0, uint p1);

	/// <summary>
	/// Releases a module loaded with LoadLibraryW, dropping one reference; returns nonzero on
	/// success.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int AfxFreeLibrary(HINSTANCE__* p0);

	/// <summary>
	/// Takes only a CWinApp object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cyd(CWinApp* p0);

	/// <summary>
	/// Passes a 16-bit character pointer to a CWinApp member and returns a CWinApp pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CWinApp* cye(CWinApp* p0, char* p1);

	/// <summary>
	/// Passes an 8-bit character pointer to an fb member and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cyf(fb* p0, sbyte* p1);

	/// <summary>
	/// Same signature as cwt; only the name separates the two native entries.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* cyg(CFileDialog* p0, al* p1);

	/// <summary>
	/// Accepts null and then does nothing; freeing the same block twice, or a block from another
	/// allocator, corrupts the heap.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void free(void* p0);

	/// <summary>
	/// Takes only a CException object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cyh(CException* p0);

	/// <summary>
	/// Takes only a CDocument object and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cyi(CDocument* p0);

	/// <summary>
	/// Takes only a CDocument object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cyj(CDocument* p0);

	/// <summary>
	/// Receives and returns a CDocument pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CDocument* cyk(CDocument* p0);

	/// <summary>
	/// StdCall with no arguments returning a CRuntimeClass pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* cyl();

	/// <summary>
	/// The am* cvh overload; an am pointer argument selects it over the byte forms.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern al* cvh(al* p0, am* p1);

	/// <summary>
	/// Passes two ints and a VARIANT pointer to a CWnd member; the VARIANT is read or written
	/// through the pointer in place.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cym(CWnd* p0, int p1, int p2, tagVARIANT* p3);

	/// <summary>
	/// p1 is a tagVARIANT passed by value, so its bytes are copied onto the native stack while any
	/// string or interface it points to stays owned by the caller; the four int pointers must each
	/// refer to writable storage.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cyn(CWnd* p0, tagVARIANT p1, int* p2, int* p3, int* p4, int* p5);

	/// <summary>
	/// Takes a VARIANT by value and the address of a 16-bit character pointer that the native
	/// member may fill.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cyo(CWnd* p0, tagVARIANT p1, char** p2);

	/// <summary>
	/// Takes a VARIANT by value and the address of an IDispatch pointer that the native member may
	/// fill.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cyp(CWnd* p0, tagVARIANT p1, IDispatch** p2);

	/// <summary>
	/// Takes only the CWnd object and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cyq(CWnd* p0);

	/// <summary>
	/// Passes a second CWnd pointer, four ints and a uint to a CWnd member and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cyr(CWnd* p0, CWnd* p1, int p2, int p3, int p4, int p5, uint p6);

	/// <summary>
	/// Passes a rectangle pointer to a CWnd member; the rectangle is accessed in place.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cys(CWnd* p0, tagRECT* p1);

	/// <summary>
	/// Passes a second CWnd pointer to a CWnd member.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cyt(CWnd* p0, CWnd* p1);

	/// <summary>
	/// Takes only a CFormView object and returns nothing; czb has the same signature.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cyu(CFormView* p0);

	/// <summary>
	/// Passes two ints to a CDC member and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cyv(CDC* p0, int p1, int p2);

	/// <summary>
	/// Receives a CDC, a CPoint pointer and two ints, and returns a CPoint pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CPoint* cyw(CDC* p0, CPoint* p1, int p2, int p3);

	/// <summary>
	/// p2 is a count of characters, so the string need not be terminated; the size comes back in
	/// the logical units of the font selected into p0.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetTextExtentPoint32W(HDC__* p0, char* p1, int p2, tagSIZE* p3);

	/// <summary>
	/// Fills p1 with the metrics of the font currently selected into p0, so selecting a different
	/// font first changes the result.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetTextMetricsW(HDC__* p0, tagTEXTMETRICW* p1);

	/// <summary>
	/// Passes a raw pointer to a CGdiObject member and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cyx(CGdiObject* p0, void* p1);

	/// <summary>
	/// Takes fourteen values ending in the face name. A negative p0 asks for that character height,
	/// a positive one for cell height and 0 for a default: 10 points at 96 dots per inch gives -(10
	/// * 96 / 72) = -13. Returns null on failure; the font must later go to DeleteObject once no
	/// longer selected.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HFONT__* CreateFontW(int p0, int p1, int p2, int p3, int p4, uint p5, uint p6, uint p7, uint p8, uint p9, uint p10, uint p11, uint p12, char* p13);

	/// <summary>
	/// Returns the device property picked by p1, for example LOGPIXELSY (90), the vertical dots per
	/// inch used when sizing fonts.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetDeviceCaps(HDC__* p0, int p1);

	/// <summary>
	/// Passes a CPrintInfo to a CView member and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cyy(CView* p0, CPrintInfo* p1);

	/// <summary>
	/// Passes a creation structure to a CView member and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cyz(CView* p0, tagCREATESTRUCTW* p1);

	/// <summary>
	/// Attaches the dialog control with id p1 to the CWnd p2 on the first exchange, only while p2
	/// has no window yet; later exchanges leave it unchanged.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DDX_Control(CDataExchange* p0, int p1, CWnd* p2);

	/// <summary>
	/// Takes only a CGdiObject and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int cza(CGdiObject* p0);

	/// <summary>
	/// Same signature as cyu.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void czb(CFormView* p0);

	/// <summary>
	/// Receives a CFormView and a uint and returns a CFormView pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFormView* czc(CFormView* p0, uint p1);

	/// <summary>
	/// StdCall with no arguments returning a CRuntimeClass pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CRuntimeClass* czd();

	/// <summary>
	/// Stops the timer with id p1 on window p0; WM_TIMER messages already queued for it are not
	/// removed.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int KillTimer(HWND__* p0, uint p1);

	/// <summary>
	/// Copies a p3 by p4 block from p5 at (p6, p7) to p0 at (p1, p2), combined by raster operation
	/// p8; SRCCOPY (0x00CC0020) copies straight across.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int BitBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8);

	/// <summary>
	/// StdCall mapping a DC handle and a raw pointer to a CGdiObject pointer, which may be null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CGdiObject* cze(HDC__* p0, void* p1);

	/// <summary>
	/// Passes a raw DC handle to a CDC member and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int czf(CDC* p0, HDC__* p1);

	/// <summary>
	/// Creates a memory device context matching p0, or the screen when p0 is null. It starts with a
	/// one-by-one monochrome bitmap, so a bitmap of the wanted size must be selected in before
	/// drawing, and the DC must later be released with DeleteDC.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HDC__* CreateCompatibleDC(HDC__* p0);

	/// <summary>
	/// Takes only a CDC object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void czg(CDC* p0);

	/// <summary>
	/// Receives and returns a CDC pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CDC* czh(CDC* p0);

	/// <summary>
	/// Returns the CWinThread object of the calling thread; for the main thread that is the
	/// application object.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CWinThread* AfxGetThread();

	/// <summary>
	/// With a null p0, p1 names a system cursor such as IDC_ARROW; the handle is shared and not
	/// destroyed by the caller.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HICON__* LoadCursorW(HINSTANCE__* p0, char* p1);

	/// <summary>
	/// Registers or reuses a window class with the given style, cursor, background brush and icon,
	/// and returns its generated name in a buffer the next call overwrites, so the name must be
	/// copied before calling again.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* AfxRegisterWndClass(uint p0, HICON__* p1, HBRUSH__* p2, HICON__* p3);

	/// <summary>
	/// Fills p2 with up to p1 bytes describing GDI object p0; with a null p2 it returns the size
	/// needed. Returns the bytes stored, or 0 on failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetObjectW(void* p0, int p1, void* p2);

	/// <summary>
	/// The loaded bitmap belongs to the caller and must be deleted with DeleteObject.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HBITMAP__* LoadBitmapW(HINSTANCE__* p0, char* p1);

	/// <summary>
	/// Runs as unmanaged code with the signature preserved; it takes a critical section pointer and
	/// two uint values and returns an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int czi(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

	/// <summary>
	/// Runs as unmanaged code; receives and returns a CAtlComModule pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CAtlComModule* czj(CAtlComModule* p0);

	/// <summary>
	/// Runs as unmanaged code with only a CAtlComModule pointer; czl has the same signature.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void czk(CAtlComModule* p0);

	/// <summary>
	/// Same signature as czk; only the name separates them.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void czl(CAtlComModule* p0);

	/// <summary>
	/// Returns the default heap of the process, which lives as long as the process and is not
	/// handed to HeapDestroy.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetProcessHeap();

	/// <summary>
	/// Releases the section's resources; no thread may own or wait on it at that point, and it must
	/// not be entered afterwards unless it is initialized again.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Fails while any window of the class still exists, so every such window must be destroyed
	/// first; p1 must be the instance that registered the class.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int UnregisterClassW(char* p0, HINSTANCE__* p1);

	/// <summary>
	/// Frees every block of a private heap at once, so all pointers into it become invalid.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int HeapDestroy(void* p0);

	/// <summary>
	/// Returns null on failure unless HEAP_GENERATE_EXCEPTIONS is in p1, in which case it raises an
	/// exception; HEAP_ZERO_MEMORY (0x8) zeroes the block.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* HeapAlloc(void* p0, uint p1, uint p2);

	/// <summary>
	/// Raises structured exception p0 with flags p1 and p2 argument values read from p3; p2 must
	/// not exceed EXCEPTION_MAXIMUM_PARAMETERS, which is 15.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RaiseException(uint p0, uint p1, uint p2, uint* p3);

	/// <summary>
	/// Throws the MFC out-of-memory exception and does not return normally.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowMemoryException();

	/// <summary>
	/// Resizes block p2 of heap p0 to p3 bytes and may move it. On failure it returns null and p2
	/// stays valid, so the old pointer must be kept until the new one is known to be non-null.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* HeapReAlloc(void* p0, uint p1, void* p2, uint p3);

	/// <summary>
	/// Returns the byte length stored with the BSTR, without the terminator: a null p0 gives 0, and
	/// three 16-bit characters give 6.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint SysStringByteLen(char* p0);

	/// <summary>
	/// Throws an MFC OLE exception carrying the HRESULT p0 and does not return normally.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowOleException(int p0);

	/// <summary>
	/// Allocates a BSTR of p1 bytes copied from p0, left uninitialized when p0 is null, and appends
	/// a terminator; returns null on failure, and the result is released with SysFreeString.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

	/// <summary>
	/// Returns the size in bytes of block p2, or (SIZE_T)-1, seen through this uint as 0xFFFFFFFF,
	/// on failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint HeapSize(void* p0, uint p1, void* p2);

	/// <summary>
	/// Returns nonzero on success; p2 must have come from heap p0 and must not be used afterwards.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int HeapFree(void* p0, uint p1, void* p2);

	/// <summary>
	/// Passes a 16-bit character pointer to an al member and returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int czm(al* p0, char* p1);

	/// <summary>
	/// Takes only a CFile object and returns nothing; czq and czt have the same signature.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void czn(CFile* p0);

	/// <summary>
	/// Passes a raw buffer pointer and a uint to a CFile member; the buffer must stay valid for the
	/// call.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void czo(CFile* p0, void* p1, uint p2);

	/// <summary>
	/// Passes an int and a byte to a CByteArray member.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void czp(CByteArray* p0, int p1, byte p2);

	/// <summary>
	/// Same signature as czn.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void czq(CFile* p0);

	/// <summary>
	/// Passes a raw buffer pointer and a uint to a CFile member and returns a uint; the buffer must
	/// be at least as large as the native member may touch.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint czr(CFile* p0, void* p1, uint p2);

	/// <summary>
	/// Passes a 16-bit character pointer, a uint and a CFileException pointer to a CFile member and
	/// returns an int.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int czs(CFile* p0, char* p1, uint p2, CFileException* p3);

	/// <summary>
	/// Same signature as czn.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void czt(CFile* p0);

	/// <summary>
	/// Receives and returns a CFile pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CFile* czu(CFile* p0);

	/// <summary>
	/// StdCall taking a 16-bit character pointer and a CAtlTransactionManager pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void czv(char* p0, CAtlTransactionManager* p1);

	/// <summary>
	/// Returns a pointer into p0 at the first occurrence of p1, or null when p1 does not occur.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* wcsstr(char* p0, char* p1);

	/// <summary>
	/// Parses an unsigned number in base p2, where 0 detects a 0x or 0 prefix: "0x1A" gives 26. p1,
	/// when not null, receives the position where parsing stopped. Out-of-range input yields
	/// ULONG_MAX with errno set to ERANGE.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint wcstoul(char* p0, char** p1, int p2);

	/// <summary>
	/// Passes two ints to a CByteArray member.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void czw(CByteArray* p0, int p1, int p2);

	/// <summary>
	/// Takes only a CByteArray object and returns nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void czx(CByteArray* p0);

	/// <summary>
	/// Receives and returns a CByteArray pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CByteArray* czy(CByteArray* p0);

	/// <summary>
	/// The one-argument cus form; argument count separates it from the form with a uint.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void cus(void* p0);

	/// <summary>
	/// Converts p3 into multibyte text in p1, a buffer of p2 bytes, converting at most p4 wide
	/// characters; p0 receives the bytes written including the terminator, so "abc" reports 4.
	/// Returns zero or an errno value.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int wcstombs_s(uint* p0, sbyte* p1, uint p2, char* p3, uint p4);

	/// <summary>
	/// Cdecl taking a byte count and returning a raw pointer.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* czz(uint p0);

	/// <summary>
	/// Drops one reference taken by LoadLibraryW; when the count reaches zero the module unloads
	/// and every pointer into it becomes invalid.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int FreeLibrary(HINSTANCE__* p0);

	/// <summary>
	/// Cdecl runtime-library filter taking the exception pointers structure and returning an int
	/// filter value.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// _Init_thread_lock, _Init_thread_unlock, _Init_thread_wait and _Init_thread_notify belong to
	/// the runtime library's one-time initialization of function-local statics; a thread that finds
	/// another still initializing waits here until notified.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_wait(uint p0);

	/// <summary>
	/// Wakes threads waiting in _Init_thread_wait once an initialization has finished.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_notify();

	/// <summary>
	/// Releases the lock taken by _Init_thread_lock; each lock must be matched by one unlock on the
	/// same thread.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_unlock();

	/// <summary>
	/// Paired with _Init_thread_unlock; holding it across a long operation blocks every thread
	/// entering the same kind of initialization.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_lock();

	/// <summary>
	/// Calls the current terminate handler, which by default calls abort; it does not return.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	/// <summary>
	/// Runs as unmanaged code with its signature preserved and returns a raw pointer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// Runs the atexit and onexit handlers and flushes streams but, unlike exit, leaves the process
	/// running.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	/// <summary>
	/// Ends the process abnormally without running atexit handlers, so buffered output may be lost.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	/// <summary>
	/// Sets the value that stack buffer checks compare against; it must run before any function
	/// using those checks is entered, since a function started under the old value would fail its
	/// check on return.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// FixedAddressValueType keeps this static at one address for the life of the application
	/// domain, so native code may hold a pointer to it across garbage collections; every field
	/// below carries the same attribute.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress brb;

	[FixedAddressValueType]
	internal static int brd;

	[FixedAddressValueType]
	internal static Progress bre;

	[FixedAddressValueType]
	internal static int brj;

	[FixedAddressValueType]
	internal static Progress brk;

	[FixedAddressValueType]
	internal static bool brm;

	[FixedAddressValueType]
	internal static Progress brn;

	/// <summary>
	/// Typed as a pointer to parameterless function pointers; __onexitbegin_app_domain has the same
	/// type and __exit_list_size_app_domain is a uint alongside them.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	[FixedAddressValueType]
	internal unsafe static void* bsa;

	[FixedAddressValueType]
	internal static int bsb;

	/// <summary>
	/// A uint kept at a fixed address, beside the begin and end pointers of the same name family.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Same type as __onexitend_app_domain, a pointer to parameterless function pointers fixed at
	/// one address.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;
}
