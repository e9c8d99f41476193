// The smart card wrapper SmartCard works through (a native wrapper whose source is absent), written over
// the Scwapi/Scarddlg P/Invokes and winscard.dll. Without winscard/scwapi (any machine without the
// "Smart Card for Windows" runtime) the calls throw DllNotFoundException to SmartCard's callers.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;

namespace SecurityDevice
{
	/// <summary>
	/// Holds at most one resource manager context, one winscard card connection and one scwapi card
	/// handle; Connect replaces both card handles, Disconnect releases them and Dispose also
	/// releases the context.
	/// </summary>
	internal sealed class WfSCWrapper : IDisposable
	{
		private const uint SCARD_SCOPE_USER = 0;
		private const uint SCARD_LEAVE_CARD = 0;
		private IntPtr context_ = IntPtr.Zero;  // winscard resource manager context
		private IntPtr cardHandle_ = IntPtr.Zero; // SCardConnect handle from the card dialog
		private IntPtr scwCard_ = IntPtr.Zero;  // scwapi card handle

		[DllImport("winscard.dll")]
		private static extern int SCardEstablishContext(uint dwScope, IntPtr pvReserved1, IntPtr pvReserved2, out IntPtr phContext);
		[DllImport("winscard.dll")]
		private static extern int SCardReleaseContext(IntPtr hContext);
		[DllImport("winscard.dll", CharSet = CharSet.Unicode, EntryPoint = "SCardListCardsW")]
		private static extern int SCardListCards(IntPtr hContext, byte[] pbAtr, IntPtr rgguidInterfaces, uint cguidInterfaceCount, char[] mszCards, ref uint pcchCards);
		[DllImport("winscard.dll")]
		private static extern int SCardDisconnect(IntPtr hCard, uint dwDisposition);

		/// <summary>
		/// Establishes a user-scope context on first need and reports success at once while one is
		/// held, so Connect, getCardNames and getCardName share one context until Dispose.
		/// </summary>
		private int EnsureContext()
		{
			if (context_ != IntPtr.Zero)
				return WinscardReturnCodes.SCARD_S_SUCCESS;
			return SCardEstablishContext(SCARD_SCOPE_USER, IntPtr.Zero, IntPtr.Zero, out context_);
		}

		/// <summary>Picks the card (dialog only when showGui) among the names and attaches scwapi to it.</summary>
		public int Connect(string cardName, bool showGui)
		{
			// Releases any earlier card first, so a second Connect does not leave the previous
			// handles open.
			Disconnect();
			int ret = EnsureContext();
			if (!WinscardReturnCodes.IsSuccessfulReturnCode(ret))
				return ret;
			Scarddlg.OPENCARDNAME dlg = new Scarddlg.OPENCARDNAME();
			dlg.hSCardContext = context_;
			dlg.lpstrCardNames = cardName + "\0";
			// The names form a null-separated list ended by a further null, and the count is the
			// string's characters plus one: cardName "ABC" gives a 4-character string and a count
			// of 5.
			dlg.nMaxCardNames = (uint)dlg.lpstrCardNames.Length + 1;
			// Minimal UI shows the dialog only when the requested card is not found ready in a
			// reader; no UI never shows it.
			dlg.dwFlags = showGui ? Scarddlg.OPENCARDNAME.SC_DLG_MINIMAL_UI : Scarddlg.OPENCARDNAME.SC_DLG_NO_UI;
			ret = Scarddlg.GetOpenCardName(dlg);
			if (!WinscardReturnCodes.IsSuccessfulReturnCode(ret))
				return ret;
			// Kept before attaching, so Disconnect still releases the winscard connection when the
			// scwapi attach fails.
			cardHandle_ = dlg.hCardHandle;
			// The scwapi code is cast to int, so callers test one int whether the failure came
			// from winscard or scwapi.
			return (int)Scwapi.hScwAttachToCard(cardHandle_, null, out scwCard_);
		}

		public void Disconnect()
		{
			// Detaches scwapi before closing the winscard connection it was attached over; both
			// fields are zeroed, so a repeated call does nothing.
			if (scwCard_ != IntPtr.Zero)
				Scwapi.hScwDetachFromCard(scwCard_);
			scwCard_ = IntPtr.Zero;
			if (cardHandle_ != IntPtr.Zero)
				SCardDisconnect(cardHandle_, SCARD_LEAVE_CARD);
			cardHandle_ = IntPtr.Zero;
		}

		public void Dispose()
		{
			Disconnect();
			if (context_ != IntPtr.Zero)
				SCardReleaseContext(context_);
			context_ = IntPtr.Zero;
		}

		/// <summary>The card types known to the smart card resource manager.</summary>
		public ArrayList getCardNames()
		{
			ArrayList names = new ArrayList();
			// SCardListCards runs twice: with a null buffer it only reports the length in
			// characters, then it fills a buffer of that length.
			uint len = 0;
			if (!WinscardReturnCodes.IsSuccessfulReturnCode(EnsureContext())
				|| !WinscardReturnCodes.IsSuccessfulReturnCode(SCardListCards(context_, null, IntPtr.Zero, 0, null, ref len)))
				return names;
			char[] buffer = new char[len];
			// The result is a multi-string ended by two nulls; splitting with RemoveEmptyEntries
			// drops the empty pieces, so "A\0B\0\0" gives A and B. Any failure returns the empty
			// list.
			if (WinscardReturnCodes.IsSuccessfulReturnCode(SCardListCards(context_, null, IntPtr.Zero, 0, buffer, ref len)))
				foreach (string name in new string(buffer).Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries))
					names.Add(name);
			return names;
		}

