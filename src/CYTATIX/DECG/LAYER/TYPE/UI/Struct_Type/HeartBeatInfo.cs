namespace CYTATIX.DECG.LAYER.TYPE.UI.Struct_Type
{
    /// <summary> 回放中的心搏信息 </summary>
    public struct HeartBeatInfo
    {
        /// <summary> 与前一心搏的间期（采样点） </summary>
        public int Interval;
    }
}
