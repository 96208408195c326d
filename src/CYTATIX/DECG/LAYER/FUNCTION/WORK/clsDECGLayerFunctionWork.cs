/*
 * Provides three groups of helpers. The first clears event handlers by reflection, setting an
 * event's backing delegate field to null. The second fills doctor-defined arrhythmia, ST,
 * heart-rate, RR and rule settings with fixed defaults and turns their integer flags into
 * booleans. The third reads samples from a flat multi-lead ECG array. Every sample reader shares
 * one layout: each lead owns a contiguous block of DECGLength entries, and lead numbers and sample
 * indices are both 1-based. The single-sample reader underlies the multi-lead readers and STValue,
 * and the max/min scan feeds WaveMV. The settings and data classes hold no state of their own, so
 * everything lives in the objects passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CYTATIX.DECG.LAYER.TYPE;
using System.Reflection;






namespace CYTATIX.DECG.LAYER.FUNCTION.WORK
{
    /// <summary>
    /// Both overloads extend any object and search only instance events, public or not. Static
    /// events are outside the binding flags, so they are never found or cleared.
    /// </summary>
    public static class GeneralMethod
    {
        /// <summary>
        /// 清空指定对象的事件
        /// </summary>
        /// <param name="objectHasEvents">需要清除事件的对象</param>
        /// <param name="eventName">需要清除的事件名称</param>
        public static void ClearEvents(this object objectHasEvents, string eventName)
        {
            // A null target returns before any reflection, so calling through extension syntax on
            // a null reference does nothing.
            if (objectHasEvents == null) return;
            // Any exception thrown during the lookup or the SetValue call is swallowed. On failure
            // the events stay as they were and the caller gets no signal.
            try
            {
                //提取对象种所有事件类型.
                EventInfo[] eventInfos = objectHasEvents.GetType().GetEvents(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                // A type with no instance events exits here without further work.
                if (eventInfos == null || eventInfos.Length < 1) { return; }
                for (int i = 0; i < eventInfos.Length; i++)
                {
                    EventInfo eventInfo = eventInfos[i];
                    // The name comparison is ordinal and case-sensitive, so eventName must match
                    // the declared event name exactly.
                    if (eventInfo.Name == eventName)//匹配符合的事件类型.
                    {
                        //提取事件变量的反射对象.
                        FieldInfo fieldInfo = eventInfo.DeclaringType.GetField(eventName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                        // The field is looked up by the event's own name on the declaring type,
                        // which finds the backing delegate of a field-like event even when it is
                        // private to a base class. An event with custom add/remove accessors has
                        // no such field, so GetField returns null and that event is left
                        // untouched.
                        if (fieldInfo != null)
                        {
                            //将事件变量的值设置为null.
                            fieldInfo.SetValue(objectHasEvents, null);
                        }
                        // Only the first event with the name is handled, and the loop stops there
                        // even when no field was found for it.
                        break;
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// 清空指定对象里匹配名称的所有事件绑定
        /// </summary>
        /// <param name="objectHasEvents">需要清除事件的对象</param>
        /// <param name="eventNames">需要清除的事件名称列表</param>
        public static void ClearEvents(this object objectHasEvents, List<string> eventNames)
        {
            if (objectHasEvents == null) return;
            try
            {
                //提取对象种所有事件类型.
                EventInfo[] eventInfos = objectHasEvents.GetType().GetEvents(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                if (eventInfos == null || eventInfos.Length < 1) { return; }
                // curNum counts matched events, not cleared ones. An event whose field lookup
                // failed still counts toward the early exit.
                int curNum = 0;
                for (int i = 0; i < eventInfos.Length; i++)
                {
                    EventInfo eventInfo = eventInfos[i];
                    // A null eventNames makes Contains throw, which the catch swallows, so nothing
                    // is cleared. An empty list matches nothing and the loop visits every event.
                    if (eventNames.Contains(eventInfo.Name))//匹配符合的事件类型.
                    {
                        //提取事件变量的反射对象.
                        FieldInfo fieldInfo = eventInfo.DeclaringType.GetField(eventInfo.Name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                        if (fieldInfo != null)
                        {
                            //将事件变量的值设置为null.
                            fieldInfo.SetValue(objectHasEvents, null);
                        }
                        curNum += 1;
                        // The loop stops once matches reach the list length. Duplicate names raise
                        // Count above the number of possible matches; for example, {"A","A"}
                        // against one event A never reaches 2, so the loop runs to the end.
                        if (curNum == eventNames.Count)
                        {
                            break;
                        }
                    }
                }
            }
            catch { }
        }
    }

    /// <summary> 心电基本信息功能业务逻辑层类 </summary>
    public class clsDECGLayerFunctionWork_clsDECGTypeDoctorDataDefineInformation
    {
        /// <summary>
        /// 信息初始化
        /// </summary>
        /// <param name="DefineArrhythmiaST"></param>
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeDoctorDataDefineInformation_DefineArrhythmiaST(ref clsDECGTypeDoctorDataDefineArrhythmiaST DefineArrhythmiaST)
        {
            // Each init method writes fixed defaults into the caller's object through ref, and any
            // field not listed keeps its previous value. If the type is a reference type, the
            // argument must be non-null or the first assignment throws.
            DefineArrhythmiaST.STTimeNum = 60;
            DefineArrhythmiaST.STBeatNumPersent = 0.8;
            //MV
            //一般专家平时分析心电图时，默认这么大boundry。
            DefineArrhythmiaST.STMVHigh = new double[12] { 0.10, 0.10, 0.10, 0.10, 0.10, 0.10, 0.10, 0.25, 0.25, 0.1, 0.1, 0.1 };
            // The high and low arrays are paired index by index, 12 entries each, and are not
            // symmetric. Zero-based positions 7 and 8 get a 0.25 upper bound, positions 6 and 7
            // get a -0.05 lower bound, and the rest use ±0.10.
            DefineArrhythmiaST.STMVLow = new double[12] { -0.10, -0.10, -0.10, -0.10, -0.10, -0.10, -0.05, -0.05, -0.1, -0.1, -0.1, -0.1 };
            DefineArrhythmiaST.STReAnalysisPersonNOChange = 1;
        }
        /// <summary>
        /// 信息初始化
        /// </summary>
        /// <param name="DefineArrhythmiaAf"></param>
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeDoctorDataDefineInformation_DefineArrhythmiaAf(ref clsDECGTypeDoctorDataDefineArrhythmiaAf DefineArrhythmiaAf)
        {
            //AF
            DefineArrhythmiaAf.AlgorithmType = 1;
            DefineArrhythmiaAf.BeatCountNeed = 20;
            DefineArrhythmiaAf.BeatCountMin = 12;
            DefineArrhythmiaAf.ArrhythmiaCountNeed = 20;
            // Both Af person flags default to 0, so the two Af flag queries below return false
            // after this init until a caller sets them to 1.
            DefineArrhythmiaAf.CancelPersonNOChange = 0;
            DefineArrhythmiaAf.ReAnalysisPersonNOChange = 0;
            DefineArrhythmiaAf.AfBeatNum = 20;
            DefineArrhythmiaAf.AfReAnalysisPersonNOChange = 1;
        }
        /// <summary>
        /// 信息初始化
        /// </summary>
        /// <param name="DefineArrhythmiaS"></param>
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeDoctorDataDefineInformation_DefineArrhythmiaS(ref clsDECGTypeDoctorDataDefineArrhythmiaS DefineArrhythmiaS)
        {
            DefineArrhythmiaS.SARRHYBeatNum = 3;
            DefineArrhythmiaS.SRRPercentageMin = 0.20;
            DefineArrhythmiaS.SRRPercentageMax = 0.70;
            DefineArrhythmiaS.SARRHYReAnalysisPersonNOChange = 1;
        }
        /// <summary>
        /// 信息初始化
        /// </summary>
        /// <param name="DefineArrhythmiaV"></param>
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeDoctorDataDefineInformation_DefineArrhythmiaV(ref clsDECGTypeDoctorDataDefineArrhythmiaV DefineArrhythmiaV)
        {
            DefineArrhythmiaV.RONT = 333;
            // The nested ARRHY and ESCAPEBEAT objects are written through, so they must already
            // exist on the passed object when they are reference types.
            DefineArrhythmiaV.DefineArrhythmiaBaseARRHY.ARRHYRRMax = 800;
            DefineArrhythmiaV.DefineArrhythmiaBaseARRHY.ARRHYReAnalysisPersonNOChange = 1;
            DefineArrhythmiaV.DefineArrhythmiaBaseESCAPEBEAT.ESCAPEBEAT_ACCMax = 1500;
            DefineArrhythmiaV.DefineArrhythmiaBaseESCAPEBEAT.ESCAPEBEAT_ACCReAnalysisPersonNOChange = 1;
            DefineArrhythmiaV.DefineArrhythmiaBaseESCAPEBEAT.ESCAPEBEAT_Max = 3000;
            DefineArrhythmiaV.DefineArrhythmiaBaseESCAPEBEAT.ESCAPEBEAT_ReAnalysisPersonNOChange = 1;
            DefineArrhythmiaV.DefineArrhythmiaBaseESCAPEBEAT.ESCAPEBEAT_BREADYReAnalysisPersonNOChange = 1;
        }
        /// <summary>
        /// 信息初始化
        /// </summary>
        /// <param name="DefineArrhythmiaN"></param>
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeDoctorDataDefineInformation_DefineArrhythmiaN(ref clsDECGTypeDoctorDataDefineArrhythmiaN DefineArrhythmiaN)
        {
            DefineArrhythmiaN.NASY_Min = 2000;
            DefineArrhythmiaN.NASYReAnalysisPersonNOChange = 1;
            DefineArrhythmiaN.NTACHYHRMin = 100;
            DefineArrhythmiaN.NTACHYBeatNum = 5;
            DefineArrhythmiaN.NTACHYReAnalysisPersonNOChange = 1;
            DefineArrhythmiaN.NBRADYHRMax = 60;
            DefineArrhythmiaN.NBRADYBeatNum = 5;
            DefineArrhythmiaN.NBRADYReAnalysisPersonNOChange = 1;
            DefineArrhythmiaN.NARRHYRRMin = 120;
            DefineArrhythmiaN.NARRHYBeatNum = 5;
            DefineArrhythmiaN.NARRHYReAnalysisPersonNOChange = 1;
        }
        /// <summary>
        /// 信息初始化
        /// </summary>
        /// <param name="DefineArrhythmiaHR"></param>
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeDoctorDataDefineInformation_DefineArrhythmiaHR(ref clsDECGTypeDoctorDataDefineArrhythmiaHR DefineArrhythmiaHR)
        {
            DefineArrhythmiaHR.HHRArrhythmiaSumMax = 5000;
            DefineArrhythmiaHR.HHRBeatNum = 5;
            DefineArrhythmiaHR.HHRSampleType = 1;
            DefineArrhythmiaHR.HHRReAnalysisPersonNOChange = 1;
            DefineArrhythmiaHR.LHRArrhythmiaSumMax = 5000;
            DefineArrhythmiaHR.LHRBeatNum = 5;
            DefineArrhythmiaHR.LHRSampleType = 1;
            DefineArrhythmiaHR.LHRReAnalysisPersonNOChange = 1;
            DefineArrhythmiaHR.AHRArrhythmiaSumMax = 500;
            DefineArrhythmiaHR.AHRBeatNum = 5;
            DefineArrhythmiaHR.AHRSampleType = 1;
            DefineArrhythmiaHR.AHRReAnalysisPersonNOChange = 1;
        }
        /// <summary>
        /// 信息初始化
        /// </summary>
        /// <param name="DefineArrhythmiaRR"></param>
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeDoctorDataDefineInformation_DefineArrhythmiaRR(ref clsDECGTypeDoctorDataDefineArrhythmiaRR DefineArrhythmiaRR)
        {
            DefineArrhythmiaRR.LRR_Min = 1500;
            DefineArrhythmiaRR.LRRReAnalysisPersonNOChange = 1;
            DefineArrhythmiaRR.ASY_Min = 3000;
            DefineArrhythmiaRR.ASYReAnalysisPersonNOChange = 1;
        }
        /// <summary>
        /// 信息初始化
        /// </summary>
        /// <param name="DefineRule"></param>
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeDoctorDataDefineInformation_DefineRule(ref clsDECGTypeDoctorDataDefineRule DefineRule)
        {
            DefineRule.ReAnalysisPersonNOChange = 1;
        }
        /// <summary>
        /// 修改节律(心房颤动)时是否改变定时器计数并且重新分析
        /// </summary>
        /// <param name="DefineArrhythmiaAf"></param>
        public bool LayerFunctionWork_DefineArrhythmiaAf_ReAnalysisPersonNOChange(clsDECGTypeDoctorDataDefineArrhythmiaAf DefineArrhythmiaAf)
        {
            bool ResultBoolen = false;
            // Only the exact value 1 counts as on. A value of 0, or any other value such as 2,
            // yields false.
            if (DefineArrhythmiaAf.ReAnalysisPersonNOChange == 1)
            {
                ResultBoolen = true;
            }
            return ResultBoolen;
        }
        public bool LayerFunctionWork_DefineArrhythmiaAf_CancelPersonNOChange(clsDECGTypeDoctorDataDefineArrhythmiaAf DefineArrhythmiaAf)
        {
            bool ResultBoolen = false;
            // This flag follows the same rule as the re-analysis flag: only 1 gives true. With the
            // Af init defaults it returns false.
            if (DefineArrhythmiaAf.CancelPersonNOChange == 1)
            {
                ResultBoolen = true;
            }
            return ResultBoolen;
        }
        public bool LayerFunctionWork_DefineArrhythmiaS_ReAnalysisPersonNOChange(clsDECGTypeDoctorDataDefineArrhythmiaS DefineArrhythmiaS)
        {
            bool ResultBoolen = false;
            ResultBoolen = true;
            return ResultBoolen;
        }
        public bool LayerFunctionWork_DefineArrhythmiaRR_ReAnalysisPersonNOChange(clsDECGTypeDoctorDataDefineArrhythmiaRR DefineArrhythmiaRR)
        {
            bool ResultBoolen = false;
            ResultBoolen = true;
            return ResultBoolen;
        }
    }

    /// <summary> 心电基本信息功能业务逻辑层类 </summary>
    public class clsDECGLayerFunctionWork_clsDECGTypeECGDataInformation
    {
        /// <summary> 
        /// 心电图数据初始化 
        /// </summary> 
        /// <param name="ListDECGData">ref:心电图数据</param> 
        /// <param name="ListDECGDataLength">in:心电图数据长度</param>
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeECGDataInformation_ListDECGData(ref Int16[] ListDECGData, int ListDECGDataLength)
        {
            // A negative length leaves the caller's array untouched, while zero gives an empty
            // array. Through ref, the new zeroed array replaces the caller's reference, and old
            // contents are not carried over.
            if (ListDECGDataLength >= 0)
            {
                ListDECGData = new Int16[ListDECGDataLength];
            }
        }
        /// <summary> 
        /// 获取心电图数据
        /// </summary> 
        /// <param name="ListDECGData">ref:心电图数据</param> 
        /// <param name="DECGLength">in:心电图数据长度</param> 
        /// <param name="LeadNO">in:导联数</param> 
        /// <param name="DECGIndex">in:心电图数索引</param> 
        /// <param name="DECGData">out:获取的心电图数据</param> 
        public void LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData(ref Int16[] ListDECGData, int DECGLength, Int16 LeadNO, int DECGIndex, ref Int16 DECGData)
        {
            // Worked layout: with DECGLength 1000, lead 3 and index 5, the position is 1000*2 + 4
            // = 2004. Indices are not checked against DECGLength, so index 1001 on lead 3 reads
            // lead 4's first sample. A position outside the array throws IndexOutOfRangeException.
            Int32 tmpIndex = DECGLength * (LeadNO - 1) + (DECGIndex - 1);
            DECGData = ListDECGData[tmpIndex];
        }

        /// <summary> 
        /// 获取心电图数据
        /// </summary> 
        /// <param name="ListDECGData">ref:心电图数据</param> 
        /// <param name="DECGLength">in:心电图数据长度</param> 
        /// <param name="LeadNO">in:导联数</param> 
        /// <param name="DECGIndexStart">in:心电图数索引开始</param> 
        /// <param name="DECGIndexEnd">in:心电图数索引结束</param> 
        /// <param name="DECGData">out:获取的心电图数据</param> 
        public void LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData(ref Int16[] ListDECGData, int DECGLength, Int16 LeadNO, int DECGIndexStart, int DECGIndexEnd, ref Int16[] DECGData)
        {
            // The count is inclusive: start 10 and end 14 give 5 samples. When end is start-1 the
            // count is 0 and an empty array results. When end is further below start the count is
            // negative and DECGData is left unchanged.
            int SampleCount = DECGIndexEnd - DECGIndexStart + 1;
            if (SampleCount >= 0)
            {
                DECGData = new Int16[SampleCount];
                Int32 tmpIndex = DECGLength * (LeadNO - 1) + (DECGIndexStart - 1);
                // Array.Copy throws ArgumentException if the run passes the end of the flat array.
                // A run that passes DECGLength continues into the next lead's block instead of
                // stopping.
                Array.Copy(ListDECGData, tmpIndex, DECGData, 0, SampleCount);
            }
        }
        /// <summary> 
        /// 获取心电图数据
        /// </summary> 
        /// <param name="ListDECGData">ref:心电图数据</param> 
        /// <param name="DECGLength">in:心电图数据长度</param> 
        /// <param name="LeadNum">in:导联数</param> 
        /// <param name="DECGIndex">in:心电图数索引</param> 
        /// <param name="DECGData">out:获取的心电图数据</param> 
        public void LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData(ref Int16[] ListDECGData, int DECGLength, Int16 LeadNum, int DECGIndex, ref Int16[] DECGData)
        {
            // DECGData must already hold at least LeadNum elements, and entry i-1 receives lead
            // i's sample at DECGIndex. A LeadNum of 0 writes nothing.
            if (LeadNum >= 0)
            {
                for (Int16 i = 1; i <= LeadNum; i++)
                {
                    // Passing DECGData[i - 1] by ref lets the single-sample overload write
                    // straight into the caller's array slot.
                    LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData(ref ListDECGData, DECGLength, i, DECGIndex, ref DECGData[i - 1]);
                }
            }
        }
        /// <summary> 
        /// 获取心电图数据
        /// </summary> 
        /// <param name="ListDECGData">ref:心电图数据</param> 
        /// <param name="DECGLength">in:心电图数据长度</param> 
        /// <param name="LeadNum">in:导联数</param> 
        /// <param name="LeadIn">in:导联标签</param>
        /// <param name="DECGIndex">in:心电图数索引</param> 
        /// <param name="DECGData">out:获取的心电图数据</param> 
        public void LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData(ref Int16[] ListDECGData, int DECGLength, Int16 LeadNum, int DECGIndex, ref int[] LeadIn, ref Int16[] DECGData)
        {
            // Here LeadNum only gates the call, and the loop length comes from LeadIn. Results are
            // packed in LeadIn order: LeadIn {2,5} puts lead 2 in DECGData[0] and lead 5 in
            // DECGData[1].
            if (LeadNum >= 0)
            {
                for (int i = 0; i < LeadIn.GetLength(0); i++)
                {
                    LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData(ref ListDECGData, DECGLength, (Int16)LeadIn[i], DECGIndex, ref DECGData[i]);
                }
            }
        }
        /// <summary> 
        /// 获取心电图数据
        /// </summary> 
        /// <param name="ListDECGData">ref:心电图数据</param> 
        /// <param name="DECGLength">in:心电图数据长度</param> 
        /// <param name="LeadNum">in:导联数</param> 
        /// <param name="LeadIn">in:导联标签</param>
        /// <param name="DECGIndex">in:心电图数索引</param> 
        /// <param name="DECGData">out:获取的心电图数据</param> 
        public void LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData12(ref Int16[] ListDECGData, int DECGLength, Int16 LeadNum, int DECGIndex, ref int[] LeadIn, ref Int16[] DECGData)
        {
            // Unlike the packed overload, each sample lands in the slot of its own lead number.
            // LeadIn {2,5} fills DECGData[1] and DECGData[4] and leaves the other slots as they
            // were. DECGData must therefore be at least as long as the highest lead number in
            // LeadIn.
            if (LeadNum >= 0)
            {
                for (int i = 0; i < LeadIn.GetLength(0); i++)
                {
                    LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData(ref ListDECGData, DECGLength, (Int16)LeadIn[i], DECGIndex, ref DECGData[LeadIn[i] - 1]);
                }
            }
        }
        /// <summary> 
        /// 计算心电信号某一导联某一段波形幅度的绝对值
        /// </summary> 
        /// <param name="DECGTypeECGDataInformation">in:心电数据信息</param> 
        /// <param name="LeadNO">in:导联数</param> 
        /// <param name="start">in:开始时间（索引）</param> 
        /// <param name="end">in:结束时间（索引）</param> 
        public int WaveMV(ref clsDECGTypeECGDataInformation DECGTypeECGDataInformation, Int16 LeadNO, int start, int end)
        {
            // The result stays 0 when the max/min scan reports a reversed range.
            int Result = 0;
            clsDECGLayerFunctionWork_clsFunction clsDECGLayerFunctionWork_clsFunction = new clsDECGLayerFunctionWork_clsFunction();
            Int16 MaxDECGData = 0;
            Int16 MinDECGData = 0;
            // The extremes are found in raw sample units. Each is then converted through MMV with
            // the AD value, and the span is taken between the two converted values.
            if (LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData_MaxMin(ref DECGTypeECGDataInformation.ListDECGData, DECGTypeECGDataInformation.DECGLength, LeadNO, start, end, ref MaxDECGData, ref MinDECGData))
            {
                int MaxMV = clsDECGLayerFunctionWork_clsFunction.MMV(MaxDECGData, DECGTypeECGDataInformation.AD);
                int MinMV = clsDECGLayerFunctionWork_clsFunction.MMV(MinDECGData, DECGTypeECGDataInformation.AD);
                Result = clsDECGLayerFunctionWork_clsFunction.difference(MinMV, MaxMV);
            }
            // Math.Abs makes the result non-negative whatever sign difference gives for this
            // argument order.
            return Math.Abs(Result);
        }


        /// <summary> 
        /// 最大值最小值
        /// </summary> 
        /// <param name="ListDECGData">ref:心电图数据</param> 
        /// <param name="DECGLength">in:心电图数据长度</param> 
        /// <param name="LeadNO">in:导联数</param> 
        /// <param name="DECGIndexStart">in:心电图数索引开始</param> 
        /// <param name="DECGIndexEnd">in:心电图数索引结束</param> 
        /// <param name="MaxValue">out:心电图最大值</param> 
        /// <param name="MinValue">out:心电图最小值</param> 
        public bool LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData_MaxMin(ref Int16[] ListDECGData, int DECGLength, Int16 LeadNO, int DECGIndexStart, int DECGIndexEnd, ref Int16 MaxValue, ref Int16 MinValue)
        {
            bool Result = false;
            // A reversed range returns false and leaves MaxValue and MinValue as the caller passed
            // them.
            if (DECGIndexEnd < DECGIndexStart)
            {
                return Result;
            }
            // This is the offset of the lead's block. The loop below turns the 1-based start and
            // end indices into 0-based offsets within that block.
            int tmpStartSelect = DECGLength * (LeadNO - 1);
            Int16 tmpSelectData;
            for (int i = DECGIndexStart - 1; i <= DECGIndexEnd - 1; i++)
            {
                tmpSelectData = ListDECGData[tmpStartSelect + i];

                // The first sample seeds both extremes, so values passed in through ref never
                // affect the result. For example, samples {3, -2, 7} give max 7 and min -2.
                if (i == DECGIndexStart - 1)
                {
                    MaxValue = tmpSelectData;
                    MinValue = tmpSelectData;
                }
                if (tmpSelectData > MaxValue)
                    MaxValue = tmpSelectData;
                if (tmpSelectData < MinValue)
                    MinValue = tmpSelectData;
            }
            // Any non-reversed range returns true. An index outside the array throws instead of
            // returning false.
            Result = true;
            return Result;
        }

        /// <summary> 
        /// 计算ST值
        /// </summary> 
        /// <param name="DECGTypeECGDataInformation">in:心电数据信息</param> 
        /// <param name="LeadNO">in:导联数</param> 
        /// <param name="start">in:开始时间（索引）</param> 
        /// <param name="end">in:结束时间（索引）</param> 
        public short STValue(ref clsDECGTypeECGDataInformation DECGTypeECGDataInformation, Int16 LeadNO, int start, int end)
        {
            Int16 STValue = 0;  // 给一个初始化的返回值0.
            // The lead must be 1..LeadNum and both indices must be 1..DECGLength, otherwise the
            // result is 0. A caller cannot tell a rejected input from a genuine zero difference by
            // the return value alone. The order of start and end is not checked.
            if (LeadNO <= 0 || LeadNO > DECGTypeECGDataInformation.LeadNum || start <= 0 || start > DECGTypeECGDataInformation.DECGLength || end <= 0 || end > DECGTypeECGDataInformation.DECGLength)
            {
                return STValue;
            }
            Int16 msTValue = 0;
            Int16 msBaseValue = 0;
            // The baseline is the sample at start and the T value is the sample at end. Both are
            // read through the single-sample overload with the same lead-block layout.
            LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData(ref DECGTypeECGDataInformation.ListDECGData, DECGTypeECGDataInformation.DECGLength, LeadNO, start, ref msBaseValue);
            LayerFunctionWork_DECGMain_clsDECGTypeECGDataInformationGet_DECGData(ref DECGTypeECGDataInformation.ListDECGData, DECGTypeECGDataInformation.DECGLength, LeadNO, end, ref msTValue);
            // For example, baseline 120 and T 150 give 30, and swapping start and end flips the
            // sign. The subtraction is done in int and cast back. In the default unchecked
            // context, a difference outside the Int16 range wraps: 30000 - (-30000) = 60000
            // becomes -5536.
            STValue = (Int16)(msTValue - msBaseValue);
            return STValue;
        }
    }
}
