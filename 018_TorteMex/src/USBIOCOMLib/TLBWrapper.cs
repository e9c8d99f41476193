/*
 * Declares three COM event handler delegates, for read complete, write complete and write status
 * available, each passing the sender as an IDispatch object. TypeIdentifier gives each one a
 * type-library GUID and name, so the runtime treats it as equivalent to that type.
 */
using System.Runtime.InteropServices;

namespace USBIOCOMLib
{
	[TypeIdentifier("f95ab400-6ba5-44dd-bf19-aab5ad44cd65", "USBIOCOMLib._IUSBIOInterfaceEvents3_ReadCompleteEventHandler")]
	public delegate void _IUSBIOInterfaceEvents3_ReadCompleteEventHandler([MarshalAs(UnmanagedType.IDispatch)] object Obj);

	[TypeIdentifier("f95ab400-6ba5-44dd-bf19-aab5ad44cd65", "USBIOCOMLib._IUSBIOInterfaceEvents3_WriteCompleteEventHandler")]
	public delegate void _IUSBIOInterfaceEvents3_WriteCompleteEventHandler([MarshalAs(UnmanagedType.IDispatch)] object Obj);

	[TypeIdentifier("f95ab400-6ba5-44dd-bf19-aab5ad44cd65", "USBIOCOMLib._IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler")]
	public delegate void _IUSBIOInterfaceEvents3_WriteStatusAvailableEventHandler([MarshalAs(UnmanagedType.IDispatch)] object Obj);
}
