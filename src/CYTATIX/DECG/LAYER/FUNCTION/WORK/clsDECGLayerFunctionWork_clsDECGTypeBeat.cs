/*
 * Builds and queries per-beat classification records. The main init method replaces the caller's
 * beat reference with a new object, then calls one helper per sub-object, including an ST array
 * sized by the lead count; each helper assigns a fresh object to the field it receives by ref. The
 * query methods test packed short bit masks against flag enums with a bitwise AND. BeatTypeGet
 * reduces a packed beat type to one type, and that result feeds both the 1/0 mapping and the
 * template-type mapping. TypeChange rewrites a beat's type fields and its person-set bits in
 * place, and waveShape_QRS packs which Q, R and S positions fall inside a window into a small bit
 * code.
 */
using System;
using CYTATIX.DECG.LAYER.FUNCTION.WORK;
using CYTATIX.DECG.LAYER.TYPE;

namespace CYTATIX.DECG.LAYER.FUNCTION.WORK
{
    //业务数据层==常用操作
    public class clsDECGLayerFunctionWork_clsDECGTypeBeat
    {
        //初始化
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeBeat(ref clsDECGTypeBeat DECGTypeBeat, int LeadNum)
        {
            //参数初始化
            DECGTypeBeat = new clsDECGTypeBeat();
            //数据初始化
            LayerFunctionWork_DECGMainInit_clsDECGTypeBeat_DECGTypeBeatWaveZH(ref DECGTypeBeat.BeatWaveZH);
            // Each helper takes a field by ref and assigns a new object to it, so whatever the
            // beat's own constructor put in these fields is replaced. The calls can run in any
            // order, because none of them reads a field another one sets.
            LayerFunctionWork_DECGMainInit_clsDECGTypeBeat_DECGTypeBeatParamZH(ref DECGTypeBeat.BeatParamZH);
            LayerFunctionWork_DECGMainInit_clsDECGTypeBeat_DECGTypeBeatType(ref DECGTypeBeat.BeatType);
            LayerFunctionWork_DECGMainInit_clsDECGTypeBeat_DECGTypeBeatDiagnoisisType(ref DECGTypeBeat.BeatDiagnoisisType);
            LayerFunctionWork_DECGMainInit_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType(ref DECGTypeBeat.BeatArrhythmiaType);
            // LeadNum becomes the length of the ST array. Zero gives an empty array with no
            // elements built. A negative count skips the allocation, so ListSTValue stays as the
            // constructor left it.
            LayerFunctionWork_DECGMainInit_clsDECGTypeBeat_DECGTypeBeatParamLeadSTList(ref DECGTypeBeat.ListSTValue, LeadNum);
            LayerFunctionWork_DECGMainInit_clsDECGTypeBeat_DECGTypeBeatTemplateType(ref DECGTypeBeat.BeatTemplateType);
        }
        //初始化
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeBeat_DECGTypeBeatWaveZH(ref clsDECGTypeBeatWaveZH DECGTypeBeatWaveZH)
        {
            //参数初始化
            DECGTypeBeatWaveZH = new clsDECGTypeBeatWaveZH();
            //数据初始化
            DECGTypeBeatWaveZH.BeatShape = 0;
        }
        //初始化
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeBeat_DECGTypeBeatParamZH(ref clsDECGTypeBeatParamZH DECGTypeBeatParamZH)
        {
            //参数初始化
            DECGTypeBeatParamZH = new clsDECGTypeBeatParamZH();
            //数据初始化
        }
        //初始化
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeBeat_DECGTypeBeatType(ref clsDECGTypeBeatType DECGTypeBeatType)
        {
            //参数初始化
            DECGTypeBeatType = new clsDECGTypeBeatType();
            //数据初始化
            DECGTypeBeatType.BeatType = (short)enumBeatTypeDefine.BeatTypeNull;
        }

