/*
 * Exposes Excel's sheet collection through its default member only. Sheets are looked up by a
 * VARIANT index, which can be a position or a name, and are returned late-bound.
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

    // Source: msdn.microsoft.com/en-us/library/bb213382(v=office.12).aspx

    [ComImport]
    [Guid("000208D7-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    public interface Sheets : IEnumerable
    {
        /// <summary>
        /// The result comes back as an IDispatch pointer typed dynamic, so sheet members are
        /// resolved at run time.
        /// </summary>
        [IndexerName("_Default")]
        [DispId(0)]
        dynamic this[[In][MarshalAs(UnmanagedType.Struct)] object Index]
        { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(0)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }
}
