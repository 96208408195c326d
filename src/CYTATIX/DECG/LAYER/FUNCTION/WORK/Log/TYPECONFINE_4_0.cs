/*
 * Converts a numeric beat code into a beat type and answers yes/no questions about that type. Most
 * checks send the code through GetRlt4_0_Type1, which uses one converter instance kept in a static
 * field. They then compare the result with an enumBeatTypeDefine member or with a fixed integer.
 * isL and isASY work differently: they test an arrhythmia code for an
 * enumBeatArrhythmiaOtherTypeDefine flag, and each creates its own converter.
 */
using CYTATIX.DECG.LAYER.TYPE;

namespace CYTATIX.DECG.LAYER.FUNCTION.WORK.Log
{
    /// <summary>
    /// 心搏类型判定
    /// </summary>
    public static class TYPECONFINE_4_0
    {
        /// <summary>
        /// Created once when the class is initialised and shared by GetRlt4_0_Type1 and isN, so
        /// every type check converts codes through this one object.
        /// </summary>
        private static clsDECGLayerFunctionWork_clsDECGTypeBeat tempDECGLayerFunctionWork_clsDECGTypeBeat = new clsDECGLayerFunctionWork_clsDECGTypeBeat();

        /// <summary>
        /// The type checks below build on this call, so they all classify a given code the same
        /// way.
        /// </summary>
        public static enumBeatTypeDefine GetRlt4_0_Type1(short type)
        {
            return tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType_BeatTypeGet(type);
        }

        public static bool isN(short type)
        {
            return enumBeatTypeDefine.N == tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType_BeatTypeGet(type);
        }

        public static bool isS(short type)
        {
            return enumBeatTypeDefine.S == GetRlt4_0_Type1(type);
        }

        public static bool isV(short type)
        {
            return enumBeatTypeDefine.V == GetRlt4_0_Type1(type);
        }

        public static bool isL(short tempNOWBeatArrhythmiaType)
        {
            // A new converter is made on each call. The call tests whether the L flag is present
            // in the arrhythmia code, as isASY does for ASY.
            clsDECGLayerFunctionWork_clsDECGTypeBeat typeBeat = new clsDECGLayerFunctionWork_clsDECGTypeBeat();
            return typeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefineExit(tempNOWBeatArrhythmiaType, enumBeatArrhythmiaOtherTypeDefine.L);
        }

        public static bool isASY(short tempNOWBeatArrhythmiaType)
        {
            clsDECGLayerFunctionWork_clsDECGTypeBeat typeBeat = new clsDECGLayerFunctionWork_clsDECGTypeBeat();
            return typeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefineExit(tempNOWBeatArrhythmiaType, enumBeatArrhythmiaOtherTypeDefine.ASY);
        }

        public static bool isAF(short type)
        {
            return enumBeatTypeDefine.AF == GetRlt4_0_Type1(type);
        }

        public static bool isAf(short type)
        {
            return enumBeatTypeDefine.Af == GetRlt4_0_Type1(type);
        }

        public static bool isVF(short type)
        {
            // Compares the enum's underlying integer with a fixed value rather than with a named
            // member. isVf, isX, isI and isW use the same form, each with its own value.
            return 128 == (int)GetRlt4_0_Type1(type);
        }

        public static bool isVf(short type)
        {
            return 256 == (int)GetRlt4_0_Type1(type);
        }

        public static bool isA(short type)
        {
            return enumBeatTypeDefine.A == GetRlt4_0_Type1(type);
        }

        public static bool isJ(short type)
        {
            return enumBeatTypeDefine.J == GetRlt4_0_Type1(type);
        }

        public static bool isX(short type)
        {
            return 512 == (int)GetRlt4_0_Type1(type);
        }

        public static bool isI(short type)
        {
            return 1024 == (int)GetRlt4_0_Type1(type);
        }

        /// <summary>
        /// 干扰
        /// </summary>
        public static bool isGanRao(short type)
        {
            // Runs exactly the same test as isX, so the two methods give the same answer for every
            // code.
            return isX(type);
        }

        public static bool isW(short type)
        {
            return 2048 == (int)GetRlt4_0_Type1(type);
        }

        public static bool isVES(short type, clsDECGTypeBeatDiagnoisisType type2)
        {
            if (enumBeatTypeDefine.V == GetRlt4_0_Type1(type))
            {
                return false;
            }
            return false;
        }

        public static bool isSES(short type, clsDECGTypeBeatDiagnoisisType type2)
        {
            if (enumBeatTypeDefine.S == GetRlt4_0_Type1(type))
            {
                return false;
            }
            return false;
        }

        public static bool isJE(short type, clsDECGTypeBeatDiagnoisisType type2)
        {
            if (enumBeatTypeDefine.S == GetRlt4_0_Type1(type))
            {
                return false;
            }
            return false;
        }
    }
}
