using CYTATIX.DECG.LAYER.TYPE;

namespace CYTATIX.DECG.LAYER.FUNCTION.WORK
{
    public class clsDECGLayerFunctionWork_clsDECGTypeBeat_QRSINFO
    {
        clsDECGLayerFunctionWork_clsDECGTypeBeat tempDECGLayerFunctionWork_clsDECGTypeBeat =
         new clsDECGLayerFunctionWork_clsDECGTypeBeat();

        /// <summary>
        /// Maps one detected QRS classification onto the stored beat type and, for some classes,
        /// onto the diagnosis codes of DECGTypeBeat. Each case overwrites BeatType and
        /// BeatTypePersonSet. Diagnosis fields are written only in the cases that set them, so the
        /// other cases leave the old diagnosis values in place.
        /// </summary>
        public void Rlt2Type_Rlt4Type(
               enumQrsType type1
              , bool isPersonSet
              , ref clsDECGTypeBeat DECGTypeBeat
             )
        {
            short orgTmp_true;
            short orgTmp_fileds;

            enumBeatTypeDefine mBeatType;
            short tmpBool;

            short mBeatDiagnoisisR_PType;
            short mBeatDiagnoisisQrsType;
            short mBeatDiagnoisisPersonSet;

            switch (type1)
            {
                case enumQrsType.Normal:
                    mBeatType = enumBeatTypeDefine.isNormal;
                    // BeatTypePersonSet starts as 1 when a person set the value and 0 when the
                    // analysis did. Two is then always added, so the stored value is 2 for an
                    // automatic result and 3 for a manual one.
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    // The added 2 is the same in every case, so readers can depend on it being
                    // present. Changing it here means changing every other case as well.
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    break;
                case enumQrsType.NormalAVB:
                    mBeatType = enumBeatTypeDefine.isNormalAVB;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    // R_PType 1 is the diagnosis code this case shares with NormalInner,
                    // NormalVeb, InnerCommon, Non_QRS_NonSinus and Q_Normal. The diagnosis
                    // person-set value is a plain 0 or 1 and has no added 2.
                    mBeatDiagnoisisR_PType = 1;
                    // This assignment replaces BeatDiagnoisisTypePersonSet outright, so any
                    // earlier bits in that field are lost.
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                case enumQrsType.NormalInner:
                    mBeatType = enumBeatTypeDefine.isNormalInner;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    mBeatDiagnoisisR_PType = 1;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                case enumQrsType.NormalVeb:

                    mBeatType = enumBeatTypeDefine.isNormalVeb;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    mBeatDiagnoisisR_PType = 1;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                case enumQrsType.InnerCommon:

                    mBeatType = enumBeatTypeDefine.isInnerCommon;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    mBeatDiagnoisisR_PType = 1;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                case enumQrsType.Interpolation:

                    mBeatType = enumBeatTypeDefine.isInterpolation;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    break;
                case enumQrsType.J:
                    mBeatType = enumBeatTypeDefine.isJ;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    break;
                case enumQrsType.Paced:
                    mBeatType = enumBeatTypeDefine.isPaced;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;

                    break;
                case enumQrsType.PacedFusion:
                    mBeatType = enumBeatTypeDefine.isFusionPaced;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    break;
                case enumQrsType.Pairs:
                    mBeatType = enumBeatTypeDefine.isPairs;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    break;
                case enumQrsType.QuitRT:
                    mBeatType = enumBeatTypeDefine.isQuitRT;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    break;
                case enumQrsType.AbberrantVentricularConduction:
                    mBeatType = enumBeatTypeDefine.isAbberrantVentricularConduction;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    break;
                case enumQrsType.Q_Hist_Commom:

                    // Q_Hist_Commom stores the same beat type as InnerCommon and differs from it
                    // only in the R_PType code, which is 4 here instead of 1.
                    mBeatType = enumBeatTypeDefine.isInnerCommon;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    mBeatDiagnoisisR_PType = 4;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                case enumQrsType.Non_QRS_NonSinus:

                    // All Non_QRS_NonSinus variants store isNonDefine as the beat type. They are
                    // told apart only by R_PType: 1 for the plain variant and 2, 4, 8 or 16 for
                    // the suffixed ones, matching each suffix.
                    mBeatType = enumBeatTypeDefine.isNonDefine;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    mBeatDiagnoisisR_PType = 1;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                case enumQrsType.Non_QRS_NonSinus_2:

                    mBeatType = enumBeatTypeDefine.isNonDefine;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    mBeatDiagnoisisR_PType = 2;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                case enumQrsType.Non_QRS_NonSinus_4:

                    mBeatType = enumBeatTypeDefine.isNonDefine;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    mBeatDiagnoisisR_PType = 4;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                case enumQrsType.Non_QRS_NonSinus_8:

                    mBeatType = enumBeatTypeDefine.isNonDefine;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    mBeatDiagnoisisR_PType = 8;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                case enumQrsType.Q_Normal:

                    // Q_Normal stores the beat type isNormalAVB, not isNormal, and writes both
                    // diagnosis fields.
                    mBeatType = enumBeatTypeDefine.isNormalAVB;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    mBeatDiagnoisisR_PType = 1;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    // A QRS-type code is added on top of the R_P code. Its person-set share is 2
                    // when automatic and 4 when manual, so the two shares can sit side by side in
                    // one field.
                    mBeatDiagnoisisQrsType = (short)enumBeatDiagnoisisQRSTypeDefine.Q_Normal;

                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 2; else mBeatDiagnoisisPersonSet = 4;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisQRSType =mBeatDiagnoisisQrsType;
                    // The field is incremented here, not assigned. It already holds 0 or 1 from
                    // the lines above, so the result is 2 for an automatic result and 5 for a
                    // manual one. Running the increment twice would corrupt it, which is why it
                    // must follow the plain assignment above.
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet += mBeatDiagnoisisPersonSet;
                    break;

                case enumQrsType.Q_Commom:

                    // Q_Commom stores the beat type isNormal and the QRS code Q_Normal. It leaves
                    // R_PType untouched.
                    mBeatType = enumBeatTypeDefine.isNormal;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    mBeatDiagnoisisQrsType = (short)enumBeatDiagnoisisQRSTypeDefine.Q_Normal;

                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 2; else mBeatDiagnoisisPersonSet = 4;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisQRSType =mBeatDiagnoisisQrsType;
                    // Unlike the Q_Normal case, this line assigns rather than adds. The field ends
                    // as exactly 2 for an automatic result or 4 for a manual one, and any R_P
                    // person-set share is dropped.
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet = mBeatDiagnoisisPersonSet;
                    break;
                case enumQrsType.Q_NormalAVB:

                    mBeatType = enumBeatTypeDefine.isNormalAVB;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    // Q_NormalAVB and Q_NormalInner use R_PType 4, while NormalAVB and NormalInner
                    // use 1. The beat type is the same in each pair.
                    mBeatDiagnoisisR_PType = 4;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                case enumQrsType.Q_NormalInner:

                    mBeatType = enumBeatTypeDefine.isNormalInner;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    mBeatDiagnoisisR_PType = 4;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                case enumQrsType.Non_QRS_NonSinus_16:

                    mBeatType = enumBeatTypeDefine.isNonDefine;
                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    mBeatDiagnoisisR_PType = 16;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                default:
                    // Any QRS class that has no case of its own is stored as isUnknown, with
                    // BeatTypePersonSet written as usual. No diagnosis field is touched.
                    mBeatType = enumBeatTypeDefine.isUnknown;

                    orgTmp_true = (short)mBeatType; if (!isPersonSet) orgTmp_fileds = 0; else orgTmp_fileds = 1;
                    tmpBool = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    orgTmp_fileds += 2;
                    DECGTypeBeat.BeatType.BeatType =orgTmp_true;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =orgTmp_fileds;
                    break;
            }
        }
        /// <summary>
        /// Switches the Other-type flag with value 8 on or off according to isL. It then switches
        /// the person-set flag with value 64 according to isPersonSet. Every other flag in both
        /// fields is kept.
        /// </summary>
        public void Rlt2Type_Rlt4TypeL(bool isL, bool isPersonSet
              , ref clsDECGTypeBeat DECGTypeBeat

         )
        {
            short orgTmp;
            short orgTmp2;

            enumBeatArrhythmiaOtherTypeDefine mBeatArrhythmiaOtherTypeBase = enumBeatArrhythmiaOtherTypeDefine.BeatArrhythmia_Other_type_8;
            orgTmp = DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaType;
            // The flag is removed by subtraction and added by addition. The existence check is
            // what makes each step idempotent. Without it, clearing an absent flag would subtract
            // 8 from unrelated bits, and setting a present one would carry into a higher bit. For
            // example, 3 with the flag set gives 11, and clearing it gives 3 again.
            if (!isL)
            {
                if (tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefineExit(orgTmp, mBeatArrhythmiaOtherTypeBase))
                {
                    // The arithmetic is done in int and cast back to short. Values stay small
                    // because the checks prevent repeated adds.
                    orgTmp = (short)(orgTmp - (int)mBeatArrhythmiaOtherTypeBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaType =orgTmp;
                }
            }
            else
            {
                if (!tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefineExit(orgTmp, mBeatArrhythmiaOtherTypeBase))
                {
                    orgTmp = (short)(orgTmp + (int)mBeatArrhythmiaOtherTypeBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaType =orgTmp;
                }
            }

            // The person-set bit for this flag is 64, which is separate from the flag value 8.
            // Whether the flag is on and who set it are therefore kept independent.
            enumBeatArrhythmiaOtherTypePersonSetDefine mBeatArrhythmiaPersonSettmp_base =
                enumBeatArrhythmiaOtherTypePersonSetDefine.BeatArrhythmia_Other_type_IsPersonSet_64;

            orgTmp2 = DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaTypePersonSet;
            // When isPersonSet is false, the person-set bit is cleared even if the flag itself
            // stays on.
            if (!isPersonSet)
            {
                if (tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefine_IsPerson(orgTmp2, mBeatArrhythmiaPersonSettmp_base))
                {
                    orgTmp2 = (short)(orgTmp2 - (int)mBeatArrhythmiaPersonSettmp_base);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaTypePersonSet =orgTmp2;
                }
            }
            else
            {
                if (!tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefine_IsPerson(orgTmp2, mBeatArrhythmiaPersonSettmp_base))
                {
                    orgTmp2 = (short)(orgTmp2 + (int)mBeatArrhythmiaPersonSettmp_base);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaTypePersonSet=orgTmp2;
                }
            }

        }
        /// <summary>
        /// Follows the same pattern as the method for L, but uses Other-type flag 4 and person-set
        /// bit 16. These must stay distinct from 8 and 64, or the two methods would clear each
        /// other's bits.
        /// </summary>
        public void Rlt2Type_Rlt4TypeRAsy(bool isRAsy, bool isPersonSet   
               ,ref clsDECGTypeBeat DECGTypeBeat
           )
        {
            short orgTmp;
            short orgTmp2;

            enumBeatArrhythmiaOtherTypeDefine mBeatArrhythmiaOtherTypeBase = enumBeatArrhythmiaOtherTypeDefine.BeatArrhythmia_Other_type_4;
            orgTmp = DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaType;
            // Adding only when the flag is absent and subtracting only when it is present keeps
            // repeated calls with the same argument from changing the stored value.
            if (!isRAsy)
            {
                if (tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefineExit(orgTmp, mBeatArrhythmiaOtherTypeBase))
                {
                    orgTmp = (short)(orgTmp - (int)mBeatArrhythmiaOtherTypeBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaType= orgTmp;
                }
            }
            else
            {
                if (!tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefineExit(orgTmp, mBeatArrhythmiaOtherTypeBase))
                {
                    orgTmp = (short)(orgTmp + (int)mBeatArrhythmiaOtherTypeBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaType= orgTmp;
                }
            }

            // Person-set bit 16 in the Other-type person-set field belongs to the RAsy flag.
            enumBeatArrhythmiaOtherTypePersonSetDefine mBeatArrhythmiaPersonSettmp_base =
                enumBeatArrhythmiaOtherTypePersonSetDefine.BeatArrhythmia_Other_type_IsPersonSet_16;

            orgTmp2 = DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaTypePersonSet;
            if (!isPersonSet)
            {
                if (tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefine_IsPerson(orgTmp2, mBeatArrhythmiaPersonSettmp_base))
                {
                    orgTmp2 = (short)(orgTmp2 - (int)mBeatArrhythmiaPersonSettmp_base);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaTypePersonSet =orgTmp2;
                }
            }
            else
            {
                if (!tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefine_IsPerson(orgTmp2, mBeatArrhythmiaPersonSettmp_base))
                {
                    orgTmp2 = (short)(orgTmp2 + (int)mBeatArrhythmiaPersonSettmp_base);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaTypePersonSet =orgTmp2;
                }
            }

        }

        /// <summary>
        /// Works like the RAsy method, but on the N-type arithmetic field instead of the Other-type
        /// field. The flag value is 4 and the person-set bit is 16, checked with the N-type
        /// helpers.
        /// </summary>
        public void Rlt2Type_Rlt4TypeNAsy(bool isNAsy, bool isPersonSet
              , ref clsDECGTypeBeat DECGTypeBeat
          )
        {
            short orgTmp2;
            short orgTmp;
            enumBeatArrhythmiaNTypeDefine mBeatArrhythmiaOtherTypeBase = enumBeatArrhythmiaNTypeDefine.BeatArrhythmia_N_type_4;

            orgTmp = DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaNType.BeatArrhythmiaType;
            // The N-type helpers check for the flag, so the add and subtract steps never apply
            // twice. For example, 5 with the flag on stays 5 when set again and becomes 1 when
            // cleared.
            if (!isNAsy)
            {
                if (tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_NTypeDefineExit(orgTmp, mBeatArrhythmiaOtherTypeBase))
                {
                    orgTmp = (short)(orgTmp - (int)mBeatArrhythmiaOtherTypeBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaNType.BeatArrhythmiaType=orgTmp;
                }
            }
            else
            {
                if (!tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_NTypeDefineExit(orgTmp, mBeatArrhythmiaOtherTypeBase))
                {
                    orgTmp = (short)(orgTmp + (int)mBeatArrhythmiaOtherTypeBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaNType.BeatArrhythmiaType=orgTmp;
                }
            }

            // The N-type person-set enum is used here with the same bit 16. This field is separate
            // from the Other-type person-set field, so the two do not collide.
            enumBeatArrhythmiaNTypePersonSetDefine mBeatArrhythmiaPersonSettmp_base =
                enumBeatArrhythmiaNTypePersonSetDefine.BeatArrhythmia_Other_type_IsPersonSet_16;

            orgTmp2 = DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaNType.BeatArrhythmiaTypePersonSet;
            if (!isPersonSet)
            {
                if (tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_NTypeDefine_IsPerson(orgTmp2, mBeatArrhythmiaPersonSettmp_base))
                {
                    orgTmp2 = (short)(orgTmp2 - (int)mBeatArrhythmiaPersonSettmp_base);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaNType.BeatArrhythmiaTypePersonSet=orgTmp2;
                }
            }
            else
            {
                if (!tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_NTypeDefine_IsPerson(orgTmp2, mBeatArrhythmiaPersonSettmp_base))
                {
                    orgTmp2 = (short)(orgTmp2 + (int)mBeatArrhythmiaPersonSettmp_base);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaNType.BeatArrhythmiaTypePersonSet=orgTmp2;
                }
            }
           
        }
    }
}
