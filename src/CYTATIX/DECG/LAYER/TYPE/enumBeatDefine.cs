/*
 * Defines numeric codes for beat types, person-set bits, template types, the QRS classes a
 * detector reports, diagnosis and arrhythmia flags, and the list of rhythm types. Several enums
 * here declare no members. Aliases are common: where two names share one value, either can be
 * written and both compare equal.
 */
namespace CYTATIX.DECG.LAYER.TYPE
{
    /// <summary>
    /// 搏动类型。4.0存储码为单个位：N、S、V、AF、Af、A、J 占 1 到 64，128 到 2048 无名称。
    /// U、T 为独立的位（BeatTypeGet 先判断），其余类型在 0x4000 段，均不含 U、T 位，符号位不用。
    /// 同一含义的成员共用一个值。
    /// </summary>
    public enum enumBeatTypeDefine
    {
        BeatTypeNull = 0,
        /// <summary>
        /// N, isNormal and BeatTypeN share the value 1; Enum.ToString on that value returns one of
        /// the three names, and which one is not specified.
        /// </summary>
        BeatTypeN = 0x0001,
        N = 0x0001,
        isNormal = 0x0001,
        BeatTypeS = 0x0002,
        S = 0x0002,
        BeatTypeV = 0x0004,
        V = 0x0004,
        /// <summary>
        /// AF (8) and Af (16) are different codes whose names differ only in case, so
        /// case-insensitive name matching cannot tell them apart.
        /// </summary>
        AF = 0x0008,
        Af = 0x0010,
        BeatTypeA = 0x0020,
        A = 0x0020,
        J = 0x0040,
        isJ = 0x0040,
        BeatTypeU = 0x1000,
        BeatTypeT = 0x2000,
        /// <summary>
        /// Codes from here on are counted, not bits: each is 0x4000 plus a small number whose bits
        /// overlap the N to J bits. For example BeatTypeOther 0x4005 carries the N bit 1 and the V
        /// bit 4, so low bits read as single types only while bit 0x4000 is clear.
        /// </summary>
        BeatTypeF = 0x4001,
        BeatTypeP = 0x4002,
        BeatTypeR = 0x4003,
        BeatTypeQRS = 0x4004,
        BeatTypeOther = 0x4005,
        isNormalAVB = 0x4006,
        isNormalInner = 0x4007,
        isNormalVeb = 0x4008,
        isInnerCommon = 0x4009,
        isInterpolation = 0x400A,
        isPaced = 0x400B,
        isFusionPaced = 0x400C,
        isPairs = 0x400D,
        isQuitRT = 0x400E,
        isAbberrantVentricularConduction = 0x400F,
        isNonDefine = 0x4010,
        isUnknown = 0x4011,
    }

    /// <summary> 搏动类型--人员设置（BeatTypePersonSet 的 1、2 位由 Rlt2Type_Rlt4Type 使用） </summary>
    public enum enumBeatTypePersonSetDefine
    {
        BeatTypePersonSetNull = 0,
        BeatTypePersonSet_P = 4,
        BeatTypePersonSet_T = 8,
    }

    /// <summary> 搏动类型=模板库 </summary>
    public enum enumBeatTemplateTypeDefine
    {
        /// <summary>
        /// Powers of two from 1 to 1024, so template types combine with |; the same letter has
        /// other values than in enumBeatTypeDefine, e.g. F is 8 here but 0x4001 there.
        /// </summary>
        BeatTemplateTypeNull = 0,
        BeatTemplateTypeN = 1,
        BeatTemplateTypeS = 2,
        BeatTemplateTypeV = 4,
        BeatTemplateTypeF = 8,
        BeatTemplateTypeP = 16,
        BeatTemplateTypeR = 32,
        BeatTemplateTypeU = 64,
        BeatTemplateTypeT = 128,
        BeatTemplateTypeQRS = 256,
        BeatTemplateTypeA = 512,
        BeatTemplateTypeOther = 1024,
    }

    /// <summary> 搏动类型=模板库--人员设置 </summary>
    public enum enumBeatTemplateTypePersonSetDefine
    {
    }