        //初始化
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeBeat_DECGTypeBeatTemplateType(ref clsDECGTypeBeatTemplateType DECGTypeBeatTemplateType)
        {
            //参数初始化
            DECGTypeBeatTemplateType = new clsDECGTypeBeatTemplateType();
            //数据初始化
            DECGTypeBeatTemplateType.BeatTemplateType = (short)enumBeatTemplateTypeDefine.BeatTemplateTypeNull;
        }
        //初始化
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeBeat_DECGTypeBeatDiagnoisisType(ref clsDECGTypeBeatDiagnoisisType DECGTypeBeatDiagnoisisType)
        {
            //参数初始化
            DECGTypeBeatDiagnoisisType = new clsDECGTypeBeatDiagnoisisType();
            //数据初始化
        }
        //初始化
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType(ref clsDECGTypeBeatArrhythmiaType DECGTypeBeatArrhythmiaType)
        {
            //参数初始化
            DECGTypeBeatArrhythmiaType = new clsDECGTypeBeatArrhythmiaType();
            //数据初始化
        }
        //初始化
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeBeat_DECGTypeBeatParamLeadSTList(ref clsDECGTypeBeatParamLeadST[] DECGTypeBeatParamLeadST, int ListSTValueLength)
        {
            // Negative lengths are skipped because array creation with a negative size throws.
            // Zero passes and yields an empty array.
            if (ListSTValueLength >= 0)
            {
                //参数初始化
                DECGTypeBeatParamLeadST = new clsDECGTypeBeatParamLeadST[ListSTValueLength];
                //数据初始化
                int LeadNum = DECGTypeBeatParamLeadST.GetLength(0);
                // new fills the array with null references only, so every slot must be built here
                // before any caller reads its fields. GetLength(0) equals ListSTValueLength at
                // this point. For a length of 12, this loop builds twelve separate objects, each
                // with STShape 0.
                for (int i = 0; i < LeadNum; i++)
                {
                    LayerFunctionWork_DECGMainInit_clsDECGTypeBeat_DECGTypeBeatParamLeadST(ref DECGTypeBeatParamLeadST[i]);
                }
            }
        }
        //初始化
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeBeat_DECGTypeBeatParamLeadST(ref clsDECGTypeBeatParamLeadST DECGTypeBeatParamLeadST)
        {
            //参数初始化
            DECGTypeBeatParamLeadST = new clsDECGTypeBeatParamLeadST();
            //数据初始化
            DECGTypeBeatParamLeadST.STShape = 0;
        }
        //初始化
        public void LayerFunctionWork_DECGMainInit_clsDECGTypeBeat_DECGTypeBeatParamLead(ref clsDECGTypeBeatParamLead DECGTypeBeatParamLead)
        {
            //参数初始化
            DECGTypeBeatParamLead = new clsDECGTypeBeatParamLead();
            //数据初始化
        }
        //搏动类型是否包含--遍历符合搏动类型的参数
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTypeExit(short BeatType, enumBeatTypeDefine BeatTypeDefine)
        {
            bool Result = false;
            // The test is true only when the AND is positive. A flag value of zero, such as a Null
            // member, never matches. A BeatType that shares any bit with the flag matches even if
            // it carries other bits too. The other _Exit and _IsPerson methods below use this same
            // rule.
            if ((BeatType & (short)BeatTypeDefine) > 0)
            {
                Result = true;
            }

            return Result;
        }
        //搏动类型是否相同
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTypeEqual(short BeatType, enumBeatTypeDefine BeatTypeDefine)
        {
            bool Result = false;
            // This needs an exact match, unlike the bit test above, so a value that packs two
            // flags together equals neither of them.
            if (BeatType == (short)BeatTypeDefine)
            {
                Result = true;
            }

            return Result;
        }
        //搏动类型--设置符合的搏动类型
        public enumBeatTypeDefine LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType_BeatTypeGet(short BeatType)
        {
            enumBeatTypeDefine Result = enumBeatTypeDefine.BeatTypeNull;

            // U is checked before T, so a value that carries both bits reports U. The raw number
            // is passed through unchanged only when neither bit is present.
            if (LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTypeExit(BeatType, enumBeatTypeDefine.BeatTypeU))
            {
                Result = enumBeatTypeDefine.BeatTypeU;
            }
            else if (LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTypeExit(BeatType, enumBeatTypeDefine.BeatTypeT))
            {
                Result = enumBeatTypeDefine.BeatTypeT;
            }
            else
            {
                // The cast does no validation. A value that packs several other flags, or matches
                // no member, comes back as that same number, and the switches that receive it
                // treat it as their default case.
                Result = (enumBeatTypeDefine)BeatType;
            }

            return Result;
        }
        //搏动类型--1
        public short LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(short BeatType)
        {
            short Result = 0;
            // The packed value is reduced first, so any value with the U or T bit yields 1 even if
            // other bits are also set.
            enumBeatTypeDefine _enumBeatTypeDefine = LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType_BeatTypeGet(BeatType);
            Result = LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(_enumBeatTypeDefine);

            return Result;
        }
        //搏动类型--1
        public short LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(enumBeatTypeDefine BeatTypeDefine)
        {
            short Result = 0;
            // Every named type except Null maps to 1. Null, and any number that matches no listed
            // member, keeps the initial 0. For example, a raw value that BeatTypeGet passed
            // through and that is not one of these members reaches the default branch and gives 0.
            switch (BeatTypeDefine)
            {
                case enumBeatTypeDefine.BeatTypeNull:
                    Result = 0;
                    break;
                case enumBeatTypeDefine.BeatTypeN:
                    Result = 1;
                    break;
                case enumBeatTypeDefine.BeatTypeS:
                    Result = 1;
                    break;
                case enumBeatTypeDefine.BeatTypeV:
                    Result = 1;
                    break;
                case enumBeatTypeDefine.BeatTypeF:
                    Result = 1;
                    break;
                case enumBeatTypeDefine.BeatTypeP:
                    Result = 1;
                    break;
                case enumBeatTypeDefine.BeatTypeR:
                    Result = 1;
                    break;
                case enumBeatTypeDefine.BeatTypeU:
                    Result = 1;
                    break;
                case enumBeatTypeDefine.BeatTypeT:
                    Result = 1;
                    break;
                case enumBeatTypeDefine.BeatTypeQRS:
                    Result = 1;
                    break;
                case enumBeatTypeDefine.BeatTypeA:
                    Result = 1;
                    break;
                case enumBeatTypeDefine.BeatTypeOther:
                    Result = 1;
                    break;
                default:
                    break;
            }

            return Result;
        }
        //搏动类型--人员设置
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType_IsPerson(short BeatType, enumBeatTypePersonSetDefine BeatTypeDefine)
        {
            bool Result = false;
            // TypeChange uses this to check whether a person-set bit is already present before it
            // adds or removes that bit.
            if ((BeatType & (short)BeatTypeDefine) > 0)
            {
                Result = true;
            }

            return Result;
        }
        //搏动类型--人员设置
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTypeChange(ref clsDECGTypeBeatType DECGTypeBeatType, enumBeatTypeDefine BeatTypeDefine, enumBeatTypePersonSetDefine BeatTypePersonSetDefine)
        {
            bool Result = false;
            // Work starts from the object's current values, so any field the two switches below
            // leave alone is written back unchanged.
            enumBeatTypeDefine BeatType_New = (enumBeatTypeDefine)DECGTypeBeatType.BeatType;
            short BeatType1_New = DECGTypeBeatType.BeatType_1;
            short BeatTypePersonSet_New = DECGTypeBeatType.BeatTypePersonSet;
            // Every listed type, Null included, replaces BeatType and recomputes BeatType_1 from
            // it, and T and U go through the same two assignments. A number that matches no listed
            // member leaves both fields as they were.
            switch (BeatTypeDefine)
            {
                case enumBeatTypeDefine.BeatTypeNull:
                case enumBeatTypeDefine.BeatTypeN:
                case enumBeatTypeDefine.BeatTypeS:
                case enumBeatTypeDefine.BeatTypeV:
                case enumBeatTypeDefine.BeatTypeF:
                case enumBeatTypeDefine.BeatTypeP:
                case enumBeatTypeDefine.BeatTypeR:
                case enumBeatTypeDefine.BeatTypeQRS:
                case enumBeatTypeDefine.BeatTypeA:
                case enumBeatTypeDefine.BeatTypeOther:
                    {
                        BeatType_New = BeatTypeDefine;
                        // Setting Null writes BeatType_1 as 0. Every other listed type writes 1.
                        BeatType1_New = LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(BeatTypeDefine);
                    }
                    break;
                case enumBeatTypeDefine.BeatTypeT:
                case enumBeatTypeDefine.BeatTypeU:
                    {
                        BeatType_New = BeatTypeDefine;
                        BeatType1_New = LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(BeatTypeDefine);
                    }
                    break;
                default:
                    break;
            }
            //搏动类型--人员设置（去p,去t）
            switch (BeatTypePersonSetDefine)
            {
                // Null clears both the P bit and the T bit.
                case enumBeatTypePersonSetDefine.BeatTypePersonSetNull:
                    {
                        // Each bit is subtracted only after the AND test finds it, so a bit that
                        // is already clear is never subtracted a second time and the other bits
                        // are left as they were.
                        if (LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType_IsPerson(BeatTypePersonSet_New, enumBeatTypePersonSetDefine.BeatTypePersonSet_P))
                        {
                            BeatTypePersonSet_New -= (int)enumBeatTypePersonSetDefine.BeatTypePersonSet_P;
                        }
                        if (LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType_IsPerson(BeatTypePersonSet_New, enumBeatTypePersonSetDefine.BeatTypePersonSet_T))
                        {
                            BeatTypePersonSet_New -= (int)enumBeatTypePersonSetDefine.BeatTypePersonSet_T;
                        }
                    }
                    break;
                case enumBeatTypePersonSetDefine.BeatTypePersonSet_P:
                    {
                        // Adding P only when it is absent means repeated calls do not count it
                        // twice. T is then dropped, so after this branch P is set and T is clear.
                        if (!LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType_IsPerson(BeatTypePersonSet_New, enumBeatTypePersonSetDefine.BeatTypePersonSet_P))
                        {
                            BeatTypePersonSet_New += (int)enumBeatTypePersonSetDefine.BeatTypePersonSet_P;
                        }
                        if (LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType_IsPerson(BeatTypePersonSet_New, enumBeatTypePersonSetDefine.BeatTypePersonSet_T))
                        {
                            BeatTypePersonSet_New -= (int)enumBeatTypePersonSetDefine.BeatTypePersonSet_T;
                        }
                    }
                    break;
                // Any other person-set value, BeatTypePersonSet_T included, leaves
                // BeatTypePersonSet as it was read.
                default:
                    break;
            }
            //搏动类型
            DECGTypeBeatType.BeatType = (short)BeatType_New;
            // All three fields are written together at the end, on the object the caller passed
            // in. Result is never set, so the return value is false on every path, and callers see
            // the change only through the object.
            DECGTypeBeatType.BeatType_1 = BeatType1_New;
            DECGTypeBeatType.BeatTypePersonSet = BeatTypePersonSet_New;
            return Result;
        }

