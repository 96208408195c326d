/*
 * Drives the ECG layer end to end on made-up data. It fills a two-lead sample buffer and reads a
 * short span, an amplitude and an ST value from it. It then builds one beat record and gives it a
 * QRS class, sorts two arrhythmia events by heart rate, asks which beats a bigeminy covers, and
 * prints a formatted time and duration. Buffers and records that start null go in by ref, and the
 * code relies on the calls filling them.
 */
using System;
using System.Collections.Generic;
using CYTATIX.DECG.LAYER.FUNCTION.WORK;
using CYTATIX.DECG.LAYER.FUNCTION.WORK.Log;
using CYTATIX.DECG.LAYER.TYPE;

namespace DECGExample
{
    /// <summary> Uses the layer as the other layers of the system do, on data it makes itself. </summary>
    public static class Program
    {
        public static void Main()
        {
            // A two-lead buffer of 1000 samples a lead at 200 AD units a mV: lead 1 a slow wave, lead 2 its half.
            var ecgWork = new clsDECGLayerFunctionWork_clsDECGTypeECGDataInformation();
            // The buffer is lead-major, so lead 2 begins at index DECGLength = 1000 and the whole
            // array needs 1000 × 2 = 2000 elements.
            var ecg = new clsDECGTypeECGDataInformation { DECGLength = 1000, LeadNum = 2, AD = 200 };
            // Must run before the loop below, which writes up to index 1999 of ListDECGData and so
            // relies on the array being at least 2000 long.
            ecgWork.LayerFunctionWork_DECGMainInit_clsDECGTypeECGDataInformation_ListDECGData(ref ecg.ListDECGData, ecg.DECGLength * ecg.LeadNum);
            for (int k = 0; k < ecg.DECGLength; k++)
            {
                // 300·sin(k/40) swings between −300 and 300 AD units, which at 200 units per mV is
                // ±1.5 mV; one cycle takes 2π·40 ≈ 251 samples.
                ecg.ListDECGData[k] = (short)(300 * Math.Sin(k / 40.0));
                // Integer division truncates toward zero, so 299 becomes 149 and −299 becomes
                // −149.
                ecg.ListDECGData[ecg.DECGLength + k] = (short)(ecg.ListDECGData[k] / 2);
            }
            short[] span = null;
            // span starts null and is printed on the next line, so the code relies on this call
            // filling it with lead 1's samples from 60 to 64.
            ecgWork.LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData(ref ecg.ListDECGData, ecg.DECGLength, 1, 60, 64, ref span);
            Console.WriteLine("lead 1, samples 60..64: " + string.Join(", ", span));
            Console.WriteLine("lead 1 amplitude over samples 1..300: " + ecgWork.WaveMV(ref ecg, 1, 1, 300) + " uV");
            Console.WriteLine("lead 2 ST value, base 10, T point 60: " + ecgWork.STValue(ref ecg, 2, 10, 60));

            // A beat record at sample 420, with the detector's QRS class mapped onto it.
            var beatWork = new clsDECGLayerFunctionWork_clsDECGTypeBeat();
            clsDECGTypeBeat beat = null;
            beatWork.LayerFunctionWork_DECGMainInit_clsDECGTypeBeat(ref beat, ecg.LeadNum);
            beat.BeatWaveZH.BeatPosition = 420;
            // enumQrsType.Normal has the value 1; the beat goes in by ref and its BeatType is read
            // back on the next line.
            new clsDECGLayerFunctionWork_clsDECGTypeBeat_QRSINFO().Rlt2Type_Rlt4Type(enumQrsType.Normal, false, ref beat);
            Console.WriteLine("beat at 420: type " + TYPECONFINE_4_0.GetRlt4_0_Type1(beat.BeatType.BeatType)
                + ", normal " + TYPECONFINE_4_0.isN(beat.BeatType.BeatType) + ", ventricular " + TYPECONFINE_4_0.isV(beat.BeatType.BeatType));

            // Arrhythmia events sorted by heart rate, and the beats that a bigeminy marks.
            var eventWork = new clsDECGLayerFunctionWork_clsDECGTypeArrhythmiaEvent();
            var events = new List<clsDECGTypeArrhythmiaEvent>
            {
                new clsDECGTypeArrhythmiaEvent { Hr = 96, BeatStart = 40, BeatEnd = 47 },
                new clsDECGTypeArrhythmiaEvent { Hr = 72, BeatStart = 10, BeatEnd = 17 },
            };
            // After the ascending sort the HR 72 event, beats 10..17, prints before the HR 96 one.
            eventWork.LayerFunctionWork_clsDECGTypeArrhythmiaEvent_Sort_HRAsc(ref events);
            foreach (var arrhythmiaEvent in events)
            {
                Console.WriteLine("event HR " + arrhythmiaEvent.Hr + ": beats " + arrhythmiaEvent.BeatStart + ".." + arrhythmiaEvent.BeatEnd);
            }
            // The rhythm type is stored as a short: 现行现行二联律 is 9 in enumArrhythmiaTypeDefine.
            var arrhythmias = new List<clsDECGTypeArrhythmia>
            {
                new clsDECGTypeArrhythmia { ArrhythmiaType = (short)enumArrhythmiaTypeDefine.现行现行二联律, ArrhythmiaEvent = events.ToArray() },
            };
            List<int> beats = null;
            eventWork.LayerFunctionWork_clsDECGTypeArrhythmiaEvent_ArrhythmiaBeatIndex(enumArrhythmiaTypeDefine.现行现行二联律, ref arrhythmias, ref beats);
            Console.WriteLine("bigeminy beats: " + string.Join(", ", beats));

            // 86399 seconds is 23 h 59 min 59 s, one second short of a full day.
            Console.WriteLine("report time: " + Common.Report_DateTime_YMDHMS(new DateTime(2024, 3, 5, 8, 7, 6))
                + ", recorded " + Common.Report_Second_HMS2(86399));
        }
    }
}
