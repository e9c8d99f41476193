/*
 * Declares Excel's Range automation interface, through which managed code reads cell values and
 * walks the rows, columns and cells of a worksheet range. Calls go late-bound through IDispatch by
 * DispId, so those numbers pick what Excel runs, not the member names. Columns, Rows and Cells
 * each return another Range that can be indexed or counted.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// TypeIdentifier with this Guid lets the runtime treat the type as equivalent to any other
    /// Range declaration carrying the same Guid, so objects from Excel cast to it.
    /// </summary>
    [TypeIdentifier()]
    [ComImport]
    [Guid("00020846-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Range : IEnumerable
    {
        // Columns - Range
        [DispId(241)]
        Range Columns
        {
            // Without PreserveSig, a failing HRESULT surfaces as a COMException. The declaration
            // order of members in this interface must not change.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(241)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        // Count - Int32
        [DispId(118)]
        int Count
        {
            // Count is the number of items in the range; on a range from Rows it counts rows.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(118)]
            get;
        }

        // _Default - Object
        [DispId(0)]
        [IndexerName("_Default")]
        object this[[MarshalAs(UnmanagedType.Struct), In, Optional] object RowIndex, [MarshalAs(UnmanagedType.Struct), In, Optional] object ColumnIndex] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            // DispId 0 is the default member, and both indices travel as VARIANTs. Excel counts
            // from 1, so this[2, 3] on a range starting at A1 reaches cell C2.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
            [param: MarshalAs(UnmanagedType.Struct)]
            [param: In]
            [param: Optional]
            set;
        }

        // Rows - Range
        [DispId(258)]
        Range Rows
        {
            // Gives the same area as a collection of rows, so one number picks a whole row.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(258)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        // Cells - Range
        [DispId(238)]
        Range Cells
        {
            // Gives the range cell by cell, usually indexed by row and column through the default
            // member.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(238)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
