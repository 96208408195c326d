/*
 * Checks two work classes: one fills doctor-defined arrhythmia threshold groups with defaults and
 * reads their re-analysis and cancel switches, the other reads samples out of a flat ECG buffer.
 * The ECG buffer holds whole leads one after another, and lead and sample numbers are 1-based
 * throughout. TwoLeads builds a small two-lead record for the ECG tests. That record is used to
 * check single samples, spans, per-lead picks, max/min scans, wave amplitude and ST values. Other
 * tests check how reversed spans, zero AD and out-of-range points are handled.
 */
using System;
using CYTATIX.DECG.LAYER.FUNCTION.WORK;
using CYTATIX.DECG.LAYER.TYPE;
using Xunit;

namespace CYTATIX.DECG.LAYER.FUNCTION.WORK.Tests
{
    public class DoctorDataAndEcgDataTests
    {
        private readonly clsDECGLayerFunctionWork_clsDECGTypeDoctorDataDefineInformation doctor = new clsDECGLayerFunctionWork_clsDECGTypeDoctorDataDefineInformation();
        /// <summary>
        /// Shared by TwoLeads and every ECG test, which hand it buffers to allocate, read and scan.
        /// </summary>
        private readonly clsDECGLayerFunctionWork_clsDECGTypeECGDataInformation ecg = new clsDECGLayerFunctionWork_clsDECGTypeECGDataInformation();

        [Fact]
        public void DoctorDefaults_FillEveryGroupAndReadTheSwitches()
        {
            var st = new clsDECGTypeDoctorDataDefineArrhythmiaST();
            var af = new clsDECGTypeDoctorDataDefineArrhythmiaAf();
            var s = new clsDECGTypeDoctorDataDefineArrhythmiaS();
            var v = new clsDECGTypeDoctorDataDefineArrhythmiaV();
            var n = new clsDECGTypeDoctorDataDefineArrhythmiaN();
            var hr = new clsDECGTypeDoctorDataDefineArrhythmiaHR();
            var rr = new clsDECGTypeDoctorDataDefineArrhythmiaRR();
            var rule = new clsDECGTypeDoctorDataDefineRule();
            // Each init method fills the group passed by ref with its default thresholds; the
            // assertions below check one or more values from each group.
            doctor.LayerFunctionWork_DECGMainInit_clsDECGTypeDoctorDataDefineInformation_DefineArrhythmiaST(ref st);
            doctor.LayerFunctionWork_DECGMainInit_clsDECGTypeDoctorDataDefineInformation_DefineArrhythmiaAf(ref af);
            doctor.LayerFunctionWork_DECGMainInit_clsDECGTypeDoctorDataDefineInformation_DefineArrhythmiaS(ref s);
            doctor.LayerFunctionWork_DECGMainInit_clsDECGTypeDoctorDataDefineInformation_DefineArrhythmiaV(ref v);
            doctor.LayerFunctionWork_DECGMainInit_clsDECGTypeDoctorDataDefineInformation_DefineArrhythmiaN(ref n);
            doctor.LayerFunctionWork_DECGMainInit_clsDECGTypeDoctorDataDefineInformation_DefineArrhythmiaHR(ref hr);
            doctor.LayerFunctionWork_DECGMainInit_clsDECGTypeDoctorDataDefineInformation_DefineArrhythmiaRR(ref rr);
            doctor.LayerFunctionWork_DECGMainInit_clsDECGTypeDoctorDataDefineInformation_DefineRule(ref rule);

            Assert.Equal(60, st.STTimeNum);
            Assert.Equal(0.8, st.STBeatNumPersent);
            Assert.Equal(12, st.STMVHigh.Length);
            Assert.Equal(0.25, st.STMVHigh[7]);
            Assert.Equal(-0.05, st.STMVLow[6]);
            Assert.Equal(12, af.BeatCountMin);
            Assert.Equal(0.70, s.SRRPercentageMax);
            Assert.Equal(800, v.DefineArrhythmiaBaseARRHY.ARRHYRRMax);
            Assert.Equal(3000, v.DefineArrhythmiaBaseESCAPEBEAT.ESCAPEBEAT_Max);
            Assert.Equal(100, n.NTACHYHRMin);
            Assert.Equal(500, hr.AHRArrhythmiaSumMax);
            Assert.Equal(3000, rr.ASY_Min);
            Assert.Equal(1, rule.ReAnalysisPersonNOChange);

            // AF starts with both switches off; S and RR always answer true.
            Assert.False(doctor.LayerFunctionWork_DefineArrhythmiaAf_ReAnalysisPersonNOChange(af));
            Assert.False(doctor.LayerFunctionWork_DefineArrhythmiaAf_CancelPersonNOChange(af));
            Assert.True(doctor.LayerFunctionWork_DefineArrhythmiaS_ReAnalysisPersonNOChange(s));
            Assert.True(doctor.LayerFunctionWork_DefineArrhythmiaRR_ReAnalysisPersonNOChange(rr));
        }

