/*
 * Declares the scwapi.dll entry points used to reach a smart card's file system, principals and
 * crypto engine. Every call returns a uint status that the ScwapiReturnCodes constants name, and
 * IsSuccessfulReturnCode accepts only SCW_S_OK. hScwAttachToCard yields a handle through phCard,
 * and the other calls take a card handle as their first argument. Declarations with string
 * parameters use CharSet.Auto, so strings marshal as Unicode on Windows NT-based systems.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SecurityDevice
{
	/// <summary>
	/// Exposes the Legacy Pinvoke interface to the scwapi.dll designed for managing
	/// interfaces with SmartCards.  This interface is used to manage file system
	/// components and data communication with the card.
	/// </summary>
	internal sealed class Scwapi
	{
		//Prototype for interface to scwapi.dll
		[DllImport("scwapi.dll", CharSet=CharSet.Auto)]
		public static extern uint hScwAttachToCard(IntPtr hCard, string mszCardNames, out IntPtr phCard);
		
		[DllImport("scwapi.dll")]
		public static extern uint hScwDetachFromCard(IntPtr hCard);
		

		[DllImport("scwapi.dll", CharSet=CharSet.Auto)]
		public static extern uint hScwAuthenticateName(IntPtr hCard, string wszPrincipalName, byte[] pbSupportData,byte nSupportDataLength);

		[DllImport("scwapi.dll", CharSet=CharSet.Auto)]
		public static extern uint hScwDeauthenticateName(IntPtr hcard, string wszPrincipalName);


		/// <summary>
		/// pbBuffer is marked [Out] so the native side's writes are copied back, and it must hold
		/// at least nRequestedBytes; a byte count caps one read at 255 bytes and the UInt16 offset
		/// at 65535.
		/// </summary>
		[DllImport("scwapi.dll", CharSet=CharSet.Auto)]
		public static extern uint hScwReadFileByName(IntPtr hCard,string wszFileName,[Out]byte[] pbBuffer,UInt16 nOffset,byte nRequestedBytes,out byte pnActualBytes);

		[DllImport("scwapi.dll", CharSet=CharSet.Auto)]
		public static extern uint hScwWriteFileByName(IntPtr hCard,string wszFileName, byte[] pbBbuffer,UInt16 nOffset, byte nRequestedBytes, out byte pnActualBytes);

		/// <summary>
		/// This declaration has no string parameters, so the default character set does not matter
		/// here.
		/// </summary>
		[DllImport("scwapi.dll")]
        public static extern uint hScwWriteFile(IntPtr hCard,byte hFile,byte[] pbBuffer,byte nRequestedBytes,out byte pnActualBytes);


		[DllImport("scwapi.dll", CharSet=CharSet.Auto)]
		public static extern uint hScwCreateDirectory(IntPtr hCard,string wszDirName,string wszAclFileName);

		[DllImport("scwapi.dll", CharSet=CharSet.Auto)]
		public static extern uint hScwSetFileAttributes(IntPtr hCard,string wszFileName,ushort nValue);


		[DllImport("scwapi.dll", CharSet=CharSet.Auto)]
		public static extern uint hScwCreateFile(IntPtr hCard,string wszFileName,string wszAclFileName, out byte phFile);

		[DllImport("scwapi.dll")]
		public static extern uint hScwSetFileLength(IntPtr hCard,Byte hFile,UInt16 n_file_length);
		
		[DllImport("scwapi.dll", CharSet=CharSet.Auto)]
		public static extern uint hScwSetFileACL(IntPtr hCard,string wszFileName,string wszAclFileName);

		[DllImport("scwapi.dll", CharSet=CharSet.Auto)]
		public static extern uint hScwDeleteFile(IntPtr hCard,string wszFileName);

		[DllImport("scwapi.dll")]
		public static extern uint hScwCloseFile(IntPtr hCard,byte hFile);


		/// <summary>
		/// pnFileCookie is passed by reference so each call can carry enumeration state to the
		/// next; the StringBuilder needs capacity for nBufferSize characters, at most 255.
		/// </summary>
		[DllImport("scwapi.dll", CharSet=CharSet.Auto)]
		public static extern uint hScwEnumFile(IntPtr hCard,string wszDirectoryName,[In, Out]ref UInt16 pnFileCookie,StringBuilder wszFileName,byte nBufferSize);
 

		[DllImport("scwapi.dll", CharSet=CharSet.Auto)]
		public static extern uint hScwGetFileAttributes(IntPtr hCard, string wszFileName, out ushort nValue);


		[DllImport("scwapi.dll")]
		public static extern uint hScwCryptoInitialize(IntPtr hCard, byte bMechanism, byte[] pbKeyMaterial);


		/// <summary>
		/// pnDataOutLength goes in as the size of pbDataOut and comes back changed by the native
		/// call.
		/// </summary>
		[DllImport("scwapi.dll")]
		public static extern uint hScwCryptoAction(IntPtr hCard,
			byte[] pbDataIn,
			byte nDataInLength,
			[Out] byte[] pbDataOut,
			[In, Out] ref byte pnDataOutLength);


		[DllImport("scwapi.dll", CharSet=CharSet.Auto)]
		public static extern uint hScwGetPrincipalUID(IntPtr hCard,string wszPrincipalName,out byte pnPrincipalUID);

		/// <summary>
		/// The private constructor keeps the class from being instantiated, leaving only its static
		/// externs.
		/// </summary>
		private Scwapi(){}
	}
}
