namespace Microsoft.Office.Interop.Excel
{
    #region Using Directives

    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    [ComImport]
    [Guid("000208D5-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    public interface Application
    {
        /// <summary>
        /// The workbooks open in this Excel instance.
        /// </summary>
        [DispId(572)]
        Workbooks Workbooks { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][DispId(572)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Ends this Excel instance.
        /// </summary>
        [DispId(302)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Quit();
    }
}
