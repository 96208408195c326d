using System;
using System.Reflection;

namespace CYTATIX.DECG.LAYER.FUNCTION.WORK.DLL
{
    /// <summary>
    /// 动态加载DLL类
    /// </summary>
    public class DynamicLoadingDll_ClassDLL
    {
        /// <summary>
        /// Call order: LoadDLL, GetClass, then InstanceClass and GetFunction, then RunFunction.
        /// </summary>
        private Assembly assembly;   //加载的Assemble类
        private Type type;   //加载的类
        private object obj;   //实例的对象
        private MethodInfo mi;   //要执行的方法

        /// <summary>
        /// 加载类
        /// </summary>
        /// <param name="DllPath">Dll类路径</param>
        public void LoadDLL(string DllPath)
        {
            assembly = Assembly.LoadFrom(DllPath);
        }

        /// <summary>
        /// 获取指定类型的类
        /// </summary>
        /// <param name="TypeName">类型名称</param>
        public void GetClass(string TypeName)
        {
            // Gives null when the name is not found, and InstanceClass then throws.
            type = assembly.GetType(TypeName);
        }

        /// <summary>
        /// 实例化要执行的类
        /// </summary>
        /// <param name="myparas">参数</param>
        public void InstanceClass(object[] myparas)
        {
            obj = Activator.CreateInstance(type, myparas);
        }


        /// <summary>
        /// 获取类中的函数
        /// </summary>
        /// <param name="MethodName">方法名</param>
        public void GetFunction(string MethodName)
        {
            // Gives null for an unknown name, and throws AmbiguousMatchException if the method is
            // overloaded.
            mi = type.GetMethod(MethodName);
        }
        /// <summary>
        /// 运行方法
        /// </summary>
        /// <param name="myparams">参数</param>
        /// <returns></returns>
        public object RunFunction(object[] myparams)
        {
            // Exceptions from the called method arrive wrapped in TargetInvocationException.
            return mi.Invoke(obj, myparams);
        }
    }
}
