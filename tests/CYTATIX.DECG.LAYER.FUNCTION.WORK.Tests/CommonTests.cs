/*
 * Checks the static helpers shared by clsFunction, aliased Function, and Common. These cover
 * report time texts, which both classes must produce alike, zero padding, and sample and time
 * conversions with their guards for zero or negative input. They also cover MaxMin, the hourly log
 * file, the algorithm timing table, native hand-off of pinned objects and unmanaged bytes, and
 * closing windows by title. The log test writes to the real log folder under
 * AppContext.BaseDirectory and finds its own lines by a fresh GUID. The window tests start
 * xmessage processes and need an X display.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using CYTATIX.DECG.LAYER.FUNCTION.WORK;
using CYTATIX.DECG.LAYER.FUNCTION.WORK.Log;
using CYTATIX.DECG.LAYER.TYPE.ALG_Type.Enum_Type;
using CYTATIX.DECG.LAYER.TYPE.UI.Struct_Type;
using Xunit;
using Function = CYTATIX.DECG.LAYER.FUNCTION.WORK.clsDECGLayerFunctionWork_clsFunction;

namespace CYTATIX.DECG.LAYER.FUNCTION.WORK.Tests
{
    public class CommonTests
    {
        private readonly Function function = new Function();

        [Fact]
        public void ReportTimes_BothClassesGiveTheSameTexts()
        {
            var at = new DateTime(2013, 6, 6, 10, 2, 3);
            // The span is 1 day, 2 h, 5 min and 3 s, which the span text shows as 26:05:03, with
            // the day folded into the hours.
            var span = new TimeSpan(1, 2, 5, 3);
            // Each row gives the Function text, the Common text and the expected text: 125 min is
            // 02:05, 135 min is 2 h 15 min, 3725 s is 1 h 2 min 5 s, and HM(9) reads 9 as an hour.
            var texts = new (string, string, string)[]
            {
                (Function.Report_DateTime_YMDHMS(at), Common.Report_DateTime_YMDHMS(at), "2013/06/06 10:02:03"),
                (Function.Report_DateTime_MDHM(at), Common.Report_DateTime_MDHM(at), "06/06 10:02"),
                (Function.Report_DateTime_HM(at), Common.Report_DateTime_HM(at), "10:02"),
                (Function.Report_DateTime_HM(9), Common.Report_DateTime_HM(9), "09:00"),
                (Function.Report_Minute_HM(125), Common.Report_Minute_HM(125), "02:05"),
                (Function.Report_Minute_HM3(135), Common.Report_Minute_HM3(135), "02小时15分钟"),
                (Function.Report_Second_HMS(3725), Common.Report_Second_HMS(3725), "1时2分5秒"),
                (Function.Report_Second_HMS2(3725), Common.Report_Second_HMS2(3725), "01:02:05"),
                (Function.Report_DateTime_YMDH(at), Common.Report_DateTime_YMDH(at), "2013/06/06 10时"),
                (Function.Report_DateTime_YMDHM(at), Common.Report_DateTime_YMDHM(at), "2013/06/06 10:02"),
                (Function.Report_DateTime_MDHMS(at), Common.Report_DateTime_MDHMS(at), "06/06 10:02:03"),
                (Function.Report_SpanTime_HMS(span), Common.Report_SpanTime_HMS(span), "26:05:03"),
                (Function.Report_DateTime_YMD(at), Common.Report_DateTime_YMD(at), "2013/06/06"),
                (Function.Report_DateTime_HMS(at), Common.Report_DateTime_HMS(at), "10:02:03"),
                (Function.Report_DateTime_YMDHMS2(at), Common.Report_DateTime_YMDHMS2(at), "2013-06-06 10:02:03"),
                (Function.Report_DateTime_YMDH2(at), Common.Report_DateTime_YMDH2(at), "2013-06-06 10时"),
                (Function.Report_DateTime_MDHMS2(at), Common.Report_DateTime_MDHMS2(at), "06-06 10:02:03"),
                (Function.Report_DateTime_YMD2(at), Common.Report_DateTime_YMD2(at), "2013-06-06"),
            };
            foreach (var (fromFunction, fromCommon, expected) in texts)
            {
                Assert.Equal(expected, fromFunction);
                Assert.Equal(expected, fromCommon);
            }
        }

        [Fact]
        public void TimeAdd0_PadsOnlyZeroToNine()
        {
            // Both classes are checked: values below 10 gain a leading 0, -5 included, while 10
            // and 123 stay as they are.
            foreach (Func<int, string> pad in new Func<int, string>[] { Function.TimeAdd0, Common.TimeAdd0 })
            {
                Assert.Equal("00", pad(0));
                Assert.Equal("09", pad(9));
                Assert.Equal("10", pad(10));
                Assert.Equal("123", pad(123));
                Assert.Equal("0-5", pad(-5));
            }
        }

        [Fact]
        public void Playback_HeartRateAndTimeOfASampleIndex()
        {
            var beats = new List<HeartBeatInfo> { new HeartBeatInfo { Interval = 200 }, new HeartBeatInfo { Interval = 300 } };
            // 500 samples at 250 Hz are 2 s for two beats: 60 per minute.
            Assert.Equal(60, Function.GetHrByHeartBeatList(beats, 250));
            // 500 samples at 250 Hz are 2 s after the start time.
            Assert.Equal(new DateTime(2020, 1, 1, 0, 0, 2), Common.IndexToDateTime(500, 250, new DateTime(2020, 1, 1)));
            // 45000 samples at 250 Hz are 180 s, which is 3 minutes.
            Assert.Equal(3, Function.indexToMinute(45000, 250));
            // Expected to be true on the host the tests run on.
            Assert.True(Function.GetIsWindow());
        }

        [Fact]
        public void Conversions_ResultsAndTheirGuards()
        {
            // An empty beat list gives a rate of 0.
            Assert.Equal(0, Function.GetHrByHeartBeatList(new List<HeartBeatInfo>(), 250));
            // 300 samples at 500 Hz last 600 ms, and a negative count gives 0.
            Assert.Equal(600, Function.IntervalToMs(300, 500));
            Assert.Equal(0, Function.IntervalToMs(-300, 500));
            // 1234 ms at 500 Hz are 617 samples, and 617 samples convert back to 1234 ms; a rate
            // of 0 gives 0 seconds.
            Assert.Equal(617, function.InitivalTimeNum(1234, 500));
            Assert.Equal(1234, function.InitivalTimeMS(617, 500));
            Assert.Equal(0.0, function.InitivalTimeS(617, 0));
            // 500 over 200 is 2.5, and a divisor of 0 gives 0.
            Assert.Equal(2.5, function.MV(500, 200));
            Assert.Equal(0.0, function.MV(500, 0));
            Assert.Equal(3, function.MMV(1, 400));
            Assert.Equal(0, function.MMV(500, 0));
            // An RR of 0.75 s is 60 / 0.75 = 80 per minute, and 80 converts back to 0.75; inputs
            // of 0 and below give 0.
            Assert.Equal(80.0, function.RRConvertHR(0.75));
            Assert.Equal(0.0, function.RRConvertHR(0));
            Assert.Equal(0.75, function.HRConvertRR(80));
            Assert.Equal(0.0, function.HRConvertRR(-1));
            // (1000 - 800) / 1000 = 0.2, and a first value of 0 gives 0.
            Assert.Equal(0.2, function.RRPercent(1000, 800));
            Assert.Equal(0.0, function.RRPercent(0, 800));
            // The result is the second argument minus the first: 3 - 10 = -7.
            Assert.Equal(-7, function.difference(10, 3));
            // One leading byte moves the float to offset 1, which is where it is read.
            Assert.Equal(1.5f, Common.BytesToFloat(new byte[] { 9 }.Concat(BitConverter.GetBytes(1.5f)).ToArray(), 1));

            short[] data = { 3, 9, -2, 9, -2 };
            short max = 0, min = 0;
            int maxIndex = -1, minIndex = -1;
            // Ties keep the first position: 9 is at 1 and 3, -2 is at 2 and 4, and the indices
            // come back as 1 and 2.
            function.MaxMin(ref data, data.Length, ref max, ref maxIndex, ref min, ref minIndex);
            Assert.Equal((9, 1, -2, 2), (max, maxIndex, min, minIndex));
            short[] empty = new short[0];
            max = 77;
            // With length 0 the outputs keep what they held: 77 set just above, and index 1 from
            // the previous call.
            function.MaxMin(ref empty, 0, ref max, ref maxIndex, ref min, ref minIndex);
            Assert.Equal((77, 1), (max, maxIndex));
        }

        [Fact]
        public void Logging_HourlyLogFileAlgorithmTimesAndMemory()
        {
            DateTime now = DateTime.Now;
            string day = now.Year + "-" + now.Month + "-" + now.Day;
            // The log has a folder per day and a file per hour, named from the year, month, day
            // and hour without zero padding.
            string file = Path.Combine(AppContext.BaseDirectory, "Log", day, day + "-" + now.Hour + ".log");
            string mark = Guid.NewGuid().ToString();

            Common.LogWrite("plain " + mark);
            Common.LogWrite("到程序中 " + mark);
            List<string> lines = File.ReadAllLines(file).ToList();
            int plain = lines.FindIndex(l => l.EndsWith("plain " + mark));
            Assert.True(plain >= 0);
            // The plain message's line also carries the memory figure.
            Assert.Contains("内存占用 = ", lines[plain]);
            // The marker text comes after a blank line and two rules.
            Assert.Equal(new[] { "", new string('-', 232), new string('-', 232) }, lines.Skip(plain + 1).Take(3));
            Assert.EndsWith("到程序中 " + mark, lines[plain + 4]);

            // The folder ends with a separator, since the CSV is read back as folder plus file
            // name.
            string folder = Path.Combine(Path.GetTempPath(), "decg-alg-" + mark) + Path.DirectorySeparatorChar;
            Common.LogAlgTime(folder, "alg.csv", "0", (DECG_ALG_FindQRST)1, "1.5", (DECG_ALG_BeatVX)2, "2.5", (DECG_ALG_BeatS)3, "3.5", (DECG_ALG_AF)4, "4.5", (DECG_ALG_ST)5, "5.5", "V1");
            Common.LogAlgTime(folder, "alg.csv", "0", (DECG_ALG_FindQRST)1, "0.5", (DECG_ALG_BeatVX)2, "2.5", (DECG_ALG_BeatS)3, "3.5", (DECG_ALG_AF)4, "4.5", (DECG_ALG_ST)5, "5.5", "V2");
            string[] rows = File.ReadAllLines(folder + "alg.csv");
            // The folder is deleted before the asserts, so it is removed even when one of them
            // fails.
            Directory.Delete(folder, true);
            // Each call writes eight rows to the same file: version, record time, header and one
            // row per algorithm. The second call's first algorithm row is therefore row 11.
            Assert.Equal(16, rows.Length);
            Assert.Equal("调度层版本号：V1", rows[0]);
            Assert.StartsWith("记录时间：", rows[1]);
            Assert.Equal("名称,算法类型,算法编号,执行时长", rows[2]);
            Assert.Equal("检波分析,DECG_ALG_FindQRST,1,1.5", rows[3]);
            Assert.Equal("ST,DECG_ALG_ST,5,5.5", rows[7]);
            Assert.Equal("检波分析,DECG_ALG_FindQRST,1,0.5", rows[11]);

            // Only a broad range is checked, since the figure depends on the process.
            Assert.InRange(Common.GetProcessUsedMemory(), 1.0, 1024 * 1024);
        }

        [Fact]
        public void NativeHandOff_PinnedObjectAndBytesInUnmanagedMemory()
        {
            var data = new List<int> { 4, 5 };
            // The handle is expected to be a GCHandle turned into an IntPtr, and the test frees it
            // itself.
            IntPtr handle = Common.GetIntPtr(data);
            GCHandle pinned = GCHandle.FromIntPtr(handle);
            Assert.Same(data, pinned.Target);
            pinned.Free();

            byte[] bytes = Enumerable.Range(1, 64).Select(i => (byte)i).ToArray();
            // The copy in unmanaged memory is freed with FreeHGlobal below, so the caller owns it.
            IntPtr memory = Common.BytesToIntptr(bytes);
            // Other allocations must not reuse the block while the caller holds it.
            IntPtr other = Marshal.AllocHGlobal(64);
            Marshal.Copy(new byte[64], 0, other, 64);
            byte[] back = new byte[64];
            Marshal.Copy(memory, back, 0, 64);
            Marshal.FreeHGlobal(other);
            Marshal.FreeHGlobal(memory);
            Assert.Equal(bytes, back);
        }

        /// <summary> An xmessage window with the given title, on the X display the tests run under. </summary>
        private static Process Window(string title)
        {
            // xmessage is started directly with its title set by -title, which needs an X display.
            return Process.Start(new ProcessStartInfo("xmessage", new[] { "-title", title, "DECG close test" }) { RedirectStandardOutput = true });
        }

        [Theory]
        [InlineData("decg-")]
        [InlineData("心电提示-")]   // the system's windows carry Chinese titles
        public void CloseWindow_ClosesTheWindowWithThatTitleOnly(string prefix)
        {
            // A fresh GUID keeps the title unique, so only windows from this test can match.
            string title = prefix + Guid.NewGuid().ToString("N");
            using Process target = Window(title);
            using Process bystander = Window(title + "-other");
            try
            {
                // The window may not be mapped yet: ask again until it goes, for 10 s at most.
                for (int i = 0; i < 50 && !target.HasExited; i++)
                {
                    Common.CloseWindow(title);
                    target.WaitForExit(200);
                }
                Assert.True(target.HasExited);

                Common.CloseWindow("decg-no-such-window");
                // The bystander's title starts with the target's title, yet it is still open after
                // 500 ms, so closing matches the whole title, not a prefix.
                Assert.False(bystander.WaitForExit(500));
            }
            finally
            {
                // Windows still open are killed so no xmessage process outlives the test.
                if (!target.HasExited) target.Kill();
                if (!bystander.HasExited) bystander.Kill();
            }
        }
    }
}
