// Stand-in for Microsoft Excel, a COM host program that no machine here has: a plain in-memory
// workbook with only what clsFunction.WtriteExcel and SaveExcel call. The project's own interop
// interfaces (Workbook, Application, Sheets, Worksheet, Range) carry [TypeIdentifier], so no other
// assembly can name them; ExcelInterface implements them at run time (DispatchProxy) and hands
// each call on to the plain class below that has a member of the same name. It keeps Excel's rules that the code
// relies on: the used range runs from A1 to the last filled row and column (one cell on an empty
// sheet), a whole row has 16384 columns and Cells[i] on it is its i-th column, an empty cell's
// Text is "" and writing "" empties a cell. SaveAs writes the first sheet as plain text: a line a
// row, cells split by tabs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using CYTATIX.DECG.LAYER.FUNCTION.WORK;

namespace ExcelStandIn
{
    /// <summary> One of the library's Excel interfaces, answered by a plain object. </summary>
    public class ExcelInterface : DispatchProxy
    {
        private object target;

        public static object For(string interfaceName, object target)
        {
            Type type = typeof(clsDECGLayerFunctionWork_clsFunction).Assembly.GetType("Microsoft.Office.Interop.Excel." + interfaceName, true);
            ExcelInterface proxy = (ExcelInterface)DispatchProxy.Create(type, typeof(ExcelInterface));
            proxy.target = target;
            return proxy;
        }

        /// <summary> An argument left out (Type.Missing) arrives as null. </summary>
        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            object[] arguments = args.Select(arg => arg is Missing ? null : arg).ToArray();
            return target.GetType().GetMethod(targetMethod.Name).Invoke(target, arguments);
        }
    }

    public class StandInWorkbook
    {
        public readonly StandInWorksheet First = new StandInWorksheet();
        public bool Closed, Quitted;

        /// <summary> The workbook as the library's Microsoft.Office.Interop.Excel.Workbook. </summary>
        public object AsWorkbook() { return ExcelInterface.For("Workbook", this); }

        public object Sheets { get { return ExcelInterface.For("Sheets", new StandInSheets(First)); } }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup,
            object AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            int lastRow = First.LastRow(), lastColumn = First.LastColumn();
            IEnumerable<string> lines = Enumerable.Range(1, lastRow)
                .Select(row => string.Join("\t", Enumerable.Range(1, lastColumn).Select(column => First.Text(row, column))));
            File.WriteAllLines((string)Filename, lines);
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            Closed = true;
        }

        /// <summary> The Excel instance that holds the workbook; the workbook answers for it. </summary>
        public object Application { get { return ExcelInterface.For("Application", this); } }

        public void Quit()
        {
            Quitted = true;
        }
    }

    public class StandInSheets
    {
        private readonly StandInWorksheet first;

        public StandInSheets(StandInWorksheet first) { this.first = first; }

        [IndexerName("_Default")]
        public object this[object Index]
        {
            get
            {
                if (Convert.ToInt32(Index) != 1) throw new ArgumentOutOfRangeException("Index");
                return ExcelInterface.For("Worksheet", first);
            }
        }
    }

    public class StandInWorksheet
    {
        public const int MaxRows = 1048576;
        public const int MaxColumns = 16384;
        private readonly Dictionary<(int, int), object> values = new Dictionary<(int, int), object>();
        private readonly Dictionary<(int, int), object> formats = new Dictionary<(int, int), object>();

        public object Cells { get { return StandInRange.For(this, 1, 1, MaxRows, MaxColumns, StandInRange.Kind.Cells); } }

        public object Rows { get { return StandInRange.For(this, 1, 1, MaxRows, MaxColumns, StandInRange.Kind.Rows); } }

        public object UsedRange { get { return StandInRange.For(this, 1, 1, LastRow(), LastColumn(), StandInRange.Kind.Cells); } }

        public int LastRow() { return values.Keys.Select(k => k.Item1).DefaultIfEmpty(1).Max(); }

        public int LastColumn() { return values.Keys.Select(k => k.Item2).DefaultIfEmpty(1).Max(); }

        public object Value(int row, int column)
        {
            object value;
            return values.TryGetValue((row, column), out value) ? value : null;
        }

        public void SetValue(int row, int column, object value)
        {
            if (value == null || "".Equals(value)) values.Remove((row, column));
            else values[(row, column)] = value;
        }

        public object Format(int row, int column)
        {
            object format;
            return formats.TryGetValue((row, column), out format) ? format : "General";
        }

        public void SetFormat(int row, int column, object format) { formats[(row, column)] = format; }

        public string Text(int row, int column)
        {
            object value = Value(row, column);
            return value == null ? "" : value.ToString();
        }
    }

    /// <summary> A block of cells; Kind tells what its indexer gives: a cell, a whole row or a whole column. </summary>
    public class StandInRange
    {
        public enum Kind { Cells, Rows, Columns }

        private readonly StandInWorksheet sheet;
        private readonly int top, left, rowCount, columnCount;
        private readonly Kind kind;

        private StandInRange(StandInWorksheet sheet, int top, int left, int rowCount, int columnCount, Kind kind)
        {
            this.sheet = sheet;
            this.top = top;
            this.left = left;
            this.rowCount = rowCount;
            this.columnCount = columnCount;
            this.kind = kind;
        }

        public static object For(StandInWorksheet sheet, int top, int left, int rowCount, int columnCount, Kind kind)
        {
            return ExcelInterface.For("Range", new StandInRange(sheet, top, left, rowCount, columnCount, kind));
        }

        public object Cells { get { return For(sheet, top, left, rowCount, columnCount, Kind.Cells); } }

        public object Rows { get { return For(sheet, top, left, rowCount, columnCount, Kind.Rows); } }

        public object Columns { get { return For(sheet, top, left, rowCount, columnCount, Kind.Columns); } }

        public int Count
        {
            get { return kind == Kind.Rows ? rowCount : kind == Kind.Columns ? columnCount : rowCount * columnCount; }
        }

        [IndexerName("_Default")]
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int index = Convert.ToInt32(RowIndex);
                if (kind == Kind.Rows) return For(sheet, top + index - 1, left, 1, columnCount, Kind.Cells);
                if (kind == Kind.Columns) return For(sheet, top, left + index - 1, rowCount, 1, Kind.Cells);
                return Cell(RowIndex, ColumnIndex);
            }
            set { Cell(RowIndex, ColumnIndex).Value2 = value; }
        }

        /// <summary> Cells[row, column], or Cells[i]: the i-th cell counted along the rows. </summary>
        private StandInCell Cell(object RowIndex, object ColumnIndex)
        {
            int index = Convert.ToInt32(RowIndex) - 1;
            if (ColumnIndex == null)
                return new StandInCell(sheet, top + index / columnCount, left + index % columnCount);
            return new StandInCell(sheet, top + index, left + Convert.ToInt32(ColumnIndex) - 1);
        }
    }

    /// <summary> One cell, as a cell range shows itself to late-bound code. </summary>
    public class StandInCell
    {
        private readonly StandInWorksheet sheet;
        private readonly int row, column;

        public StandInCell(StandInWorksheet sheet, int row, int column)
        {
            this.sheet = sheet;
            this.row = row;
            this.column = column;
        }

        public object Value2
        {
            get { return sheet.Value(row, column); }
            set { sheet.SetValue(row, column, value); }
        }

        public object NumberFormat
        {
            get { return sheet.Format(row, column); }
            set { sheet.SetFormat(row, column, value); }
        }

        public string Text { get { return sheet.Text(row, column); } }
    }
}
