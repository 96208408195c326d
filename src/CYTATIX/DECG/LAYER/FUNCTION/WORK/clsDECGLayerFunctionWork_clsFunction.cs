using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Excel= Microsoft.Office.Interop.Excel;
using CYTATIX.DECG.LAYER.FUNCTION.WORK.DLL;
namespace CYTATIX.DECG.LAYER.FUNCTION.WORK
{
    //工作类
    public class clsDECGLayerFunctionWork_clsFunction
    {    
        /// <summary>
        /// One loader per instance, so its load state covers only the last loaded dll.
        /// </summary>
        CYTATIX.DECG.LAYER.FUNCTION.WORK.DLL.DynamicLoadingDll myDll = new CYTATIX.DECG.LAYER.FUNCTION.WORK.DLL.DynamicLoadingDll();       
        
        #region 动态加载dll
        /// <summary>
        /// 加载一个dll的方法（暂时支持加载一个）
        /// </summary>
        /// <param name="dllPath">dll的路径</param>
        /// <param name="function">方法名称</param>
        /// <returns></returns>
        //然后再用下面的object对象数组传进去。
        //然后调用的时候传入参数的size也要用return后的object数组的length来传
        //还有，方法传进去的也是object数组。
        //使用了object类型的，则其在方法调用得时候也都要转换为object对象进行传入
        //而传入的参数也应为object数组。
        //object数组可以从新进行重新赋值。
        //所传入参数的格式要与方法的样式对应。
        //tmpSet.sMode,0 : 入参, 1 : 出参, 2 : 入出参
        //使用byte[]代替struct
        public bool LoadDLLFunction(string dllPath, string function)
        {
            //dllPath这个实际上是一个存放dll的路径变化着的文件夹，一个dll被复制到这里，生成一个副本，
            //同时确保也加载原始的dll
            //发现只加载一次是不行的
            string tmpLoadDllfileName = Path.Combine(Path.GetDirectoryName(dllPath), Path.GetFileNameWithoutExtension(dllPath) + "1" + Path.GetExtension(dllPath));
            // File.Copy without overwrite throws if the target exists, so an earlier copy is
            // deleted first. The copy's name is the file name with "1" before its extension.
            if (File.Exists(tmpLoadDllfileName))
                File.Delete(tmpLoadDllfileName);
            // The copy is what gets loaded, so the file at dllPath stays free to be replaced while
            // the copy is in use.
            File.Copy(dllPath, tmpLoadDllfileName);
            bool isLoadDll = myDll.LoadDll(tmpLoadDllfileName);   //加载dll      
            if (!isLoadDll)
            {
                return false; //加载dll失败
            }
            else {
                bool isLoadFun = myDll.LoadFun(function);  //加载方法      out       
                return isLoadFun;
            }
        }

        /// <summary>
        /// 执行动态加载dll方法
        /// </summary>
        /// <param name="Parameters">传入参数列表</param>
        /// <param name="ParameterTypes">传入参数的数据类型</param>
        /// <param name="themode">匹配出参和入参的数组（**对于out参数会被赋值**tmpSet.sMode,0 : 入参, 1 : 出参, 2 : 入出参）</param>
        /// <param name="Type_Return">函数返回参数数据类型</param>
        /// <returns></returns>
        public object RunDLLFunction(object[] Parameters, Type[] ParameterTypes, CYTATIX.DECG.LAYER.TYPE.Dispath_Type.Enum_Type.ModePass[] themode, Type Type_Return)
        {
            //根据是否 ref传入参数修改内容，这是使用反射的一个副作用，必须注意
            return myDll.Invoke(Parameters, ParameterTypes, themode, Type_Return);
        }

        /// <summary>
        /// 卸载调用的dll
        /// </summary>
        /// <returns></returns>
        public bool UnLoadDLLFunction()
        {
            return myDll.UnLoadDll();
        }        
        #endregion

        #region 动态加载Dll类的处理（DLL内部设置类名称）
        /// <summary>
        /// One class loader per instance of this class, so it holds one assembly, class and
        /// function at a time.
        /// </summary>
        CYTATIX.DECG.LAYER.FUNCTION.WORK.DLL.DynamicLoadingDll_ClassDLL myClassDll = new CYTATIX.DECG.LAYER.FUNCTION.WORK.DLL.DynamicLoadingDll_ClassDLL();
        
