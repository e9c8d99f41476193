/*
 * Declares the workbook members used to reach its worksheets and to close it when reading is done.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Close takes three optional VARIANTs, and LCIDConversion(3) adds the locale ID after them in
    /// the unmanaged call.
    /// </summary>
    [TypeIdentifier()]
    [Guid("000208DA-0000-0000-C000-000000000046")]
    [ComImport]
    public interface _Workbook
    {
        // Close - Void
        [LCIDConversion(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(277)]
        void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object RouteWorkbook);

        // Worksheets - Sheets
        [DispId(494)]
        Sheets Worksheets
        {
            // Returns the workbook's worksheet collection, indexed by sheet name or position.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(494)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