        [Fact]
        public void AfSwitches_OnlyTheValueOneEnables()
        {
            var af = new clsDECGTypeDoctorDataDefineArrhythmiaAf { ReAnalysisPersonNOChange = 1, CancelPersonNOChange = 1 };
            Assert.True(doctor.LayerFunctionWork_DefineArrhythmiaAf_ReAnalysisPersonNOChange(af));
            Assert.True(doctor.LayerFunctionWork_DefineArrhythmiaAf_CancelPersonNOChange(af));
            // Any value other than 1, whether above or below it, turns each switch off again.
            af.ReAnalysisPersonNOChange = 2;
            af.CancelPersonNOChange = -1;
            Assert.False(doctor.LayerFunctionWork_DefineArrhythmiaAf_ReAnalysisPersonNOChange(af));
            Assert.False(doctor.LayerFunctionWork_DefineArrhythmiaAf_CancelPersonNOChange(af));
        }

        /// <summary> Two leads of five samples: lead 1 is 10,20,30,40,50 and lead 2 is -1..-5; 200 AD units a mV. </summary>
        private clsDECGTypeECGDataInformation TwoLeads()
        {
            // DECGLength is samples per lead, so the buffer gets 10 = 5 samples × 2 leads from the
            // init method before it is indexed.
            var data = new clsDECGTypeECGDataInformation { DECGLength = 5, LeadNum = 2, AD = 200 };
            ecg.LayerFunctionWork_DECGMainInit_clsDECGTypeECGDataInformation_ListDECGData(ref data.ListDECGData, 10);
            // Lead 1 fills indices 0..4 and lead 2 indices 5..9.
            for (int k = 0; k < 5; k++)
            {
                data.ListDECGData[k] = (short)(10 * (k + 1));
                data.ListDECGData[5 + k] = (short)-(k + 1);
            }
            return data;
        }

        [Fact]
        public void EcgSamples_ReadSampleSpanLeadsAndMaxMin()
        {
            var data = TwoLeads();
            Assert.Equal(10, data.ListDECGData.Length);

            short one = 0;
            // Lead 2, sample 3 is index (2 − 1) × 5 + (3 − 1) = 7, which holds -3.
            ecg.LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData(ref data.ListDECGData, 5, 2, 3, ref one);
            Assert.Equal(-3, one);

            short[] span = null;
            // Lead 1, samples 2 to 4 inclusive; the call creates the output array itself.
            ecg.LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData(ref data.ListDECGData, 5, 1, 2, 4, ref span);
            Assert.Equal(new short[] { 20, 30, 40 }, span);

            short[] everyLead = new short[2];
            // Given only a sample number, the call takes that sample from each of the 2 leads in
            // lead order.
            ecg.LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData(ref data.ListDECGData, 5, 2, 5, ref everyLead);
            Assert.Equal(new short[] { 50, -5 }, everyLead);

            int[] leads = { 2, 1 };
            short[] packed = new short[2];
            // The output follows the order of the leads array, so lead 2's first sample comes
            // before lead 1's.
            ecg.LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData(ref data.ListDECGData, 5, 2, 1, ref leads, ref packed);
            Assert.Equal(new short[] { -1, 10 }, packed);

            short max = 0, min = 0;
            // Scans lead 2, samples 2..4 (-2, -3, -4); true means the span was scanned.
            Assert.True(ecg.LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData_MaxMin(ref data.ListDECGData, 5, 2, 2, 4, ref max, ref min));
            Assert.Equal(-2, max);
            Assert.Equal(-4, min);
        }

