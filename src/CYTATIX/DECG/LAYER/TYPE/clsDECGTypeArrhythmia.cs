namespace CYTATIX.DECG.LAYER.TYPE
{
    /// <summary> 节律信息 </summary>
    public class clsDECGTypeArrhythmiaDefineInformation
    {
    }

    /// <summary> 一种节律及其事件 </summary>
    public class clsDECGTypeArrhythmia
    {
        /// <summary> enumArrhythmiaTypeDefine 的值 </summary>
        public short ArrhythmiaType;
        public clsDECGTypeArrhythmiaEvent[] ArrhythmiaEvent;
    }

    /// <summary> 节律事件 </summary>
    public class clsDECGTypeArrhythmiaEvent
    {
        public int Hr;
        /// <summary> 开始节拍 </summary>
        public int BeatStart;
        /// <summary> 结束节拍 </summary>
        public int BeatEnd;
    }
}
