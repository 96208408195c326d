namespace CYTATIX.DECG.LAYER.TYPE.Dispath_Type.Enum_Type
{
    /// <summary> 动态调用dll时参数的传递方式 </summary>
    public enum ModePass
    {
        /// <summary> 入参 </summary>
        In = 0,
        /// <summary> 出参 </summary>
        Out = 1,
        /// <summary> 入出参 </summary>
        InOut = 2,
    }
}
