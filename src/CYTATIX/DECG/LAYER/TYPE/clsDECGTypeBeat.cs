/*
 * Holds everything known about one beat as a record of sub-objects: its waveform position,
 * parameters, type codes from several sources, arrhythmia flags and one ST entry per lead. The
 * reference fields of clsDECGTypeBeat start null and must be built before use.
 * clsDECGTypeBeatArrhythmiaType creates its two flag sets itself, and the beat list starts empty.
 */
using System.Collections.Generic;

namespace CYTATIX.DECG.LAYER.TYPE
{
    /// <summary> 节拍信息，各部分由 LayerFunctionWork_DECGMainInit_clsDECGTypeBeat 建立 </summary>
    public class clsDECGTypeBeat
    {
        /// <summary>
        /// Null until the beat is built; the example sets BeatPosition only after the init call.
        /// </summary>
        public clsDECGTypeBeatWaveZH BeatWaveZH;
        public clsDECGTypeBeatParamZH BeatParamZH;
        public clsDECGTypeBeatType BeatType;
        public clsDECGTypeBeatTemplateType BeatTemplateType;
        public clsDECGTypeBeatDiagnoisisType BeatDiagnoisisType;
        public clsDECGTypeBeatArrhythmiaType BeatArrhythmiaType;
        /// <summary> 每导联一个ST </summary>
        public clsDECGTypeBeatParamLeadST[] ListSTValue;
    }

    /// <summary> 节拍波形 </summary>
    public class clsDECGTypeBeatWaveZH
    {
        public int BeatShape;
        /// <summary> 节拍位置（采样点） </summary>
        public int BeatPosition;
    }

    /// <summary> 节拍参数 </summary>
    public class clsDECGTypeBeatParamZH
    {
    }

    /// <summary> 节拍导联参数 </summary>
    public class clsDECGTypeBeatParamLead
    {
    }

    /// <summary> 节拍导联ST </summary>
    public class clsDECGTypeBeatParamLeadST
    {
        public int STShape;
    }

    /// <summary> 搏动类型 </summary>
    public class clsDECGTypeBeatType
    {
        public short BeatType;
        public short BeatType_1;
        /// <summary>
        /// Per enumBeatTypePersonSetDefine, values 4 and 8 are named bits here and bits 1 and 2 are
        /// left to Rlt2Type_Rlt4Type.
        /// </summary>
        public short BeatTypePersonSet;
    }

    /// <summary> 搏动类型=模板库 </summary>
    public class clsDECGTypeBeatTemplateType
    {
        public short BeatTemplateType;
    }

    /// <summary> 搏动类型=辅助诊断 </summary>
    public class clsDECGTypeBeatDiagnoisisType
    {
        public short BeatDiagnoisisR_PType;
        public short BeatDiagnoisisQRSType;
        public short BeatDiagnoisisTypePersonSet;
    }

    /// <summary> 搏动类型=节律失常，N开头与Other开头两部分随对象一起建立 </summary>
    public class clsDECGTypeBeatArrhythmiaType
    {
        public clsDECGTypeBeatArrhythmiaTypeSet BeatArrhythmiaNType = new clsDECGTypeBeatArrhythmiaTypeSet();
        public clsDECGTypeBeatArrhythmiaTypeSet BeatArrhythmiaOtherType = new clsDECGTypeBeatArrhythmiaTypeSet();
    }

    /// <summary> 节律失常标志及其人员设置位 </summary>
    public class clsDECGTypeBeatArrhythmiaTypeSet
    {
        public short BeatArrhythmiaType;
        public short BeatArrhythmiaTypePersonSet;
    }

    /// <summary> 节拍列表 </summary>
    public class clsDECGTypeBeatDefineInformation
    {
        /// <summary>
        /// Starts as an empty list, so it is never null after construction.
        /// </summary>
        public List<clsDECGTypeBeat> ListBeatDefineInformation = new List<clsDECGTypeBeat>();
    }
}
