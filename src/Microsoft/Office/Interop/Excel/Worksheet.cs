namespace Microsoft.Office.Interop.Excel
{
    #region Using Directives

    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    [ComImport]
    [Guid("000208D8-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    public interface Worksheet
    {
        /// <summary>
        /// Every cell of the sheet; index it as Cells[row, column], 1-based.
        /// </summary>
        [DispId(238)]
        Range Cells { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(238)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Every row of the sheet; Rows[n] is the whole row n.
        /// </summary>
        [DispId(258)]
        Range Rows { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(258)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The range from A1 to the last used row and column.
        /// </summary>
        [DispId(412)]
        Range UsedRange { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(412)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
