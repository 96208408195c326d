/*
 * Static helpers for the analysis layer. LogWrite and LogAlgTime append text to log files, and
 * both share one busy flag, so only one of them writes at a time. A set of formatters turns dates,
 * times, spans and counts into report strings, all built on the two-digit padding in TimeAdd0.
 * Smaller interop helpers hand objects and byte arrays to unmanaged code, close a window by its
 * title, turn a sample index into a timestamp and read a float from bytes.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using CYTATIX.DECG.LAYER.TYPE.ALG_Type.Enum_Type;

namespace CYTATIX.DECG.LAYER.FUNCTION.WORK.Log
{
    public class Common
    {
        /// <summary>
        /// Busy flag shared by LogWrite and LogAlgTime. It is true while one of them holds the log.
        /// Each writer clears it after its try/catch, so it is released even when the write throws.
        /// </summary>
        static bool islogWrite = false;

        #region 日志
        public static void LogWrite(string myLog)
        {

            // Taken before waiting for the flag, so the folder and hourly file follow the time of
            // the call. A call made just before an hour ends that waits past it still writes to
            // the earlier hour's file, while the timestamp written in the line uses the later
            // time.
            DateTime now = System.DateTime.Now;
            // The flag is tested and set in one atomic step, so only one caller gets through.
            while (System.Threading.Interlocked.Exchange(ref islogWrite, true))
            {
                // Waits a random 200 to 799 ms before trying again. The upper bound of Next is
                // exclusive.
                System.Threading.Thread.Sleep(new Random().Next(200, 800));
            }
            // Any failure to create, open or write the file is swallowed here, so logging never
            // throws to the caller.
            try
            {
                // Month, day and hour are not zero-padded. For example, month 3 gives "3", not
                // "03", and 9 o'clock gives a file name ending "-9.log".
                string path = System.AppDomain.CurrentDomain.BaseDirectory + @"//Log//" + now.Year.ToString() + "-" + now.Month.ToString() + "-" + now.Day.ToString() + "//";
                string filename = now.Year.ToString() + "-" + now.Month.ToString() + "-" + now.Day.ToString() + "-" + now.Hour.ToString() + ".log";
                if (!(System.IO.Directory.Exists(path)))
                    System.IO.Directory.CreateDirectory(path);
                // The stream returned by File.Create is closed at once, so its handle is released
                // before AppendText opens the file.
                if (!(System.IO.File.Exists(path + filename)))
                    System.IO.File.Create(path + filename).Close();

                StreamWriter sw = File.AppendText(path + filename);
                // When the message contains this marker text, a blank line and two rows of 232
                // dashes go into the file first. These separators are not sent to the console.
                if (myLog.Contains("到程序中"))
                {
                    sw.WriteLine("");
                    sw.WriteLine("".PadLeft(232, '-'));
                    sw.WriteLine("".PadLeft(232, '-'));
                }
                // Each line starts with the current time and the process working set in MB. The
                // same text is written to the console and to the file.
                string msg = DateTime.Now.ToString() + "    内存占用 = " + GetProcessUsedMemory().ToString()  + "    ";
                Console.Write(msg);
                Console.WriteLine(myLog);
                sw.Write(msg);
                sw.WriteLine(myLog);
                sw.Flush();
                sw.Close();
                sw.Dispose();
            }
            catch
            {
            }
            islogWrite = false;
        }


        /// <summary>
        /// 写入csv文件，记录算法执行时间
        /// </summary>
        /// <param name="path"></param>  //路径
        /// <param name="filename"></param> //文件名
        /// <param name="isServer"></param> //是否调用中心服务
        /// <param name="type1"></param>      //执行算法编号1
        /// <param name="type1Second"></param> //执行算法执行时间
        /// <param name="type2"></param>      //执行算法编号2
        /// <param name="type2Second"></param> //执行算法执行时间
        /// <param name="type3"></param>      //执行算法编号3
        /// <param name="type3Second"></param> //执行算法执行时间
        /// <param name="type4"></param>      //执行算法编号4
        /// <param name="type4Second"></param> //执行算法执行时间
        public static void LogAlgTime(string path, string filename,string isServer,DECG_ALG_FindQRST type1,string type1Second,DECG_ALG_BeatVX type2, string type2Second,
            DECG_ALG_BeatS type3,string type3Second,DECG_ALG_AF type4,string type4Second,DECG_ALG_ST type5,string type5Second,string softVersion)
        {

            DateTime now = System.DateTime.Now;
            // The flag is tested and set in one atomic step, so only one caller gets through.
            while (System.Threading.Interlocked.Exchange(ref islogWrite, true))
            {
                System.Threading.Thread.Sleep(new Random().Next(200, 800));
            }
            try
            {               
                // path and filename are joined with no separator, so path must end with one.
                if (! Directory.Exists(path))
                    Directory.CreateDirectory(path);
                if (! File.Exists(path + filename))
                    File.Create(path + filename).Close();
                // Each call appends a whole block to the file: a version line, a record time line,
                // a header row and one comma-separated row for each of the five algorithm stages.
                // Values are written as given, with no quoting.
                StreamWriter sw = File.AppendText(path + filename);
                sw.WriteLine("调度层版本号："+ softVersion);
                sw.WriteLine("记录时间："+ DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                sw.WriteLine("名称,算法类型,算法编号,执行时长");
                // An enum's ToString gives the member name, or the number when the value is not a
                // defined member.
                sw.WriteLine($"检波分析,DECG_ALG_FindQRST,{type1.ToString()},{type1Second}");
                sw.WriteLine($"分析室性伪差,DECG_ALG_BeatVX,{type2.ToString()},{type2Second}");
                sw.WriteLine($"室上性,DECG_ALG_BeatS,{type3.ToString()},{type3Second}");
                sw.WriteLine($"房颤,DECG_ALG_AF,{type4.ToString()},{type4Second}");
                sw.WriteLine($"ST,DECG_ALG_ST,{type5.ToString()},{type5Second}");
                sw.Flush();
                sw.Close();
                sw.Dispose();
            }
            catch
            {
            }
            // Releases the busy flag for the next waiting writer.
            islogWrite = false;
        }

        /// <summary>
        /// 获取程序占用内存大小
        /// </summary>
        /// <returns></returns>
        public static double GetProcessUsedMemory()
        {
            double usedMemory = 0;
            // Converts bytes to MB. For example, 52,428,800 bytes gives 50.0.
            usedMemory = (System.Diagnostics.Process.GetCurrentProcess().WorkingSet64) / 1024.0 / 1024.0;
            return usedMemory;
        }
        #endregion

        #region DateTime to String
        /// <summary>
        /// Left-pads with one zero only for values up to 9. So 7 gives "07", 12 gives "12", 100
        /// stays "100", and -5 gives "0-5".
        /// </summary>
        public static string TimeAdd0(int Num)
        {
            if (Num > 9) return Num.ToString();
            return "0" + Num.ToString();
        }

        /// <summary>
        /// 报告书专用，2013/06/06 10:22:33
        /// </summary>
        /// <param name="DT"></param>
        /// <returns></returns>
        public static string Report_DateTime_YMDHMS(DateTime DT)
        {
            // Year is written unpadded and the other parts are padded to two digits, with "/"
            // between date parts.
            return DT.Year.ToString() + "/" +
                TimeAdd0(DT.Month) + "/" +
                TimeAdd0(DT.Day) + " " +
                TimeAdd0(DT.Hour) + ":" +
                TimeAdd0(DT.Minute) + ":" +
                TimeAdd0(DT.Second);
        }
        public static string Report_DateTime_MDHM(DateTime DT)
        {
            return TimeAdd0(DT.Month) + "/" +
                TimeAdd0(DT.Day) + " " +
                TimeAdd0(DT.Hour) + ":" +
                TimeAdd0(DT.Minute); 
        }

        public static string Report_DateTime_HM(DateTime DT)
        {
            return TimeAdd0(DT.Hour) + ":" +
                TimeAdd0(DT.Minute);
        }

        /// <summary>
        /// Whole-hour overload: the minutes are always "00". For example, 8 gives "08:00".
        /// </summary>
        public static string Report_DateTime_HM(int hour)
        {
            return TimeAdd0(hour) + ":" +
                TimeAdd0(0);
        }

        public static string Report_Minute_HM(int Minute)
        {
            // Splits minutes into hours and minutes. For example, 135 gives "02:15". Hours are not
            // capped, so 6000 gives "100:00".
            return TimeAdd0(Minute / 60) + ":" + TimeAdd0(Minute % 60);
        }
        public static string Report_Minute_HM3(int Minute)
        {
            // Same split as Report_Minute_HM, followed by hour and minute unit text instead of a
            // colon.
            return TimeAdd0(Minute / 60) + "小时" + TimeAdd0(Minute % 60) + "分钟";
        }

        public static string Report_Second_HMS(int second)
        {
            // Unpadded parts. For example, 3725 seconds gives 1 hour, 2 minutes and 5 seconds,
            // written as "1时2分5秒".
            return (second / 3600).ToString() + "时" + (second % 3600 / 60).ToString() + "分" + (second % 3600 % 60).ToString() + "秒";
        }

        public static string Report_Second_HMS2(int second)
        {
            // Padded form of the same split. For example, 3725 gives "01:02:05".
            return TimeAdd0(second / 3600) + ":" + TimeAdd0(second % 3600 / 60) + ":" + TimeAdd0(second % 3600 % 60);
        }

        public static string Report_DateTime_YMDH(DateTime DT)
        {
            return DT.Year.ToString() + "/" +
                TimeAdd0(DT.Month) + "/" +
                TimeAdd0(DT.Day) + " " +
                TimeAdd0(DT.Hour) + "时";
        }

        public static string Report_DateTime_YMDHM(DateTime DT)
        {
            return DT.Year.ToString() + "/" +
                TimeAdd0(DT.Month) + "/" +
                TimeAdd0(DT.Day) + " " +
                TimeAdd0(DT.Hour) + ":" +
                TimeAdd0(DT.Minute);
        }

        public static string Report_DateTime_MDHMS(DateTime DT)
        {
            return TimeAdd0(DT.Month) + "/" +
                TimeAdd0(DT.Day) + " " +
                TimeAdd0(DT.Hour) + ":" +
                TimeAdd0(DT.Minute) + ":" +
                TimeAdd0(DT.Second);
        }

        public static string Report_SpanTime_HMS(TimeSpan DT)
        {
            // TotalHours is truncated, so spans longer than a day keep counting hours. For
            // example, 1 day 2:03:04 gives "26:03:04".
            string timeleft = TimeAdd0((int)DT.TotalHours) + ":" + TimeAdd0(DT.Minutes) + ":" + TimeAdd0(DT.Seconds);
            return timeleft;
        }

        public static string Report_DateTime_YMD(DateTime DT)
        {
            return DT.Year.ToString() + "/" +
                 TimeAdd0(DT.Month) + "/" +
                 TimeAdd0(DT.Day);
        }

        public static string Report_DateTime_HMS(DateTime DT)
        {
            return TimeAdd0(DT.Hour) + ":" +
                TimeAdd0(DT.Minute) + ":" +
                TimeAdd0(DT.Second) + "";
        }
        public static string Report_DateTime_YMDHMS2(DateTime DT)
        {
            // Same fields as Report_DateTime_YMDHMS but with "-" between date parts.
            return DT.Year.ToString() + "-" +
                TimeAdd0(DT.Month) + "-" +
                TimeAdd0(DT.Day) + " " +
                TimeAdd0(DT.Hour) + ":" +
                TimeAdd0(DT.Minute) + ":" +
                TimeAdd0(DT.Second);
        }
        //-YMDH
        public static string Report_DateTime_YMDH2(DateTime DT)
        {
            return DT.Year.ToString() + "-" +
                TimeAdd0(DT.Month) + "-" +
                TimeAdd0(DT.Day) + " " +
                TimeAdd0(DT.Hour) +"时";
        }
        public static string Report_DateTime_MDHMS2(DateTime DT)
        {
            return TimeAdd0(DT.Month) + "-" +
                TimeAdd0(DT.Day) + " " +
                TimeAdd0(DT.Hour) + ":" +
                TimeAdd0(DT.Minute) + ":" +
                TimeAdd0(DT.Second) + "";
        }

        public static string Report_DateTime_YMD2(DateTime DT)
        {
            return DT.Year.ToString() + "-" +
                 TimeAdd0(DT.Month) + "-" +
                 TimeAdd0(DT.Day);
        }
        #endregion

        #region 动态参数传递(从WCF到算法)
        /// <summary>
        /// 获取一个对象的内存地址
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static IntPtr GetIntPtr(object obj)
        {
            // Allocates a normal GCHandle, which keeps obj alive until the handle is freed. The
            // pointer returned identifies the handle. GCHandle.FromIntPtr turns it back into the
            // handle, whose Free must be called to release the object.
            GCHandle handle = GCHandle.Alloc(obj);
            return GCHandle.ToIntPtr(handle);
        }
        /// <summary>
        /// 将字节数组中的数据转移到内存中
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static IntPtr BytesToIntptr(byte[] bytes)
        {
            // A null array throws here, before any unmanaged memory is allocated.
            int length = bytes.Length;
            IntPtr iptr = Marshal.AllocHGlobal(length);
            try
            {
                Marshal.Copy(bytes, 0, iptr, length);
                return iptr;
            }
            catch
            {
                // Freed here only when the copy fails; otherwise the caller owns the memory and
                // frees it with Marshal.FreeHGlobal once the algorithm is done with it.
                Marshal.FreeHGlobal(iptr);
                throw;
            }
        }
        #endregion

        #region 执行程序初始化
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Passing null as lpClassName matches windows of any class.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        /// <summary>
        /// Standard Windows message that asks a window to close.
        /// </summary>
        public const int WM_CLOSE = 0x0010;


        /// <summary>
        /// 关界面
        /// </summary>
        /// <param name="message"></param>
        public static void CloseWindow(string message)
        {
            // Any exception from the lookup or the post is swallowed.
            try
            {
                // Only the first top-level window whose title equals message exactly is found and
                // closed.
                IntPtr ptrWnd = FindWindow(null, message);   // 根据窗口标题找到窗口
                if (ptrWnd != IntPtr.Zero)
                {
                    // PostMessage returns at once, without waiting for the window to close.
                    PostMessage(ptrWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                }
            }
            catch
            {
            }

        }

        #endregion

        public static DateTime IndexToDateTime(int Rpos,float sample,DateTime startTime)
        {
            // Converts a sample index to milliseconds at the given sample rate and truncates to a
            // whole number. For example, index 500 at 250 Hz gives 2000 ms after startTime.
            long time = (long)(Rpos * 1000d / sample);     //索引转时间 ms
            DateTime dt = startTime.AddMilliseconds(time);
            return dt;
        }

        public static float BytesToFloat(byte[] bytes,int index)
        {
            // Reads the four bytes starting at index in the machine's byte order. index plus 4
            // must not pass the array's end.
            float value = System.BitConverter.ToSingle(bytes, index);
            return value;
        }
    }
}