        /// <summary>
        /// 类加载dll的方式（即dll中只有一个类，但是该类存在多个函数）
        /// </summary>
        /// <param name="dllPath">dll的路径</param>
        /// <param name="namespaceClass">dll中的类名称</param>
        public void Class_LoadDLLClass(string dllPath,string namespaceClass)
        {
            // Load order matters: the class lookup needs the loaded assembly.
            myClassDll.LoadDLL(dllPath); //加载dll
            this.myClassDll.GetClass(namespaceClass);
        }

        /// <summary>
        /// 在dll中找到已经设置好的类下的方法名称
        /// </summary>
        /// <param name="myparas">dll类的初始化构造函数所需参数 可以为null</param>
        /// <param name="funcName">dll类中的一个函数名称</param>
        public void Class_GetDLLFunc(object[] myparas, string funcName)
        {
            // The class is instantiated again on every call before the function is looked up.
            // myparas may be null for a parameterless constructor.
            this.myClassDll.InstanceClass(myparas);
            this.myClassDll.GetFunction(funcName);
        }

        /// <summary>
        /// 实例化调用dll类的执行某个函数方法 ，返回值为object
        /// </summary>
        /// <param name="myparas">传输到调用函数的参数列表</param>
        /// <returns></returns>
        public object Class_RunDllFun(object[] myparas)
        {
            return this.myClassDll.RunFunction(myparas);
        }
        #endregion

        #region Excel  操作
        /// <summary>
        /// 保存Excel
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="excelPath"></param>
        public void SaveExcel(ref Excel.Workbook wb, string excelPath)
        {
            // xlExclusive saves with exclusive access. The save overwrites the file at excelPath.
            wb.SaveAs(excelPath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlExclusive);
            // The workbook is closed without saving again, so it cannot be used after this call.
            Excel.Application app = wb.Application;
            wb.Close(false);
            // Each OpenExcel starts its own Excel instance, so it is quit with its workbook.
            app.Quit();
        }

