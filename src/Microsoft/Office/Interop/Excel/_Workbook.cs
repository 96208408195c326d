/*
 * Declares the workbook members this program uses: its sheets, its owning application, saving
 * under a file name and closing. The interface is matched to Excel's by GUID, and each call is
 * dispatched by its ID.
 */
namespace Microsoft.Office.Interop.Excel
{
    #region Using Directives

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    // Source: msdn.microsoft.com/en-us/library/bb225265(v=office.12).aspx

    [ComImport]
    [Guid("000208DA-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    public interface _Workbook
    {
        /// <summary>
        /// The Excel instance that holds this workbook.
        /// </summary>
        [DispId(148)]
        Application Application { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(148)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// All three arguments are optional VARIANTs. LCIDConversion(3) appends the locale ID after
        /// them.
        /// </summary>
        [DispId(277)]
        [LCIDConversion(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Close(
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object SaveChanges, 
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object Filename, 
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object RouteWorkbook);

        /// <summary>
        /// Leads to individual sheets through the Sheets default indexer.
        /// </summary>
        [DispId(485)]
        Sheets Sheets { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(485)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// AccessMode is the only argument typed as an enum rather than a VARIANT, and it defaults
        /// to xlNoChange. LCIDConversion(12) appends the locale ID after the twelve declared
        /// parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [LCIDConversion(12)]
        [DispId(1925)]
        void SaveAs(
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object Filename,
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object FileFormat, 
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object Password,
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object WriteResPassword,
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object ReadOnlyRecommended, 
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object CreateBackup,
            [In][Optional][DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode,
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object ConflictResolution,
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object AddToMru,
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object TextCodepage,
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object TextVisualLayout,
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object Local);
    }
}