    /// <summary> 检波算法的QRS分类 </summary>
    public enum enumQrsType
    {
        /// <summary>
        /// Counting starts at 1, so 0 names no class, and the rest follow on to Q_NormalInner = 22.
        /// The suffixes of Non_QRS_NonSinus_2 to _16 are not their values, which run from 15 to 18.
        /// </summary>
        Normal = 1,
        NormalAVB,
        NormalInner,
        NormalVeb,
        InnerCommon,
        Interpolation,
        J,
        Paced,
        PacedFusion,
        Pairs,
        QuitRT,
        AbberrantVentricularConduction,
        Q_Hist_Commom,
        Non_QRS_NonSinus,
        Non_QRS_NonSinus_2,
        Non_QRS_NonSinus_4,
        Non_QRS_NonSinus_8,
        Non_QRS_NonSinus_16,
        Q_Normal,
        Q_Commom,
        Q_NormalAVB,
        Q_NormalInner,
    }

    /// <summary> 搏动类型=辅助诊断--QRS </summary>
    public enum enumBeatDiagnoisisQRSTypeDefine
    {
        Q_Normal = 1,
    }

    /// <summary> 搏动类型=辅助诊断-- 房性心动过速 </summary>
    public enum enumBeatDiagnoisisR_PTypeAfDefine
    {
    }

    /// <summary> 搏动类型=辅助诊断-- (S) R_P </summary>
    public enum enumBeatDiagnoisisR_PTypeSDefine
    {
    }

    /// <summary> 搏动类型=辅助诊断-- (S) QRS </summary>
    public enum enumBeatDiagnoisisQRSTypeSDefine
    {
    }

    /// <summary> 搏动类型=辅助诊断-- (V) R_P </summary>
    public enum enumBeatDiagnoisisR_PTypeVDefine
    {
    }

    /// <summary> 搏动类型=辅助诊断-- (V) QRS </summary>
    public enum enumBeatDiagnoisisQRSTypeVDefine
    {
    }

    /// <summary> 搏动类型=辅助诊断--人员设置 </summary>
    public enum enumBeatDiagnoisisTypePersonSetDefine
    {
    }

    /// <summary> 搏动类型=节律失常 N开头 </summary>
    public enum enumBeatArrhythmiaNTypeDefine
    {
        BeatArrhythmia_N_type_4 = 4,
    }

    /// <summary> 搏动类型=节律失常 Other开头：4 为R停搏（ASY），8 为L </summary>
    public enum enumBeatArrhythmiaOtherTypeDefine
    {
        BeatArrhythmia_Other_type_4 = 4,
        ASY = 4,
        BeatArrhythmia_Other_type_8 = 8,
        L = 8,
    }

    /// <summary> 搏动类型=节律失常--人员设置 N开头 </summary>
    public enum enumBeatArrhythmiaNTypePersonSetDefine
    {
        BeatArrhythmia_Other_type_IsPersonSet_16 = 16,
    }

    /// <summary> 搏动类型=节律失常--人员设置 Other开头 </summary>
    public enum enumBeatArrhythmiaOtherTypePersonSetDefine
    {
        BeatArrhythmia_Other_type_IsPersonSet_16 = 16,
        BeatArrhythmia_Other_type_IsPersonSet_64 = 64,
    }

    /// <summary> 搏动类型=ST疑似 </summary>
    public enum enumBeatSTTypeDefine
    {
    }

    /// <summary> 搏动类型=ST疑似--人员设置 </summary>
    public enum enumBeatSTTypePersonSetDefine
    {
    }

    /// <summary> 节律类型（clsDECGTypeArrhythmia.ArrhythmiaType 存其值） </summary>
    public enum enumArrhythmiaTypeDefine
    {
        /// <summary>
        /// Numbered from 1 upward: 现行现行二联律 is 9 and the last, 现行左后分支传导阻滞, is 28.
        /// </summary>
        现行窦性心动过速 = 1,
        现行B运动性房速,
        现行立卧位或活动等情况下频繁房速或有无持续性可能,
        现行病理性窦性心动过速,
        现行缓慢性交界区性心律,
        现行逸搏,
        现行B额外收缩,
        现行结性逸搏心律,
        现行现行二联律,
        现行三联律,
        现行频发性房早A脉律不整,
        现行房性期前收缩,
        现行二联律diao,
        现行三联律diao,
        现行频发性房早B脉律不整,
        现行频发室性期前收缩,
        现行二联律diao1,
        现行三联律diao1,
        现行频发性房早C脉律不整,
        现行频发室性期前收缩diao,
        现行B型预激综合征,
        现行Wolff_Parkinson_White_预激综合征持续性房颤状态,
        现行Wolff_Parkinson_White_预激综合征,
        现行lown_ganorge_levine综合征,
        现行完全性左束支传导阻滞,
        现行完全性右束支传导阻滞,
        现行左前分支传导阻滞,
        现行左后分支传导阻滞,
    }
}
