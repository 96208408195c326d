namespace CYTATIX.DECG.LAYER.TYPE.ALG_Type.Enum_Type
{
    /// <summary> 检波分析算法编号 </summary>
    public enum DECG_ALG_FindQRST
    {
    }

    /// <summary> 分析室性伪差算法编号 </summary>
    public enum DECG_ALG_BeatVX
    {
    }

    /// <summary> 室上性算法编号 </summary>
    public enum DECG_ALG_BeatS
    {
    }

    /// <summary> 房颤算法编号 </summary>
    public enum DECG_ALG_AF
    {
    }

    /// <summary> ST算法编号 </summary>
    public enum DECG_ALG_ST
    {
    }
}
