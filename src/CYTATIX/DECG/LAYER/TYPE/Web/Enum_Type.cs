/*
 * Nests the TargetServer enum, with its three server choices, inside a class.
 */
namespace CYTATIX.DECG.LAYER.TYPE.Web
{
    public class Enum_Type
    {
        /// <summary> R(运行环境),Test（测试环境），X(内部测试服务器) </summary>
        public enum TargetServer
        {
            Rel,
            Test,
            X,
        }
    }
}