        //搏动类型=模板库--是否包含
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateType_Exit(short BeatType, enumBeatTemplateTypeDefine BeatTypeDefine)
        {
            bool Result = false;
            // This is the same AND rule, applied to a template-type mask.
            if ((BeatType & (short)BeatTypeDefine) > 0)
            {
                Result = true;
            }

            return Result;
        }
        //搏动类型=模板库   
        public short LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateType(short BeatType)
        {
            short Result = 0;

            // This short overload goes through the short _MAIN, which reduces the value with
            // BeatTypeGet and then maps it. The template member that comes back is cast back to
            // short.
            enumBeatTemplateTypeDefine _enumBeatTemplateTypeDefine = LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateType_MAIN(BeatType);
            return Result = (short)_enumBeatTemplateTypeDefine;
        }
        //搏动类型=模板库   
        public enumBeatTemplateTypeDefine LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateType_MAIN(short BeatType)
        {
            enumBeatTemplateTypeDefine Result = enumBeatTemplateTypeDefine.BeatTemplateTypeNull;

            enumBeatTypeDefine _enumBeatTypeDefine = LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType_BeatTypeGet(BeatType);
            // BeatTypeGet runs first, so a packed value that carries U or T maps to the U or T
            // template, whatever other bits it has.
            return Result = LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateType_MAIN(_enumBeatTypeDefine);
        }
        //搏动类型=模板库   
        public short LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateType(enumBeatTypeDefine BeatTypeDefine)
        {
            short Result = 0;

            // This overload skips BeatTypeGet, so it needs an exact member. A packed value falls
            // to the default case and gives the Null template as a short.
            enumBeatTemplateTypeDefine _enumBeatTemplateTypeDefine = LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateType_MAIN(BeatTypeDefine);
            return Result = (short)_enumBeatTemplateTypeDefine;
        }
        //搏动类型=模板库
        public enumBeatTemplateTypeDefine LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateType_MAIN(enumBeatTypeDefine BeatTypeDefine)
        {
            enumBeatTemplateTypeDefine Result = enumBeatTemplateTypeDefine.BeatTemplateTypeNull;

            // Each beat type maps to the template member with the same letter; for example,
            // BeatTypeV gives BeatTemplateTypeV. Any unlisted number, including raw values passed
            // through by BeatTypeGet, keeps BeatTemplateTypeNull.
            switch (BeatTypeDefine)
            {
                case enumBeatTypeDefine.BeatTypeNull:
                    Result = enumBeatTemplateTypeDefine.BeatTemplateTypeNull;
                    break;
                case enumBeatTypeDefine.BeatTypeN:
                    Result = enumBeatTemplateTypeDefine.BeatTemplateTypeN;
                    break;
                case enumBeatTypeDefine.BeatTypeS:
                    Result = enumBeatTemplateTypeDefine.BeatTemplateTypeS;
                    break;
                case enumBeatTypeDefine.BeatTypeV:
                    Result = enumBeatTemplateTypeDefine.BeatTemplateTypeV;
                    break;
                case enumBeatTypeDefine.BeatTypeF:
                    Result = enumBeatTemplateTypeDefine.BeatTemplateTypeF;
                    break;
                case enumBeatTypeDefine.BeatTypeP:
                    Result = enumBeatTemplateTypeDefine.BeatTemplateTypeP;
                    break;
                case enumBeatTypeDefine.BeatTypeR:
                    Result = enumBeatTemplateTypeDefine.BeatTemplateTypeR;
                    break;
                case enumBeatTypeDefine.BeatTypeU:
                    Result = enumBeatTemplateTypeDefine.BeatTemplateTypeU;
                    break;
                case enumBeatTypeDefine.BeatTypeT:
                    Result = enumBeatTemplateTypeDefine.BeatTemplateTypeT;
                    break;
                case enumBeatTypeDefine.BeatTypeQRS:
                    Result = enumBeatTemplateTypeDefine.BeatTemplateTypeQRS;
                    break;
                case enumBeatTypeDefine.BeatTypeA:
                    Result = enumBeatTemplateTypeDefine.BeatTemplateTypeA;
                    break;
                case enumBeatTypeDefine.BeatTypeOther:
                    Result = enumBeatTemplateTypeDefine.BeatTemplateTypeOther;
                    break;
                default:
                    break;
            }

            return Result;
        }
        //搏动类型=模板库--人员设置
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateType_IsPerson(short BeatType, enumBeatTemplateTypePersonSetDefine BeatTypeDefine)
        {
            bool Result = false;
            // This tests template person-set bits with the same positive-AND rule, so a zero flag
            // never matches.
            if ((BeatType & (short)BeatTypeDefine) > 0)
            {
                Result = true;
            }

            return Result;
        }

