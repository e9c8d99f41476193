/*
 * Declares the Excel Sheets collection, whose default indexer returns one sheet from a workbook's
 * Worksheets property.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Index may be a sheet name or a 1-based position; the result is a plain IDispatch object that
    /// callers cast to a worksheet type.
    /// </summary>
    [TypeIdentifier()]
    [ComImport]
    [Guid("000208D7-0000-0000-C000-000000000046")]
    public interface Sheets : IEnumerable
    {
        // _Default - Object
        [DispId(0)]
        [IndexerName("_Default")]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
}
