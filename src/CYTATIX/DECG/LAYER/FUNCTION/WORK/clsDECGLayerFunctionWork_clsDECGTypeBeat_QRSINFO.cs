/*
 * Writes beat classification codes into the record passed by reference; nothing is returned.
 * Rlt2Type_Rlt4Type turns a QRS classification into a beat-type code with its person-set marker.
 * Some cases also write diagnosis codes. The three other methods add or remove one component in an
 * arrhythmia type field and in its person-set field. All four rely on the single helper held in
 * the field below for the beat-type lookup and for testing whether a component is already present,
 * and every call is independent of earlier ones.
 */
using CYTATIX.DECG.LAYER.TYPE;

namespace CYTATIX.DECG.LAYER.FUNCTION.WORK
{
    public class clsDECGLayerFunctionWork_clsDECGTypeBeat_QRSINFO
    {
        /// <summary>
        /// Created once per instance and shared by all four methods; every presence test and the
        /// beat-type lookup go through this object rather than being computed here.
        /// </summary>
        clsDECGLayerFunctionWork_clsDECGTypeBeat tempDECGLayerFunctionWork_clsDECGTypeBeat =
         new clsDECGLayerFunctionWork_clsDECGTypeBeat();

        /// <summary>
        /// Chooses an enumBeatTypeDefine value for type1 and writes its numeric value to
        /// BeatType.BeatType, with BeatTypePersonSet set to 2, or 3 when isPersonSet is true.
        /// Several QRS values share a beat type; NormalAVB, Q_Normal and Q_NormalAVB all become
        /// isNormalAVB. The diagnosis fields written by some cases are what tell such inputs apart.
        /// Any field a case does not assign keeps whatever value the record already held.
        /// </summary>
        public void Rlt2Type_Rlt4Type(
               enumQrsType type1
              , bool isPersonSet
              , ref clsDECGTypeBeat DECGTypeBeat
             )
        {
            // The chosen enum value narrowed to short; this is the value stored in
            // BeatType.BeatType.
            short mBeatTypeCode;
            // Built in two steps: 0 or 1 from isPersonSet, then 2 added.
            short mBeatTypePersonSet;

            enumBeatTypeDefine mBeatType;
            short mBeatType1;

            // Diagnosis R-P code; across the cases only 1, 2, 4, 8 and 16 are assigned.
            short mBeatDiagnoisisR_PType;
            // Only the Q_Normal and Q_Commom cases assign this, both with the Q_Normal value of
            // enumBeatDiagnoisisQRSTypeDefine.
            short mBeatDiagnoisisQrsType;
            // Diagnosis marker, 0 or 1 in most cases; the two Q_Normal-type cases raise it above
            // that.
            short mBeatDiagnoisisPersonSet;

            // Each case recomputes every value it writes, and every case ends in break. Adding a
            // case means repeating the beat-type block and choosing which diagnosis fields to
            // touch.
            switch (type1)
            {
                // Writes only the two beat-type fields; the diagnosis fields on the record are
                // left as they were.
                case enumQrsType.Normal:
                    mBeatType = enumBeatTypeDefine.isNormal;
                    // Worked values: isPersonSet false gives 0 here and 2 after the offset below;
                    // true gives 1, then 3.
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    // The helper's lookup result is held in mBeatType1; only mBeatTypeCode and the
                    // marker are written to the record in this case.
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    // Applied after the 0/1 choice, so the beat-type marker written by this method
                    // is always 2 or 3.
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    break;
                // Beyond the beat type, sets diagnosis R-P code 1 and a diagnosis marker of 0 or
                // 1.
                case enumQrsType.NormalAVB:
                    mBeatType = enumBeatTypeDefine.isNormalAVB;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    mBeatDiagnoisisR_PType = 1;
                    // Unlike the beat-type marker, the diagnosis marker gets no +2 offset here, so
                    // it is plain 0 or 1.
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                // Same shape as NormalAVB, but with the isNormalInner beat type and R-P code 1.
                case enumQrsType.NormalInner:
                    mBeatType = enumBeatTypeDefine.isNormalInner;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    mBeatDiagnoisisR_PType = 1;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                // Same shape as NormalAVB, but with the isNormalVeb beat type and R-P code 1.
                case enumQrsType.NormalVeb:

                    mBeatType = enumBeatTypeDefine.isNormalVeb;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    mBeatDiagnoisisR_PType = 1;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                // isInnerCommon with R-P code 1. Q_Hist_Commom below uses the same beat type with
                // R-P code 4, and that code is all that separates the two.
                case enumQrsType.InnerCommon:

                    mBeatType = enumBeatTypeDefine.isInnerCommon;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    mBeatDiagnoisisR_PType = 1;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                // Interpolation through AbberrantVentricularConduction write only the beat-type
                // pair and leave both diagnosis fields untouched.
                case enumQrsType.Interpolation:

                    mBeatType = enumBeatTypeDefine.isInterpolation;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    break;
                // J beat type only; the diagnosis fields keep their prior values.
                case enumQrsType.J:
                    mBeatType = enumBeatTypeDefine.isJ;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    break;
                // Paced beat type only; the diagnosis fields keep their prior values.
                case enumQrsType.Paced:
                    mBeatType = enumBeatTypeDefine.isPaced;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;

                    break;
                // Maps to isFusionPaced; the enum member names differ in word order between the
                // two enums.
                case enumQrsType.PacedFusion:
                    mBeatType = enumBeatTypeDefine.isFusionPaced;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    break;
                // Pairs beat type only; the diagnosis fields keep their prior values.
                case enumQrsType.Pairs:
                    mBeatType = enumBeatTypeDefine.isPairs;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    break;
                // QuitRT beat type only; the diagnosis fields keep their prior values.
                case enumQrsType.QuitRT:
                    mBeatType = enumBeatTypeDefine.isQuitRT;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    break;
                // Aberrant conduction beat type only; the diagnosis fields keep their prior
                // values.
                case enumQrsType.AbberrantVentricularConduction:
                    mBeatType = enumBeatTypeDefine.isAbberrantVentricularConduction;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    break;
                // Reuses isInnerCommon, but with R-P code 4 instead of the 1 written for
                // InnerCommon.
                case enumQrsType.Q_Hist_Commom:

                    mBeatType = enumBeatTypeDefine.isInnerCommon;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    // This 4 is what lets a reader of the record separate this input from
                    // InnerCommon.
                    mBeatDiagnoisisR_PType = 4;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                // The Non_QRS_NonSinus family all map to isNonDefine. Only the R-P code differs: 1
                // here, and 2, 4, 8 and 16 for the _2, _4, _8 and _16 variants.
                case enumQrsType.Non_QRS_NonSinus:

                    mBeatType = enumBeatTypeDefine.isNonDefine;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    mBeatDiagnoisisR_PType = 1;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                // isNonDefine with R-P code 2.
                case enumQrsType.Non_QRS_NonSinus_2:

                    mBeatType = enumBeatTypeDefine.isNonDefine;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    mBeatDiagnoisisR_PType = 2;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                // isNonDefine with R-P code 4.
                case enumQrsType.Non_QRS_NonSinus_4:

                    mBeatType = enumBeatTypeDefine.isNonDefine;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    mBeatDiagnoisisR_PType = 4;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                // isNonDefine with R-P code 8.
                case enumQrsType.Non_QRS_NonSinus_8:

                    mBeatType = enumBeatTypeDefine.isNonDefine;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    mBeatDiagnoisisR_PType = 8;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                // Writes the same beat type and R-P code 1 as NormalAVB. It also sets the
                // diagnosis QRS type and raises the diagnosis marker.
                case enumQrsType.Q_Normal:

                    mBeatType = enumBeatTypeDefine.isNormalAVB;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    mBeatDiagnoisisR_PType = 1;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    // Q_Normal value from the diagnosis QRS enum, narrowed to short.
                    mBeatDiagnoisisQrsType = (short)enumBeatDiagnoisisQRSTypeDefine.Q_Normal;

                    // A second marker is added on top of the 0 or 1 written just above. Not
                    // person-set gives 0 + 2 = 2; person-set gives 1 + 4 = 5.
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 2; else mBeatDiagnoisisPersonSet = 4;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisQRSType =mBeatDiagnoisisQrsType;
                    // Uses += and so depends on the assignment a few lines above having run first.
                    // Moving it earlier would add onto whatever marker the record held before the
                    // call.
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet += mBeatDiagnoisisPersonSet;
                    break;

                // Beat type isNormal with the Q_Normal diagnosis QRS type. No R-P code is written,
                // so that field keeps its previous value.
                case enumQrsType.Q_Commom:

                    mBeatType = enumBeatTypeDefine.isNormal;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    mBeatDiagnoisisQrsType = (short)enumBeatDiagnoisisQRSTypeDefine.Q_Normal;

                    // Markers 2 or 4 as in Q_Normal, but without a preceding 0/1 base.
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 2; else mBeatDiagnoisisPersonSet = 4;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisQRSType =mBeatDiagnoisisQrsType;
                    // Plain assignment, so the result is 2 or 4 rather than the 2 or 5 that
                    // Q_Normal produces.
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet = mBeatDiagnoisisPersonSet;
                    break;
                // isNormalAVB with R-P code 4; the QRS diagnosis type is not written, which
                // separates this from Q_Normal.
                case enumQrsType.Q_NormalAVB:

                    mBeatType = enumBeatTypeDefine.isNormalAVB;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    mBeatDiagnoisisR_PType = 4;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                // isNormalInner with R-P code 4, where NormalInner uses 1.
                case enumQrsType.Q_NormalInner:

                    mBeatType = enumBeatTypeDefine.isNormalInner;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    mBeatDiagnoisisR_PType = 4;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                // isNonDefine with the largest R-P code, 16.
                case enumQrsType.Non_QRS_NonSinus_16:

                    mBeatType = enumBeatTypeDefine.isNonDefine;
                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    mBeatDiagnoisisR_PType = 16;
                    if (!isPersonSet) mBeatDiagnoisisPersonSet = 0; else mBeatDiagnoisisPersonSet = 1;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisR_PType =mBeatDiagnoisisR_PType;
                    DECGTypeBeat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet =mBeatDiagnoisisPersonSet;
                    break;
                // Any enumQrsType value without a case, including a numeric value cast to the
                // enum, becomes isUnknown. The marker is still 2 or 3, and the diagnosis fields
                // are untouched.
                default:
                    mBeatType = enumBeatTypeDefine.isUnknown;

                    mBeatTypeCode = (short)mBeatType; if (!isPersonSet) mBeatTypePersonSet = 0; else mBeatTypePersonSet = 1;
                    mBeatType1 = tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(mBeatType);
                    mBeatTypePersonSet += 2;
                    DECGTypeBeat.BeatType.BeatType =mBeatTypeCode;
                    DECGTypeBeat.BeatType.BeatTypePersonSet =mBeatTypePersonSet;
                    break;
            }
        }
        /// <summary>
        /// Puts the component named by BeatArrhythmia_Other_type_8 into the other-arrhythmia type
        /// field when isL is true, and takes it out when false. The IsPersonSet_64 component of the
        /// matching person-set field is handled the same way from isPersonSet. The two halves run
        /// one after the other and neither depends on what the first one changed.
        /// </summary>
        public void Rlt2Type_Rlt4TypeL(bool isL, bool isPersonSet
              , ref clsDECGTypeBeat DECGTypeBeat

         )
        {
            short mArrhythmiaType;
            short mArrhythmiaTypePersonSet;

            // Base value added to or subtracted from the stored type; its numeric value comes from
            // the enum.
            enumBeatArrhythmiaOtherTypeDefine mBeatArrhythmiaOtherTypeBase = enumBeatArrhythmiaOtherTypeDefine.BeatArrhythmia_Other_type_8;
            // The current stored value is read first, because the helper's presence test is made
            // against it.
            mArrhythmiaType = DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaType;
            // isL false means the component is to be removed.
            if (!isL)
            {
                // Subtracts only when the helper reports the base present in the stored value.
                // With base B and stored T the field becomes T − B; otherwise it is left alone.
                if (tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefineExit(mArrhythmiaType, mBeatArrhythmiaOtherTypeBase))
                {
                    // The arithmetic is done in int and narrowed back to short by the cast.
                    mArrhythmiaType = (short)(mArrhythmiaType - (int)mBeatArrhythmiaOtherTypeBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaType =mArrhythmiaType;
                }
            }
            else
            {
                // Adds only when the helper reports the base absent, so the base is not added to a
                // value already reported as containing it. The result is T + B.
                if (!tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefineExit(mArrhythmiaType, mBeatArrhythmiaOtherTypeBase))
                {
                    mArrhythmiaType = (short)(mArrhythmiaType + (int)mBeatArrhythmiaOtherTypeBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaType =mArrhythmiaType;
                }
            }

            // Person-set base for this component; it is tested and applied to the person-set
            // field, not the type field.
            enumBeatArrhythmiaOtherTypePersonSetDefine mBeatArrhythmiaPersonSetBase =
                enumBeatArrhythmiaOtherTypePersonSetDefine.BeatArrhythmia_Other_type_IsPersonSet_64;

            // Read fresh from the record; this half runs whether or not the type field changed
            // above.
            mArrhythmiaTypePersonSet = DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaTypePersonSet;
            if (!isPersonSet)
            {
                // Clears the person-set component only when the helper reports it present.
                if (tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefine_IsPerson(mArrhythmiaTypePersonSet, mBeatArrhythmiaPersonSetBase))
                {
                    mArrhythmiaTypePersonSet = (short)(mArrhythmiaTypePersonSet - (int)mBeatArrhythmiaPersonSetBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaTypePersonSet =mArrhythmiaTypePersonSet;
                }
            }
            else
            {
                // Sets the person-set component only when the helper reports it absent.
                if (!tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefine_IsPerson(mArrhythmiaTypePersonSet, mBeatArrhythmiaPersonSetBase))
                {
                    mArrhythmiaTypePersonSet = (short)(mArrhythmiaTypePersonSet + (int)mBeatArrhythmiaPersonSetBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaTypePersonSet=mArrhythmiaTypePersonSet;
                }
            }

        }
        /// <summary>
        /// Same add-or-remove logic as the L method, with base BeatArrhythmia_Other_type_4 and
        /// person-set base IsPersonSet_16. It writes the same two other-arrhythmia fields as the L
        /// method, so each of the two methods adjusts its own component within the same stored
        /// values.
        /// </summary>
        public void Rlt2Type_Rlt4TypeRAsy(bool isRAsy, bool isPersonSet   
               ,ref clsDECGTypeBeat DECGTypeBeat
           )
        {
            short mArrhythmiaType;
            short mArrhythmiaTypePersonSet;

            // The component this method controls within the other-arrhythmia type field.
            enumBeatArrhythmiaOtherTypeDefine mBeatArrhythmiaOtherTypeBase = enumBeatArrhythmiaOtherTypeDefine.BeatArrhythmia_Other_type_4;
            mArrhythmiaType = DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaType;
            if (!isRAsy)
            {
                // Removes the component only when the helper reports it present in the stored
                // value.
                if (tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefineExit(mArrhythmiaType, mBeatArrhythmiaOtherTypeBase))
                {
                    mArrhythmiaType = (short)(mArrhythmiaType - (int)mBeatArrhythmiaOtherTypeBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaType= mArrhythmiaType;
                }
            }
            else
            {
                // Adds the component only when the helper reports it absent, giving T + B.
                if (!tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefineExit(mArrhythmiaType, mBeatArrhythmiaOtherTypeBase))
                {
                    mArrhythmiaType = (short)(mArrhythmiaType + (int)mBeatArrhythmiaOtherTypeBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaType= mArrhythmiaType;
                }
            }

            // Person-set base for the RAsy component, different from the 64 base used by the L
            // method.
            enumBeatArrhythmiaOtherTypePersonSetDefine mBeatArrhythmiaPersonSetBase =
                enumBeatArrhythmiaOtherTypePersonSetDefine.BeatArrhythmia_Other_type_IsPersonSet_16;

            mArrhythmiaTypePersonSet = DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaTypePersonSet;
            if (!isPersonSet)
            {
                // Clears the person-set component only when the helper reports it present.
                if (tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefine_IsPerson(mArrhythmiaTypePersonSet, mBeatArrhythmiaPersonSetBase))
                {
                    mArrhythmiaTypePersonSet = (short)(mArrhythmiaTypePersonSet - (int)mBeatArrhythmiaPersonSetBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaTypePersonSet =mArrhythmiaTypePersonSet;
                }
            }
            else
            {
                // Sets the person-set component only when the helper reports it absent.
                if (!tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_OtherTypeDefine_IsPerson(mArrhythmiaTypePersonSet, mBeatArrhythmiaPersonSetBase))
                {
                    mArrhythmiaTypePersonSet = (short)(mArrhythmiaTypePersonSet + (int)mBeatArrhythmiaPersonSetBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaTypePersonSet =mArrhythmiaTypePersonSet;
                }
            }

        }

        /// <summary>
        /// Same add-or-remove logic, applied to BeatArrhythmiaNType instead of the other-arrhythmia
        /// fields. It uses the N-type helper tests, with base BeatArrhythmia_N_type_4 for the type
        /// and the N person-set enum for the marker.
        /// </summary>
        public void Rlt2Type_Rlt4TypeNAsy(bool isNAsy, bool isPersonSet
              , ref clsDECGTypeBeat DECGTypeBeat
          )
        {
            short mArrhythmiaTypePersonSet;
            short mArrhythmiaType;
            // Base from the N-type enum, tested through the N-type helper rather than the
            // other-type one.
            enumBeatArrhythmiaNTypeDefine mBeatArrhythmiaNTypeBase = enumBeatArrhythmiaNTypeDefine.BeatArrhythmia_N_type_4;

            mArrhythmiaType = DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaNType.BeatArrhythmiaType;
            if (!isNAsy)
            {
                // Subtracts the base only when the N-type helper reports it present.
                if (tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_NTypeDefineExit(mArrhythmiaType, mBeatArrhythmiaNTypeBase))
                {
                    mArrhythmiaType = (short)(mArrhythmiaType - (int)mBeatArrhythmiaNTypeBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaNType.BeatArrhythmiaType=mArrhythmiaType;
                }
            }
            else
            {
                // Adds the base only when the N-type helper reports it absent.
                if (!tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_NTypeDefineExit(mArrhythmiaType, mBeatArrhythmiaNTypeBase))
                {
                    mArrhythmiaType = (short)(mArrhythmiaType + (int)mBeatArrhythmiaNTypeBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaNType.BeatArrhythmiaType=mArrhythmiaType;
                }
            }

            // Member named as it stands in enumBeatArrhythmiaNTypePersonSetDefine; it is paired
            // with the N-type person-set test.
            enumBeatArrhythmiaNTypePersonSetDefine mBeatArrhythmiaPersonSetBase =
                enumBeatArrhythmiaNTypePersonSetDefine.BeatArrhythmia_Other_type_IsPersonSet_16;

            // Read separately from the type field; the person-set update does not depend on
            // whether the type changed.
            mArrhythmiaTypePersonSet = DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaNType.BeatArrhythmiaTypePersonSet;
            if (!isPersonSet)
            {
                if (tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_NTypeDefine_IsPerson(mArrhythmiaTypePersonSet, mBeatArrhythmiaPersonSetBase))
                {
                    // Removes the person-set base, with the int result narrowed to short.
                    mArrhythmiaTypePersonSet = (short)(mArrhythmiaTypePersonSet - (int)mBeatArrhythmiaPersonSetBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaNType.BeatArrhythmiaTypePersonSet=mArrhythmiaTypePersonSet;
                }
            }
            else
            {
                if (!tempDECGLayerFunctionWork_clsDECGTypeBeat.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatArrhythmiaType_NTypeDefine_IsPerson(mArrhythmiaTypePersonSet, mBeatArrhythmiaPersonSetBase))
                {
                    // Adds the person-set base only when it was reported absent, so a stored value
                    // already reported as containing it is not increased again.
                    mArrhythmiaTypePersonSet = (short)(mArrhythmiaTypePersonSet + (int)mBeatArrhythmiaPersonSetBase);
                    DECGTypeBeat.BeatArrhythmiaType.BeatArrhythmiaNType.BeatArrhythmiaTypePersonSet=mArrhythmiaTypePersonSet;
                }
            }
           
        }
    }
}