        //搏动类型=模板库--是否包含
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateNO_Exit(short BeatType)
        {
            bool Result = false;

            return Result;
        }

        //搏动类型=辅助诊断-- 房性心动过速   (心房搏动定义)
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisR_PType_Af_Exit(short BeatType, enumBeatDiagnoisisR_PTypeAfDefine BeatTypeDefine)
        {
            bool Result = false;
            // The R_P and QRS diagnosis tests that follow differ only in which flag enum they
            // accept. Each one matches if any bit of the flag is present in BeatType.
            if ((BeatType & (short)BeatTypeDefine) > 0)
            {
                Result = true;
            }

            return Result;
        }
        //搏动类型=辅助诊断-- 房性心动过速   (心房搏动定义)  获取
        public enumBeatDiagnoisisR_PTypeAfDefine LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisR_PTypeAfGet(short BeatDiagnoisisR_PType)
        {
            enumBeatDiagnoisisR_PTypeAfDefine Result = (enumBeatDiagnoisisR_PTypeAfDefine)0;

            // This is a plain cast with no range check. The short passes through bit for bit, so a
            // value with several flags set comes back as that combination rather than as a single
            // member. Use the matching _Exit method to test for one member.
            Result = (enumBeatDiagnoisisR_PTypeAfDefine)BeatDiagnoisisR_PType;

            return Result;
        }           
        //搏动类型=辅助诊断-- 二联性室早诊断提示  (S)
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisR_PType_S_Exit(short BeatType, enumBeatDiagnoisisR_PTypeSDefine BeatTypeDefine)
        {
            bool Result = false;
            if ((BeatType & (short)BeatTypeDefine) > 0)
            {
                Result = true;
            }

            return Result;
        }
        //搏动类型=辅助诊断-- 二联性室早诊断提示 （S）  获取
        public enumBeatDiagnoisisR_PTypeSDefine LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisR_PTypeSGet(short BeatDiagnoisisR_PType)
        {
            enumBeatDiagnoisisR_PTypeSDefine Result = (enumBeatDiagnoisisR_PTypeSDefine)0;

            // This is the same unchecked pass-through as the Af getter, here into the R_P S enum.
            Result = (enumBeatDiagnoisisR_PTypeSDefine)BeatDiagnoisisR_PType;

            return Result;
        }    

