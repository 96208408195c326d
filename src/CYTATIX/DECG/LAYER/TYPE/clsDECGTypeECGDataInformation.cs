using System;

namespace CYTATIX.DECG.LAYER.TYPE
{
    /// <summary> 心电数据信息 </summary>
    public class clsDECGTypeECGDataInformation
    {
        /// <summary> 心电图数据，按导联存放：导联L第k点在 DECGLength*(L-1)+(k-1) </summary>
        public Int16[] ListDECGData;
        /// <summary> 每导联数据长度 </summary>
        public int DECGLength;
        /// <summary> 1mV的AD值 </summary>
        public double AD;
        /// <summary> 导联数 </summary>
        public Int16 LeadNum;
    }
}
