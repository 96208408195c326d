/*
 * Declares the two workbook collection calls this program uses. They open an existing file or add
 * a new workbook, and each returns a Workbook. The interface is matched to Excel's by GUID, and
 * each call is dispatched by its ID.
 */
namespace Microsoft.Office.Interop.Excel
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    // Source: msdn.microsoft.com/en-us/library/bb221053(v=office.12).aspx

    [ComImport]
    [Guid("000208DB-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [DefaultMember("_Default")]
    public interface Workbooks : IEnumerable
    {
        /// <summary>
        /// LCIDConversion(1) places the locale ID as the second unmanaged argument, after Template.
        /// Leaving Template out passes a missing VARIANT, so Excel uses its default.
        /// </summary>
        [DispId(181)]
        [LCIDConversion(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Add([In][Optional][MarshalAs(UnmanagedType.Struct)] object Template);

        /// <summary>
        /// LCIDConversion(15) places the locale ID after all 15 declared parameters. Filename is
        /// the only required argument and is marshaled as a BSTR. Every other argument is an
        /// optional VARIANT.
        /// </summary>
        [LCIDConversion(15)]
        [DispId(1923)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Open(
            [MarshalAs(UnmanagedType.BStr)][In] string Filename, 
            [Optional][MarshalAs(UnmanagedType.Struct)][In] object UpdateLinks, 
            [Optional][MarshalAs(UnmanagedType.Struct)][In] object ReadOnly,
            [Optional][MarshalAs(UnmanagedType.Struct)][In] object Format, 
            [Optional][MarshalAs(UnmanagedType.Struct)][In] object Password, 
            [Optional][MarshalAs(UnmanagedType.Struct)][In] object WriteResPassword, 
            [Optional][MarshalAs(UnmanagedType.Struct)][In] object IgnoreReadOnlyRecommended, 
            [Optional][MarshalAs(UnmanagedType.Struct)][In] object Origin, 
            [Optional][MarshalAs(UnmanagedType.Struct)][In] object Delimiter, 
            [Optional][MarshalAs(UnmanagedType.Struct)][In] object Editable,
            [Optional][MarshalAs(UnmanagedType.Struct)][In] object Notify, 
            [Optional][MarshalAs(UnmanagedType.Struct)][In] object Converter, 
            [Optional][MarshalAs(UnmanagedType.Struct)][In] object AddToMru, 
            [Optional][MarshalAs(UnmanagedType.Struct)][In] object Local, 
            [Optional][MarshalAs(UnmanagedType.Struct)][In] object CorruptLoad);
    }
}
