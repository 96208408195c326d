/*
 * Calls a C export from a native library whose name and signature are known only at run time.
 * LoadDll keeps the library handle in hModule and LoadFun resolves one export into farProc. Invoke
 * builds a DynamicMethod that pushes the arguments and makes an unmanaged cdecl calli through
 * farProc, and UnLoadDll frees the library and clears both handles. Out and in-out arguments
 * travel through unmanaged buffers, whose contents are copied back into the caller's array after
 * the call.
 */
using System;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using CYTATIX.DECG.LAYER.TYPE.Dispath_Type.Enum_Type;

namespace CYTATIX.DECG.LAYER.FUNCTION.WORK.DLL
{
    /// <summary>
    /// 动态加载非托管DLL（C导出函数）
    /// </summary>
    public class DynamicLoadingDll
    {
        /// <summary>
        /// Call order: LoadDll, LoadFun, then Invoke as often as needed, then UnLoadDll.
        /// </summary>
        private IntPtr hModule = IntPtr.Zero;   //加载的DLL句柄
        private IntPtr farProc = IntPtr.Zero;   //要执行的函数地址

        /// <summary>
        /// 加载DLL
        /// </summary>
        /// <param name="lpFileName">DLL路径</param>
        public bool LoadDll(string lpFileName)
        {
            // On failure TryLoad leaves hModule as IntPtr.Zero, so LoadFun then returns false too.
            return NativeLibrary.TryLoad(lpFileName, out hModule);
        }

        /// <summary>
        /// 获取函数地址
        /// </summary>
        /// <param name="lpProcName">函数名称</param>
        public bool LoadFun(string lpProcName)
        {
            if (hModule == IntPtr.Zero)
            {
                return false;
            }
            // A missing export leaves farProc zero, which makes Invoke throw.
            return NativeLibrary.TryGetExport(hModule, lpProcName, out farProc);
        }

        /// <summary>
        /// 调用函数：入参按值传递，出参和入出参按地址传递，调用后其新值写回 ObjArray_Parameter。
        /// </summary>
        /// <param name="ObjArray_Parameter">参数</param>
        /// <param name="TypeArray_ParameterType">参数类型</param>
        /// <param name="ModePassArray_Parameter">参数传递方式</param>
        /// <param name="Type_Return">返回类型</param>
        /// <returns>函数返回值，void 时为 null</returns>
        public object Invoke(object[] ObjArray_Parameter, Type[] TypeArray_ParameterType, ModePass[] ModePassArray_Parameter, Type Type_Return)
        {
            if (farProc == IntPtr.Zero)
            {
                throw new Exception("函数未加载");
            }
            // The type and mode arrays are indexed with the same i, so each must be at least as
            // long as the parameter array.
            int count = ObjArray_Parameter.Length;
            object[] args = new object[count];
            Type[] argTypes = new Type[count];
            // A non-zero entry marks an out or in-out slot; the write-back loop and the finally
            // block both rely on the other entries staying zero.
            IntPtr[] refs = new IntPtr[count];
            try
            {
                for (int i = 0; i < count; i++)
                {
                    if (ModePassArray_Parameter[i] == ModePass.In)
                    {
                        args[i] = ObjArray_Parameter[i];
                        argTypes[i] = TypeArray_ParameterType[i];
                    }
                    else
                    {
                        // 出参和入出参放到非托管内存中，传其地址
                        refs[i] = Marshal.AllocHGlobal(Marshal.SizeOf(TypeArray_ParameterType[i]));
                        // An Out slot starts from a default instance of its type, an InOut slot
                        // from the caller's value; either is copied into the fresh buffer.
                        object value = ModePassArray_Parameter[i] == ModePass.InOut ? ObjArray_Parameter[i] : Activator.CreateInstance(TypeArray_ParameterType[i]);
                        Marshal.StructureToPtr(value, refs[i], false);
                        args[i] = refs[i];
                        argTypes[i] = typeof(IntPtr);
                    }
                }

                DynamicMethod method = new DynamicMethod("Invoke", typeof(object), new Type[] { typeof(IntPtr), typeof(object[]) }, typeof(DynamicLoadingDll).Module);
                ILGenerator il = method.GetILGenerator();
                for (int i = 0; i < count; i++)
                {
                    il.Emit(OpCodes.Ldarg_1);
                    il.Emit(OpCodes.Ldc_I4, i);
                    il.Emit(OpCodes.Ldelem_Ref);
                    il.Emit(OpCodes.Unbox_Any, argTypes[i]);
                }
                il.Emit(OpCodes.Ldarg_0);
                il.EmitCalli(OpCodes.Calli, CallingConvention.Cdecl, Type_Return, argTypes);
                // A void call leaves nothing on the stack, so null is pushed, and value-type
                // results are boxed to fit the object return type.
                if (Type_Return == typeof(void))
                {
                    il.Emit(OpCodes.Ldnull);
                }
                else if (Type_Return.IsValueType)
                {
                    il.Emit(OpCodes.Box, Type_Return);
                }
                il.Emit(OpCodes.Ret);

                object result = method.Invoke(null, new object[] { farProc, args });
                for (int i = 0; i < count; i++)
                {
                    if (refs[i] != IntPtr.Zero)
                    {
                        // Replaces the caller's element with a fresh object read from the buffer
                        // the native code may have written.
                        ObjArray_Parameter[i] = Marshal.PtrToStructure(refs[i], TypeArray_ParameterType[i]);
                    }
                }
                return result;
            }
            finally
            {
                // Runs even when IL emission or the native call throws, freeing every buffer
                // allocated so far.
                for (int i = 0; i < count; i++)
                {
                    if (refs[i] != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(refs[i]);
                    }
                }
            }
        }

        /// <summary>
        /// 卸载DLL
        /// </summary>
        public bool UnLoadDll()
        {
            if (hModule == IntPtr.Zero)
            {
                return false;
            }
            NativeLibrary.Free(hModule);
            hModule = IntPtr.Zero;
            // Clearing farProc as well makes a later Invoke throw instead of calling into the
            // freed library.
            farProc = IntPtr.Zero;
            return true;
        }
    }
}