        [Fact]
        public void EcgSamples_ReversedSpansLeaveOutputsAndTwelveLeadSlotsByLeadNumber()
        {
            var data = TwoLeads();
            short[] span = { 7 };
            // An end two before the start leaves the output as it was, but one before (4 to 3)
            // yields an empty array.
            ecg.LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData(ref data.ListDECGData, 5, 1, 4, 2, ref span);
            Assert.Equal(new short[] { 7 }, span);
            ecg.LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData(ref data.ListDECGData, 5, 1, 4, 3, ref span);
            Assert.Empty(span);

            short max = 99, min = -99;
            // A reversed span gives false and leaves max and min untouched; a span of one sample
            // gives that sample as both.
            Assert.False(ecg.LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData_MaxMin(ref data.ListDECGData, 5, 1, 4, 2, ref max, ref min));
            Assert.Equal(99, max);
            Assert.Equal(-99, min);
            Assert.True(ecg.LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData_MaxMin(ref data.ListDECGData, 5, 1, 3, 3, ref max, ref min));
            Assert.Equal(30, max);
            Assert.Equal(30, min);

            // The slot is the lead number less one; slots of leads not asked for keep their values.
            int[] leads = { 2 };
            short[] twelve = new short[12];
            twelve[0] = 123;
            ecg.LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData12(ref data.ListDECGData, 5, 12, 4, ref leads, ref twelve);
            Assert.Equal(123, twelve[0]);
            // -4 is lead 2's sample 4.
            Assert.Equal(-4, twelve[1]);

            // A negative length keeps the old buffer.
            short[] buffer = data.ListDECGData;
            ecg.LayerFunctionWork_DECGMainInit_clsDECGTypeECGDataInformation_ListDECGData(ref buffer, -1);
            Assert.Same(data.ListDECGData, buffer);
        }

        [Fact]
        public void WaveMeasures_AmplitudeInMicrovoltsAndStValue()
        {
            var data = TwoLeads();
            // Lead 1 over samples 1..5 runs from 10 to 50 AD units: 40 / 200 mV = 200 uV.
            Assert.Equal(200, ecg.WaveMV(ref data, 1, 1, 5));
            // The result is the second point's sample less the first's on that lead: 50 − 20 = 30
            // on lead 1, and -3 − (-1) = -2 on lead 2.
            Assert.Equal(30, ecg.STValue(ref data, 1, 2, 5));
            Assert.Equal(-2, ecg.STValue(ref data, 2, 1, 3));
        }

        [Fact]
        public void WaveMeasures_GiveZeroOnFailedScanNoAdOrPointsOutsideTheData()
        {
            var data = TwoLeads();
            // From 5 back to 1 the max/min scan fails, so the amplitude is 0; with AD at 0 the
            // result is also 0 rather than a division by zero.
            Assert.Equal(0, ecg.WaveMV(ref data, 1, 5, 1));
            data.AD = 0;
            Assert.Equal(0, ecg.WaveMV(ref data, 1, 1, 5));

            // Lead 0, lead 3 of a two-lead record, point 0 and point 6 past the 5 samples all give
            // 0.
            Assert.Equal(0, ecg.STValue(ref data, 0, 1, 2));
            Assert.Equal(0, ecg.STValue(ref data, 3, 1, 2));
            Assert.Equal(0, ecg.STValue(ref data, 1, 0, 2));
            Assert.Equal(0, ecg.STValue(ref data, 1, 1, 6));
        }
    }
}