        //搏动类型=辅助诊断-- 二联性室早诊断提示  (S)
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisQRSType_S_Exit(short BeatType, enumBeatDiagnoisisQRSTypeSDefine BeatTypeDefine)
        {
            bool Result = false;
            if ((BeatType & (short)BeatTypeDefine) > 0)
            {
                Result = true;
            }

            return Result;
        }
        //搏动类型=辅助诊断-- 二联性室早诊断提示 （S）  获取
        public enumBeatDiagnoisisQRSTypeSDefine LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisQRSTypeSGet(short BeatDiagnoisisQRSType)
        {
            enumBeatDiagnoisisQRSTypeSDefine Result = (enumBeatDiagnoisisQRSTypeSDefine)0;

            // The stored QRS value is reinterpreted as the QRS S enum without any check.
            Result = (enumBeatDiagnoisisQRSTypeSDefine)BeatDiagnoisisQRSType;

            return Result;
        }
        
        //搏动类型=辅助诊断-- 二联性室早诊断提示  (V)
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisR_PType_V_Exit(short BeatType, enumBeatDiagnoisisR_PTypeVDefine BeatTypeDefine)
        {
            bool Result = false;
            if ((BeatType & (short)BeatTypeDefine) > 0)
            {
                Result = true;
            }

            return Result;
        }
        //搏动类型=辅助诊断-- 二联性室早诊断提示 （V）  获取
        public enumBeatDiagnoisisR_PTypeVDefine LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisR_PTypeVGet(short BeatDiagnoisisR_PType)
        {
            enumBeatDiagnoisisR_PTypeVDefine Result = (enumBeatDiagnoisisR_PTypeVDefine)0;

            // This is an unchecked cast into the R_P V enum; combined bits are kept as they are.
            Result = (enumBeatDiagnoisisR_PTypeVDefine)BeatDiagnoisisR_PType;

            return Result;
        }
       