        /// <summary>
        /// 打开一个Excel文件
        /// </summary>
        /// <param name="isDelete">如果存在是否删除 true (删除(一定会删除))  false(不删除，但是父多个实例操作一个工作簿时可能会出错)</param>
        /// <param name="excelPath"></param>
        /// <param name="wb"></param>
        public void OpenExcel(string excelPath, out Excel.Workbook wb, bool isDelete)
        {
            // Deleting first guarantees the branch below creates a new workbook rather than
            // opening the old file.
            if (isDelete)  //可能多个进程会同时操作工作簿
            {
                if (File.Exists(excelPath))  //如果存在删除，这里方法是固定的
                {
                    File.Delete(excelPath);
                }
            }
            // This creates a new Excel.Application COM instance on every call. Any workbook opened
            // here lives in that instance, which SaveExcel quits.
            Excel.Application app = (Excel.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
            Excel.Workbooks wbs = app.Workbooks;
            if (!File.Exists(excelPath))  //不存在的情况下新建一个Excel
            {
                wb = app.Workbooks.Add(true);
            }
            else {  //如果存在，打开Excel进行操作
                wb = wbs.Open(excelPath);
            }     
        }

        /// <summary>
        /// 写测试结果到Excel（最好在一个线程里面操作Excel写完后关闭退出）
        /// </summary>
        /// <param name="caseNames">一个指标所对应的多个CaseNames</param>
        /// <param name="firstWrite">第一次打开Excel文件时，会从第一行写入Excle表格头</param>
        /// <param name="ColName">指标的列名称</param>
        /// <param name="wb">win app打开的工作簿</param>
        public void WtriteExcel(List<string> caseNames, bool firstWrite, string ColName, ref Excel.Workbook wb) //如果调用者在此方法中开启了异常那么需要关闭excle先否则下次打开会仍然打开上次的excle表格（大概原因是由于excle表格开着）
        {
            Dictionary<string, int> keyValuePairs = new Dictionary<string, int>();
            Excel.Worksheet ws1;
            // Both branches use the first sheet. Only the first write also puts ColName in A1.
            if (firstWrite)  //第一次操作时，必须打开时直接在第一行添加表格头
            {
                ws1 = wb.Sheets[1];
                ws1.Cells[1, 1] = ColName;
            }
            else {
                ws1 = wb.Sheets[1];
            }
            // These are the UsedRange sizes. Counting from row 1 assumes the used range starts at
            // A1.
            int rowCount = ws1.UsedRange.Rows.Count;//所用行数
            int colCount = ws1.UsedRange.Columns.Count;//所用列数            
            //1.建立一个表中所有用例名称N行与该列M行对应的字典列表================================
            for (int i = 1; i <= colCount; i++)  //首先这里对colCount进行，这里要注意添加改列后对colCount以及rowCount行列进行判断（OK）
            {
                // Row 1 holds headers, so scanning starts at row 2.
                for (int j = 2; j <= rowCount; j++)
                {
                    if (ws1.Cells[j, i].Value2 != null)
                    {
                        string celltag = ws1.Cells[j, i].Value2.ToString();
                        // If a value repeats, the first row where it appears is kept.
                        if (!keyValuePairs.ContainsKey(celltag))
                        {
                            keyValuePairs.Add(celltag, j);
                        }
                    }
                }
            }
            //*多线程注意事项 
            /*********类、函数同步锁、事件锁、静态对象锁、标志*************/
            //2.从字典列表中查找某列中的指定列（单独一行）================================================
            int ColNo = TheCellColYouWant(ColName, ws1.Rows[1], 1, colCount);
            // Columns are 1-based, so 0 from TheCellColYouWant means no header matched.
            if (ColNo == 0) // 如果没有此列存在，加此列，直接从下一列开始就好
            {
                // The new column goes right after the last used column.
                ++colCount; //EXCEL  中有索引为0的死角，所有从1开始，0刚好为死角
                ws1.Cells[1, colCount] = ColName; //赋值表头
                ColNo = colCount;
            }
            //3.开始赋值================================================================================
            for (int i = 0; i < caseNames.Count; i++)
            {
                // Text format is set before the value is written, so Excel keeps values such as
                // "007" or "1E3" as strings instead of converting them to numbers.
                ws1.Cells[i + 2, ColNo].NumberFormat = "@";
                ws1.Cells[i + 2, ColNo] = caseNames[i];  //在col一列中
            }

            //如果表格原本的存在的数据比现在要写入的数据多则空余空间充零（这个问题应该在不同的测试结果上进行分列输出 行1是特定的和出入数据等信息）
            if (caseNames.Count < rowCount)
            {
                // Rows left from a longer earlier write are blanked. With rowCount 10 and 6 names,
                // i runs 6..9 and blanks rows 8..11.
                for (int i = caseNames.Count; i < rowCount; i++)
                {
                    ws1.Cells[i + 2, ColNo] = "";
                }
            }
        }

        /// <summary>
        /// 在Excel的行中查找与列名称相同的字符串(只适合Excle中的一行)(表格列从1开始到vsc.Length)
        /// </summary>
        /// <param name="colName">列名称</param>
        /// <param name="row">需要进入查找的行</param>
        /// <param name="start">开始位置</param>
        /// <param name="end">结束位置（包含）</param>
        /// <returns></returns>
        private int TheCellColYouWant(string colName, Excel.Range row, int start, int end)
        {
            int col = row.Columns.Count;
            int rows = row.Rows.Count;
            // Only a single header row is accepted.
            if (rows != 1)
            {
                throw new Exception("表头的范围是一行");
            }
            // end may not exceed the range's column count, and start is 1-based.
            if (start < 1 || end > col || start > end)
            {
                throw new Exception("index的开始结束位置错误");
            }
            for (int i = start; i <= end; i++)
            {
                string t = row.Cells[i].Text;
                // Only a header equal to ColName matches, so "HR" does not match "HR_max".
                if (t == colName)
                {
                    return i;
                }
            }
            // 0 is returned when nothing matches, because no real column has index 0.
            return 0;
        }
        #endregion
               

        #region 时间格式化系列
        /// <summary>
        /// TimeAdd0 返回扩展至字符的时间段
        /// </summary>
        /// <param name="Num"></param>
        /// <returns></returns>
        public static string TimeAdd0(int Num)
        {
            // Values 0..9 are padded to two digits, so 7 becomes "07". Larger values are
            // unchanged, and a negative value such as -5 becomes "0-5".
            if (Num > 9)
                return Num.ToString();
            else
                return ("0" + Num.ToString());
        }
        /// <summary>
        /// Report_DateTime_YMDHMS 返回转换后的时间
        /// </summary>
        /// <param name="DT"></param>
        /// <returns></returns>
        public static string Report_DateTime_YMDHMS(DateTime DT)
        {
            return (DT.Year.ToString() + "/" + TimeAdd0(DT.Month) + "/" + TimeAdd0(DT.Day) + " " + TimeAdd0(DT.Hour) + ":" + TimeAdd0(DT.Minute) + ":" + TimeAdd0(DT.Second));
        }

        /// <summary>
        /// Report_DateTime_MDHM 返回转换后的时间
        /// </summary>
        /// <param name="DT"></param>
        /// <returns></returns>
        public static string Report_DateTime_MDHM(DateTime DT)
        {
            return (TimeAdd0(DT.Month) + "/" + TimeAdd0(DT.Day) + " " + TimeAdd0(DT.Hour) + ":" + TimeAdd0(DT.Minute));
        }

        /// <summary>
        /// Report_DateTime_HM 返回时:分
        /// </summary>
        /// <param name="DT"></param>
        /// <returns></returns>
        public static string Report_DateTime_HM(DateTime DT)
        {
            return (TimeAdd0(DT.Hour) + ":" + TimeAdd0(DT.Minute));
        }

        public static string Report_DateTime_HM(int hour)
        {
            // Minutes are always "00", so 9 gives "09:00".
            return TimeAdd0(hour) +":" + TimeAdd0(0);
        }

        /// <summary>
        /// Minute转换位HM:时:分
        /// </summary>
        /// <param name="Minute"></param>
        /// <returns></returns>
        public static string Report_Minute_HM(int Minute)
        {
            // 125 minutes give "02:05". The hours field grows past two digits when needed.
            return (TimeAdd0(Minute / 60) + ":" + TimeAdd0(Minute % 60));
        }

        public static string Report_Minute_HM3(int Minute)
        {
            // This has the same split as Report_Minute_HM, with unit words instead of a colon.
            return (TimeAdd0(Minute / 60) + "小时" + TimeAdd0(Minute % 60) + "分钟");
        }

        /// <summary>
        /// Report_Second_HMS 转化秒为HH小时MM分钟SS秒
        /// </summary>
        /// <param name="second"></param>
        /// <returns></returns>
        public static string Report_Second_HMS(int second)
        {
            // No padding here. 3725 gives "1时2分5秒".
            return ((second / 3600).ToString() + "时" + (second % 3600 / 60).ToString() + "分" + (second % 3600 % 60).ToString() + "秒");
        }

        /// <summary>
        ///格式样式： HH:MM:SS
        /// </summary>
        /// <param name="second"></param>
        /// <returns></returns>
        public static string Report_Second_HMS2(int second)
        {
            // 3725 gives "01:02:05".
            return (TimeAdd0(second / 3600) + ":" + TimeAdd0(second % 3600 / 60) + ":" + TimeAdd0(second % 3600 % 60));
        }


        /// <summary>
        /// Report_DateTime_YMDH 返回转换后的时间
        /// </summary>
        /// <param name="DT"></param>
        /// <returns></returns>
        public static string Report_DateTime_YMDH(DateTime DT)
        {
            return (DT.Year.ToString() + "/" + TimeAdd0(DT.Month) + "/" + TimeAdd0(DT.Day) + " " + TimeAdd0(DT.Hour) + "时");
        }

        /// <summary>
        /// Report_DateTime_YMDHM 返回转换后的时间到分钟
        /// </summary>
        /// <param name="DT"></param>
        /// <returns></returns>
        public static string Report_DateTime_YMDHM(DateTime DT)
        {
            return (DT.Year.ToString() + "/" + TimeAdd0(DT.Month) + "/" + TimeAdd0(DT.Day) + " " + TimeAdd0(DT.Hour) + ":" + TimeAdd0(DT.Minute) );
        }

        /// <summary>
        /// Report_DateTime_MDHM 返回转换后的时间
        /// </summary>
        /// <param name="DT"></param>
        /// <returns></returns>
        public static string Report_DateTime_MDHMS(DateTime DT)
        {
            return (TimeAdd0(DT.Month) + "/" + TimeAdd0(DT.Day) + " " + TimeAdd0(DT.Hour) + ":" + TimeAdd0(DT.Minute) + ":" + TimeAdd0(DT.Second) );
        }

        /// <summary>
        /// Report_SpanTime_HMS返回转换时间格式化1W字符
        /// </summary>
        /// <param name="DT"></param>
        /// <returns></returns>
        public static string Report_SpanTime_HMS(TimeSpan DT)
        {
            // TotalHours keeps whole days inside the hours field, so 26 h 3 min gives "26:03:00".
            string time = TimeAdd0((int)DT.TotalHours) + ":" + TimeAdd0(DT.Minutes) + ":" + TimeAdd0(DT.Seconds);
            return time;
        }
        /// <summary>
        /// Report_DateTime_YMD（负责返回年月日）
        /// </summary>
        /// <param name="DT"></param>
        /// <returns></returns>
        public static string Report_DateTime_YMD(DateTime DT)
        {
            string s = DT.Year.ToString() + "/" + TimeAdd0(DT.Month) + "/" + TimeAdd0(DT.Day);
            return (s);
        }

        /// <summary>
        /// Report_DateTime_HMS (负责返回时分秒)
        /// </summary>
        /// <param name="DT"></param>
        /// <returns></returns>
        public static string Report_DateTime_HMS(DateTime DT)
        {
            string s = TimeAdd0(DT.Hour) + ":" + TimeAdd0(DT.Minute) + ":" + TimeAdd0(DT.Second);
            return (s);
        }

        /// <summary>
        /// Report_DateTime_YMDHMS2 返回转换后的时间（年-月-日 时:分:秒）
        /// </summary>
        /// <param name="DT"></param>
        /// <returns></returns>
        public static string Report_DateTime_YMDHMS2(DateTime DT)
        {
            return (DT.Year.ToString() + "-" + TimeAdd0(DT.Month) + "-" + TimeAdd0(DT.Day) + " " + TimeAdd0(DT.Hour) + ":" + TimeAdd0(DT.Minute) + ":" + TimeAdd0(DT.Second));
        }

        /// <summary>
        /// Report_DateTime_YMDH2 返回转换后的时间（年-月-日 时）
        /// </summary>
        /// <param name="DT"></param>
        /// <returns></returns>
        public static string Report_DateTime_YMDH2(DateTime DT)
        {
            return (DT.Year.ToString() + "-" + TimeAdd0(DT.Month) + "-" + TimeAdd0(DT.Day) + " " + TimeAdd0(DT.Hour) + "时");
        }

        /// <summary>
        /// Report_DateTime_MDHMS2 返回转换后的时间（月-日 时:分:秒）
        /// </summary>
        /// <param name="DT"></param>
        /// <returns></returns>
        public static string Report_DateTime_MDHMS2(DateTime DT)
        {
            return (TimeAdd0(DT.Month) + "-" + TimeAdd0(DT.Day) + " " + TimeAdd0(DT.Hour) + ":" + TimeAdd0(DT.Minute) + ":" + TimeAdd0(DT.Second));
        }

        /// <summary>
        /// Report_DateTime_YMD2（负责返回年-月-日）
        /// </summary>
        /// <param name="DT"></param>
        /// <returns></returns>
        public static string Report_DateTime_YMD2(DateTime DT)
        {
            return (DT.Year.ToString() + "-" + TimeAdd0(DT.Month) + "-" + TimeAdd0(DT.Day));
        }
        #endregion
               

        #region 回放中的通用系统方法
        /// <summary>
        /// GetHrByHeartBeatList 返回心率
        /// </summary>
        /// <param name="templist"></param>
        /// <param name="sample"></param>
        /// <returns></returns>
        public static int GetHrByHeartBeatList(List<CYTATIX.DECG.LAYER.TYPE.UI.Struct_Type.HeartBeatInfo> templist, float sample)
        {
            int tempSumInterval = 0;
            for (int i = 0; i < templist.Count; i++)
            {
                tempSumInterval += templist[i].Interval;
            }

            int tempHr = 0;
            if (tempSumInterval != 0)
                tempHr = (int)System.Math.Round(templist.Count * 60f * 1000f / IntervalToMs(tempSumInterval, sample));  //防止除数为0

            return tempHr;
        }
        /// <summary>
        /// indexToMs 返回毫秒数
        /// </summary>
        /// <param name="interval"></param>
        /// <param name="sample"></param>
        /// <returns></returns>
        public static int IntervalToMs(int interval, float sample)
        {
            // 1000/sample is computed in float and the product is truncated toward zero. 300
            // samples at 500 Hz give 600 ms. Negative results are clamped to 0.
            int ms = (int)(interval * (1000 / sample));

            if (ms < 0)
                return 0;
            else
                return ms;
        }
        /// <summary>
        /// indexToMinute 将R点化为分钟
        /// </summary>
        /// <param name="Rpos"></param>
        /// <param name="sample"></param>
        /// <returns></returns>
        public static int indexToMinute(int Rpos, float sample)
        {
            // The result is truncated: 45000 samples at 250 Hz give 3 minutes, not 3.0.
            int minute = (int)(Rpos / sample / 60);

            return minute;
        }

        /// <summary>
        /// GetIsWindow 返回true
        /// </summary>
        /// <returns></returns>
        public static bool GetIsWindow()
        {
            return true;
        }
        #region ADRA  算法系列
        #region  基本时间算法
        /// <summary>
        /// 时钟计数器转化成时间长度数
        /// Dec, 05, 2007
        /// </summary>
        /// <param name="ValueIn">时钟数</param>
        /// <param name="SamplingRateIn">采样速率</param>
        /// <returns>返回采样时区长度数(s)</returns>
        public int InitivalTimeNum(int ValueIn, int SamplingRateIn)
        {
            double t0 = (double)ValueIn / 1000;
            // ValueIn is taken as milliseconds and converted to a sample count, rounded half up.
            // 1234 ms at 500 Hz gives 617.
            return (int)Math.Floor(t0 * SamplingRateIn + 0.5);
        }

        /// <summary>
        /// 方法:InitivalTimeMS(int ValueIn, int SamplingRateIn)
        /// 功能:时钟计数器转化成时间长度(毫秒)
        /// 创建:Dec, 16, 2007
        /// </summary>
        /// ValueIn:时钟数
        /// SamplingRateIn:采样速率	例如：SamplingRateIn=1000/分辨率
        public int InitivalTimeMS(int ValueIn, int SamplingRateIn)
        {
            double t0 = InitivalTimeS(ValueIn, SamplingRateIn);
            // Seconds are rounded half up to whole ms. 617 samples at 500 Hz give 1234 ms.
            return (int)Math.Floor(t0 * 1000 + 0.5);
        }

        /// <summary>
        /// 方法:InitivalTimeS(int ValueIn, int SamplingRateIn)
        /// 功能:时钟计数器转化成时间长度(秒)
        /// 创建:Aug, 11, 2008
        /// </summary>
        /// ValueIn:时钟数
        /// SamplingRateIn:采样速率	例如：SamplingRateIn=1000/分辨率
        public double InitivalTimeS(int ValueIn, int SamplingRateIn)
        {
            // A non-positive rate gives 0 instead of dividing by zero or going negative.
            if (SamplingRateIn <= 0)
                return 0.0;
            else
                return ((double)ValueIn / SamplingRateIn);
        }

        /// <summary>
        /// 方法:mV(short ValueIn,double ADIn)
        /// 功能:计算幅值mV
        /// 创建:Dec, 16, 2007
        /// </summary>
        /// ValueIn:AD值
        /// ADIn:1mV的AD值	例如：ADVIn=1000*增益*信号的转换因子
        public double MV(short ValueIn, double ADIn)
        {
            if (ADIn <= 0)
                return 0.0;
            else
                return (double)ValueIn / ADIn;
        }

        /// <summary>
        /// 方法:int mV(short ValueIn,double ADIn)
        /// 功能:计算幅值mV
        /// 创建:Dec, 16, 2007
        /// </summary>
        /// ValueIn:AD值
        /// ADIn:1mV的AD值	例如：ADVIn=1000*增益*信号的转换因子
        public int MMV(short ValueIn, double ADIn)
        {
            if (ADIn <= 0)
                return 0;
            else
                return (int)Math.Floor(MV(ValueIn, ADIn) * 1000 + 0.5);
        }
        #endregion
        #region  RR间期算法
        /// <summary>
        /// 方法:RRConvertHR(double RRIn)
        /// 功能:将RR间期转换成心率
        /// 创建:Dec, 16, 2007
        /// </summary>
        /// RRIn:RR间期(秒)
        public double RRConvertHR(double RRIn)
        {

            if (RRIn <= 0)
                return 0.0;
            else
                return (60 / RRIn);   //计算心率
        }

        /// <summary>
        /// 方法:HRConvertRR(double HRIn)
        /// 功能:将心率转化为RR间期
        /// 创建:Oct, 09, 2007
        /// </summary>
        /// HRIn:心率
        public double HRConvertRR(double HRIn)
        {
            if (HRIn <= 0)
                return 0.0;
            else
                return (60 / HRIn);
        }

        /// <summary>
        /// 方法:RRPercent(int THR_RRIn,int CAL_RRIn)
        /// 功能:计算RRIn间期百分比
        /// 创建:Dec, 16, 2007
        /// </summary>
        /// THR_RRIn:阈值设定的RR间期值
        /// CAL_RRIn:计算得到的RR间期值
        public double RRPercent(int THR_RRIn, int CAL_RRIn)
        {
            double Percent = 0;

            if (THR_RRIn <= 0)
            {
                return Percent;
            }
            else
            {
                // The value is positive when the computed interval is shorter than the threshold.
                // A threshold of 1000 with 800 gives 0.2.
                Percent = THR_RRIn - CAL_RRIn;
                Percent /= THR_RRIn;
                return Percent;
            }
        }
        #endregion
        #region  MaxMin   系列
        /// <summary>
        /// 方法:MaxMin(ref short[] DataArray,int DataArrayLen,ref short MaxValue,ref int MaxIndex,ref short MinValue,ref int MinIndex)
        /// 功能:求数组最大值最小值及其位置
        /// 创建:Dec, 16, 2007
        /// </summary>
        /// DataArray:数据数组
        /// DataArrayLen:数据数组长度
        /// MaxValue:最大值
        /// MaxIndex:最大值位置
        /// MinValue:最小值
        /// MinIndex:最小值位置
        public void MaxMin(ref short[] DataArray, int DataArrayLen, ref short MaxValue, ref int MaxIndex, ref short MinValue, ref int MinIndex)
        {
            // For null or empty input all four outputs are left as the caller passed them.
            if (DataArray == null || DataArrayLen <= 0)
            {
            }
            else
            {
                MaxValue = DataArray[0];    //假设参数数组的第0个为最大值
                MaxIndex = 0;
                MinValue = DataArray[0];    //假设参数数组的第0个为最小值
                MinIndex = 0;
                // Strict comparisons keep the earliest index on ties. A new maximum cannot also be
                // a new minimum, so else-if skips no minimum.
                for (int i = 1; i < DataArrayLen; i++)
                {
                    if (MaxValue < DataArray[i])
                    {
                        MaxValue = DataArray[i];
                        MaxIndex = i;
                    }
                    else if (MinValue > DataArray[i])
                    {
                        MinValue = DataArray[i];
                        MinIndex = i;
                    }
                }
            }
        }
        #endregion
        public int difference(int StartIn, int EndIn)
        {
            // The result is negative when EndIn is before StartIn.
            return EndIn - StartIn;
        }
        #endregion
        #endregion
    }
}
