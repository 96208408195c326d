using System;
using System.Collections.Generic;
using System.IO;
using CYTATIX.DECG.LAYER.FUNCTION.WORK;
using CYTATIX.DECG.LAYER.TYPE.Dispath_Type.Enum_Type;
using ExcelStandIn;
using Xunit;

namespace CYTATIX.DECG.LAYER.FUNCTION.WORK.Tests
{
    public class DllAndExcelTests : IDisposable
    {
        private readonly string folder = Directory.CreateTempSubdirectory("decg-").FullName;
        private readonly clsDECGLayerFunctionWork_clsFunction function = new clsDECGLayerFunctionWork_clsFunction();

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary> A copy of a library from the test output, under the given name. </summary>
        private string Library(string builtName, string name)
        {
            string path = Path.Combine(folder, name);
            File.Copy(Path.Combine(AppContext.BaseDirectory, builtName), path);
            return path;
        }

        [Fact]
        public void NativeDll_LoadRunCountWithInOutAndInOutThenUnload()
        {
            Assert.True(function.LoadDLLFunction(Library("count.dll", "algorithm.dll"), "count"));
            Assert.True(File.Exists(Path.Combine(folder, "algorithm1.dll")));

            object[] parameters = { 7, null, 1.5 };
            object result = function.RunDLLFunction(parameters, new[] { typeof(int), typeof(int), typeof(double) },
                new[] { ModePass.In, ModePass.Out, ModePass.InOut }, typeof(int));

            Assert.Equal(8, result);
            Assert.Equal(7, parameters[0]);
            Assert.Equal(49, parameters[1]);
            Assert.Equal(8.5, parameters[2]);
            Assert.True(function.UnLoadDLLFunction());

            // An upper-case extension gets its own copy too, and the original stays.
            string upper = Library("count.dll", "ALGORITHM.DLL");
            Assert.True(function.LoadDLLFunction(upper, "count"));
            Assert.True(File.Exists(upper));
            Assert.True(File.Exists(Path.Combine(folder, "ALGORITHM1.DLL")));
        }

        [Fact]
        public void NativeDll_FailsWithoutCountOrALibrary()
        {
            // The user32 stand-in is a library without count.
            Assert.False(function.LoadDLLFunction(Library("libuser32.dll.so", "user32.dll"), "count"));
            Assert.True(function.UnLoadDLLFunction());
            Assert.False(function.UnLoadDLLFunction());
            // The function asked for is the one looked up.
            Assert.False(function.LoadDLLFunction(Library("count.dll", "algorithm.dll"), "total"));

            string notALibrary = Path.Combine(folder, "text.dll");
            File.WriteAllText(notALibrary, "no code here");
            Assert.False(function.LoadDLLFunction(notALibrary, "count"));
            // Loading again replaces the copy left by the last load.
            Assert.False(function.LoadDLLFunction(notALibrary, "count"));
        }

        [Fact]
        public void ClassDll_LoadPickMakeAndRun()
        {
            function.Class_LoadDLLClass(typeof(clsDECGLayerFunctionWork_clsFunction).Assembly.Location, "CYTATIX.DECG.LAYER.FUNCTION.WORK.clsDECGLayerFunctionWork_clsFunction");
            function.Class_GetDLLFunc(null, "RRPercent");
            Assert.Equal(0.2, function.Class_RunDllFun(new object[] { 1000, 800 }));
        }

        /// <summary>
        /// Calls one of clsFunction's Excel methods. Their workbook parameter is the library's own
        /// Excel.Workbook, which no other assembly can name, so the call goes through reflection.
        /// </summary>
        private void Call(string method, params object[] arguments)
        {
            typeof(clsDECGLayerFunctionWork_clsFunction).GetMethod(method).Invoke(function, arguments);
        }

        [Fact]
        public void ExcelSheet_WriteColumnsBlankStaleRowsSaveAndClose()
        {
            var standIn = new StandInWorkbook();
            object workbook = standIn.AsWorkbook();
            Call("WtriteExcel", new List<string> { "case1", "007", "case3" }, true, "HR", workbook);
            Assert.Equal("HR", standIn.First.Text(1, 1));
            Assert.Equal("007", standIn.First.Text(3, 1));
            Assert.Equal("@", standIn.First.Format(3, 1));
            Assert.Equal("case3", standIn.First.Text(4, 1));

            // Another column name goes after the last column.
            Call("WtriteExcel", new List<string> { "st1" }, false, "ST", workbook);
            Assert.Equal("ST", standIn.First.Text(1, 2));
            Assert.Equal("st1", standIn.First.Text(2, 2));

            // Only a header equal to the name is its column: "H" is not "HR".
            Call("WtriteExcel", new List<string> { "h1" }, false, "H", workbook);
            Assert.Equal("H", standIn.First.Text(1, 3));
            Assert.Equal("h1", standIn.First.Text(2, 3));

            // Writing the first column again with fewer names blanks its stale rows.
            Call("WtriteExcel", new List<string> { "again" }, false, "HR", workbook);
            Assert.Equal("again", standIn.First.Text(2, 1));
            Assert.Equal("", standIn.First.Text(3, 1));
            Assert.Equal("", standIn.First.Text(4, 1));

            string path = Path.Combine(folder, "result.xls");
            Call("SaveExcel", workbook, path);
            Assert.Equal(new[] { "HR\tST\tH", "again\tst1\th1" }, File.ReadAllLines(path));
            Assert.True(standIn.Closed);
            Assert.True(standIn.Quitted);
        }
    }
}