        //搏动类型=辅助诊断-- 二联性室早诊断提示  (V)
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisQRSType_V_Exit(short BeatType, enumBeatDiagnoisisQRSTypeVDefine BeatTypeDefine)
        {
            bool Result = false;
            if ((BeatType & (short)BeatTypeDefine) > 0)
            {
                Result = true;
            }

            return Result;
        }
        //搏动类型=辅助诊断-- 二联性室早诊断提示 （V）  获取
        public enumBeatDiagnoisisQRSTypeVDefine LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisQRSTypeVGet(short BeatDiagnoisisQRSType)
        {
            enumBeatDiagnoisisQRSTypeVDefine Result = (enumBeatDiagnoisisQRSTypeVDefine)0;

            // This is an unchecked cast into the QRS V enum, mirroring the other getters.
            Result = (enumBeatDiagnoisisQRSTypeVDefine)BeatDiagnoisisQRSType;

            return Result;
        }     

        //搏动类型=辅助诊断--人员设置
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisType_IsPerson(short BeatType, enumBeatDiagnoisisTypePersonSetDefine BeatTypeDefine)
        {
            bool Result = false;
            // Diagnosis person-set bits are tested the same way as the other person-set masks.
            if ((BeatType & (short)BeatTypeDefine) > 0)
            {
                Result = true;
            }

            return Result;
        }
        //搏动类型=节律失常--是否包含 N开头
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_NTypeDefineExit(short BeatType, enumBeatArrhythmiaNTypeDefine BeatTypeDefine)
        {
            bool Result = false;
            // This tests arrhythmia flags from the N group. Only the enum type differs from the
            // Other-group test below.
            if ((BeatType & (short)BeatTypeDefine) > 0)
            {
                Result = true;
            }

            return Result;
        }
        //搏动类型=节律失常--是否包含 Other开头
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefineExit(short BeatType, enumBeatArrhythmiaOtherTypeDefine BeatTypeDefine)
        {
            bool Result = false;
            if ((BeatType & (short)BeatTypeDefine) > 0)
            {
                Result = true;
            }

            return Result;
        }


