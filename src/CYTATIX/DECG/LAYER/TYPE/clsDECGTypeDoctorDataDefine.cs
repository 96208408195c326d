/*
 * Holds the doctor's thresholds for rhythm analysis as plain data, in classes grouped by topic:
 * ST, atrial fibrillation, supraventricular, ventricular with its two sub-settings, sinus, heart
 * rate, RR interval and a general rule. No class has behaviour. Number fields read 0 and the ST
 * limit arrays stay null until filled, except that the ventricular class creates its two
 * sub-setting objects with itself. Most topics carry an int whose name ends in
 * ReAnalysisPersonNOChange next to their limits.
 */
namespace CYTATIX.DECG.LAYER.TYPE
{
    /// <summary> 医生设定--ST </summary>
    public class clsDECGTypeDoctorDataDefineArrhythmiaST
    {
        public int STTimeNum;
        /// <summary> 比例（0.8 = 80%） </summary>
        public double STBeatNumPersent;
        /// <summary> 各导联上限（mV），每导联一个 </summary>
        public double[] STMVHigh;
        /// <summary> 各导联下限（mV），每导联一个 </summary>
        public double[] STMVLow;
        public int STReAnalysisPersonNOChange;
    }

    /// <summary> 医生设定--房颤 </summary>
    public class clsDECGTypeDoctorDataDefineArrhythmiaAf
    {
        public int AlgorithmType;
        public int BeatCountNeed;
        public int BeatCountMin;
        public int ArrhythmiaCountNeed;
        public int CancelPersonNOChange;
        public int ReAnalysisPersonNOChange;
        public int AfBeatNum;
        public int AfReAnalysisPersonNOChange;
    }

    /// <summary> 医生设定--室上性 </summary>
    public class clsDECGTypeDoctorDataDefineArrhythmiaS
    {
        /// <summary>
        /// Unlike the int limits elsewhere, the two SRR bounds are doubles and can hold fractions.
        /// </summary>
        public int SARRHYBeatNum;
        public double SRRPercentageMin;
        public double SRRPercentageMax;
        public int SARRHYReAnalysisPersonNOChange;
    }

    /// <summary> 医生设定--室性，两个子设定随对象一起建立 </summary>
    public class clsDECGTypeDoctorDataDefineArrhythmiaV
    {
        public int RONT;
        /// <summary>
        /// Created with the parent, so DefineArrhythmiaBaseARRHY and DefineArrhythmiaBaseESCAPEBEAT
        /// are never null on a fresh object.
        /// </summary>
        public clsDECGTypeDoctorDataDefineArrhythmiaBaseARRHY DefineArrhythmiaBaseARRHY = new clsDECGTypeDoctorDataDefineArrhythmiaBaseARRHY();
        public clsDECGTypeDoctorDataDefineArrhythmiaBaseESCAPEBEAT DefineArrhythmiaBaseESCAPEBEAT = new clsDECGTypeDoctorDataDefineArrhythmiaBaseESCAPEBEAT();
    }

    /// <summary> 医生设定--室性心律不齐 </summary>
    public class clsDECGTypeDoctorDataDefineArrhythmiaBaseARRHY
    {
        public int ARRHYRRMax;
        public int ARRHYReAnalysisPersonNOChange;
    }

    /// <summary> 医生设定--逸搏 </summary>
    public class clsDECGTypeDoctorDataDefineArrhythmiaBaseESCAPEBEAT
    {
        /// <summary>
        /// Two limits with their own flags, plus a BREADY flag that has no limit field here.
        /// </summary>
        public int ESCAPEBEAT_ACCMax;
        public int ESCAPEBEAT_ACCReAnalysisPersonNOChange;
        public int ESCAPEBEAT_Max;
        public int ESCAPEBEAT_ReAnalysisPersonNOChange;
        public int ESCAPEBEAT_BREADYReAnalysisPersonNOChange;
    }

    /// <summary> 医生设定--窦性 </summary>
    public class clsDECGTypeDoctorDataDefineArrhythmiaN
    {
        /// <summary>
        /// NASY pairs a limit with a flag; TACHY, BRADY and ARRHY each add a beat count between
        /// limit and flag.
        /// </summary>
        public int NASY_Min;
        public int NASYReAnalysisPersonNOChange;
        public int NTACHYHRMin;
        public int NTACHYBeatNum;
        public int NTACHYReAnalysisPersonNOChange;
        public int NBRADYHRMax;
        public int NBRADYBeatNum;
        public int NBRADYReAnalysisPersonNOChange;
        public int NARRHYRRMin;
        public int NARRHYBeatNum;
        public int NARRHYReAnalysisPersonNOChange;
    }

    /// <summary> 医生设定--心率 </summary>
    public class clsDECGTypeDoctorDataDefineArrhythmiaHR
    {
        /// <summary>
        /// The same four fields repeat for the H, L and A prefixes, twelve in all.
        /// </summary>
        public int HHRArrhythmiaSumMax;
        public int HHRBeatNum;
        public int HHRSampleType;
        public int HHRReAnalysisPersonNOChange;
        public int LHRArrhythmiaSumMax;
        public int LHRBeatNum;
        public int LHRSampleType;
        public int LHRReAnalysisPersonNOChange;
        public int AHRArrhythmiaSumMax;
        public int AHRBeatNum;
        public int AHRSampleType;
        public int AHRReAnalysisPersonNOChange;
    }

    /// <summary> 医生设定--RR间期 </summary>
    public class clsDECGTypeDoctorDataDefineArrhythmiaRR
    {
        /// <summary>
        /// Two limit and flag pairs, for LRR and ASY.
        /// </summary>
        public int LRR_Min;
        public int LRRReAnalysisPersonNOChange;
        public int ASY_Min;
        public int ASYReAnalysisPersonNOChange;
    }

    /// <summary> 医生设定--规则 </summary>
    public class clsDECGTypeDoctorDataDefineRule
    {
        public int ReAnalysisPersonNOChange;
    }
}
