/*
 * Declares the part of Excel's COM Range interface this program uses. It is matched to Excel's own
 * interface by its GUID through type equivalence. Each member is forwarded to Excel by its
 * dispatch ID.
 */
namespace Microsoft.Office.Interop.Excel
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    // Source: msdn.microsoft.com/en-us/library/bb226193(v=office.12).aspx

    [ComImport]
    [Guid("00020846-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeIdentifier]
    public interface Range : IEnumerable
    {
        /// <summary>
        /// Cells, Columns and Rows each return another Range, so calls can be chained, as in
        /// Cells[row, column].
        /// </summary>
        [DispId(238)]
        Range Cells { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(238)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(241)]
        Range Columns { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(241)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Number of cells in the range, read through dispatch ID 118.
        /// </summary>
        [DispId(118)]
        int Count { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(118)] get; }

        /// <summary>
        /// Dispatch ID 0 makes this the default member. Both indices are optional and pass as
        /// VARIANTs, and the result is dynamic, so it is bound at run time.
        /// </summary>
        [IndexerName("_Default")]
        [DispId(0)]
        dynamic this[[In][Optional][MarshalAs(UnmanagedType.Struct)] object RowIndex, [In][Optional][MarshalAs(UnmanagedType.Struct)] object ColumnIndex]
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            // The setter writes a value through the same default member and indices.
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [param: In]
            [param: Optional]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(258)]
        Range Rows { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(258)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