        //搏动类型=节律失常--人员设置 N开头
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_NTypeDefine_IsPerson(short BeatType, enumBeatArrhythmiaNTypePersonSetDefine BeatTypeDefine)
        {
            bool Result = false;
            // This is the person-set counterpart of the N-group arrhythmia test, using the same
            // positive-AND rule.
            if ((BeatType & (short)BeatTypeDefine) > 0)
            {
                Result = true;
            }

            return Result;
        }
        //搏动类型=节律失常--人员设置 Other开头
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefine_IsPerson(short BeatType, enumBeatArrhythmiaOtherTypePersonSetDefine BeatTypeDefine)
        {
            bool Result = false;
            // This is the person-set counterpart of the Other-group arrhythmia test.
            if ((BeatType & (short)BeatTypeDefine) > 0)
            {
                Result = true;
            }

            return Result;
        }

        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatParamLeadST_BeatSTTypeDefineExit(int BeatType, enumBeatSTTypeDefine BeatTypeDefine)
        {
            bool Result = false;
            // Unlike the other tests, this one takes an int and casts the flag to int, so bits
            // beyond the short range can take part in the AND.
            if ((BeatType & (int)BeatTypeDefine) > 0)
            {
                Result = true;
            }

            return Result;
        }
        //搏动类型=ST疑似--人员设置
        public bool LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatParamLeadST_BeatSTTypeDefine_IsPerson(short BeatType, enumBeatSTTypePersonSetDefine BeatTypeDefine)
        {
            bool Result = false;
            // The ST person-set test stays on short, unlike the int-based ST type test above.
            if ((BeatType & (short)BeatTypeDefine) > 0)
            {
                Result = true;
            }

            return Result;
        }
        //波型--QRS，    
        public int waveShape_QRS(int startPosIn, int endPosIn, int RPosIn, int QPosIn, int SPosIn)
        {
            int Result = 0;
            // A window with a negative bound or no width is rejected with 0. Any accepted window
            // sets at least 0x01, so 0 marks a rejected window.
            if (endPosIn < 0 || startPosIn < 0 || endPosIn <= startPosIn)
            {
                return Result;
            }
            try
            {
                //有效性
                Result += 0x01;
                //R波 0x01 0x04
                if (RPosIn > startPosIn && RPosIn < endPosIn)
                {
                    // The bits are 0x01 for a valid window, 0x02 for Q, 0x04 for R and 0x08 for S,
                    // so the result ranges from 0x01 to 0x0F. Each condition adds a different bit
                    // at most once, so the additions act like a bitwise OR.
                    Result += 0x04;
                }
                //Q波 0x01 0x02
                if (QPosIn > startPosIn && QPosIn < endPosIn)
                {
                    // A position counts only when it lies strictly inside the window, so a
                    // position equal to either bound is left out. A negative position always
                    // fails, since startPosIn is at least 0 here.
                    Result += 0x02;
                }
                //S波 0x01 0x08
                if (SPosIn > startPosIn && SPosIn < endPosIn)
                {
                    // Example: start 100, end 200, R 150, Q 120 and S 200 give 0x01 + 0x04 + 0x02
                    // = 0x07. S adds nothing because it sits exactly on the end bound.
                    Result += 0x08;
                }
                
            }
            catch (Exception)
            {
            }

            // The result is 0 only for a rejected window; otherwise it is the packed validity and
            // peak bits.
            return Result;
        }
    }
}
