/*
 * Access modes that Excel's SaveAs accepts, with the numeric values Excel expects.
 */
namespace Microsoft.Office.Interop.Excel
{
    #region Using Directives

    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    // Source: msdn.microsoft.com/en-us/library/bb241420(v=office.12).aspx

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlSaveAsAccessMode")]
    public enum XlSaveAsAccessMode
    {
        xlExclusive = 3,
        /// <summary>
        /// Default AccessMode for _Workbook.SaveAs when the caller passes none.
        /// </summary>
        xlNoChange = 1,
        xlShared = 2
    }
}