		/// <summary>Lets the user pick one of the cards in the selection dialog; empty when cancelled.</summary>
		public string getCardName(ArrayList cardList)
		{
			if (!WinscardReturnCodes.IsSuccessfulReturnCode(EnsureContext()))
				return string.Empty;
			// A and B give "A\0B\0\0", 5 characters, which is the count used; an empty list gives
			// a single null.
			StringBuilder names = new StringBuilder();
			foreach (object name in cardList)
				names.Append(name).Append('\0');
			Scarddlg.OPENCARDNAME dlg = new Scarddlg.OPENCARDNAME();
			dlg.hSCardContext = context_;
			dlg.lpstrCardNames = names.Append('\0').ToString();
			dlg.nMaxCardNames = (uint)dlg.lpstrCardNames.Length;
			// Any unsuccessful dialog result gives the empty string rather than an error code.
			if (!WinscardReturnCodes.IsSuccessfulReturnCode(Scarddlg.GetOpenCardName(dlg)))
				return string.Empty;
			if (dlg.hCardHandle != IntPtr.Zero)
				SCardDisconnect(dlg.hCardHandle, SCARD_LEAVE_CARD); // Connect attaches to the chosen card itself
			return dlg.lpstrCard.TrimEnd('\0');
		}

		/// <summary>
		/// Each hScw method hands the current scwapi card handle and its arguments to Scwapi and
		/// returns scwapi's code unchanged; while no card is attached the handle is zero, and only
		/// hScwDeauthenticateName then returns 0 without calling scwapi.
		/// </summary>
		public uint hScwAuthenticateName(string name, byte[] data, byte length) { return Scwapi.hScwAuthenticateName(scwCard_, name, data, length); }
		public uint hScwDeauthenticateName(string name) { return scwCard_ == IntPtr.Zero ? 0 : Scwapi.hScwDeauthenticateName(scwCard_, name); }
		/// <summary>
		/// The ref on buffer never replaces the array; scwapi gets the caller's own array, and
		/// actual takes its out count.
		/// </summary>
		public uint hScwReadFileByName(string fileName, ref byte[] buffer, ushort offset, byte requested, ref byte actual) { return Scwapi.hScwReadFileByName(scwCard_, fileName, buffer, offset, requested, out actual); }
		public uint hScwWriteFileByName(string fileName, byte[] buffer, ushort offset, byte requested, ref byte actual) { return Scwapi.hScwWriteFileByName(scwCard_, fileName, buffer, offset, requested, out actual); }
		public uint hScwWriteFile(byte file, byte[] buffer, byte requested, ref byte actual) { return Scwapi.hScwWriteFile(scwCard_, file, buffer, requested, out actual); }
		public uint hScwCreateDirectory(string dirName, string aclFileName) { return Scwapi.hScwCreateDirectory(scwCard_, dirName, aclFileName); }
		public uint hScwSetFileAttributes(string fileName, ushort value) { return Scwapi.hScwSetFileAttributes(scwCard_, fileName, value); }
		public uint hScwGetFileAttributes(string fileName, ref ushort value) { return Scwapi.hScwGetFileAttributes(scwCard_, fileName, out value); }
		public uint hScwCreateFile(string fileName, string aclFileName, ref byte file) { return Scwapi.hScwCreateFile(scwCard_, fileName, aclFileName, out file); }
		public uint hScwSetFileLength(byte file, ushort length) { return Scwapi.hScwSetFileLength(scwCard_, file, length); }
		public uint hScwSetFileACL(string fileName, string aclFileName) { return Scwapi.hScwSetFileACL(scwCard_, fileName, aclFileName); }
		public uint hScwDeleteFile(string fileName) { return Scwapi.hScwDeleteFile(scwCard_, fileName); }
		public uint hScwCloseFile(byte file) { return Scwapi.hScwCloseFile(scwCard_, file); }
		public uint hScwEnumFile(string dirName, ref ushort cookie, StringBuilder fileName, byte bufferSize) { return Scwapi.hScwEnumFile(scwCard_, dirName, ref cookie, fileName, bufferSize); }
		public uint hScwCryptoInitialize(byte mechanism, byte[] keyMaterial) { return Scwapi.hScwCryptoInitialize(scwCard_, mechanism, keyMaterial); }
		public uint hScwCryptoAction(byte[] dataIn, byte dataInLength, ref byte[] dataOut, ref byte dataOutLength) { return Scwapi.hScwCryptoAction(scwCard_, dataIn, dataInLength, dataOut, ref dataOutLength); }
		public uint hScwGetPrincipalUID(string principalName, ref byte uid) { return Scwapi.hScwGetPrincipalUID(scwCard_, principalName, out uid); }
	}
}
