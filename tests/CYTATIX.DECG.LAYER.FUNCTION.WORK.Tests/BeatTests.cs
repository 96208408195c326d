/*
 * Checks the beat work classes on single beats: creating a beat, reading and changing its type
 * codes, and mapping types to templates. It also tests diagnosis and flag codes, builds QRS shape
 * flags, runs the TYPECONFINE_4_0 predicates on stored codes, and turns a QRS result into stored
 * type, diagnosis and arrhythmia bits. NewBeat gets every beat from the layer's init call, so each
 * test starts from the same defaults. Most expectations are bit masks, traced from the bits set
 * just before, and calls that are repeated show which writes leave the result unchanged.
 */
using CYTATIX.DECG.LAYER.FUNCTION.WORK;
using CYTATIX.DECG.LAYER.FUNCTION.WORK.Log;
using CYTATIX.DECG.LAYER.TYPE;
using Xunit;

namespace CYTATIX.DECG.LAYER.FUNCTION.WORK.Tests
{
    public class BeatTests
    {
        private readonly clsDECGLayerFunctionWork_clsDECGTypeBeat work = new clsDECGLayerFunctionWork_clsDECGTypeBeat();
        private readonly clsDECGLayerFunctionWork_clsDECGTypeBeat_QRSINFO qrs = new clsDECGLayerFunctionWork_clsDECGTypeBeat_QRSINFO();

        /// <summary>
        /// The beat is passed in as null and comes back initialised with one ST entry per lead;
        /// there are two leads unless a test asks otherwise.
        /// </summary>
        private clsDECGTypeBeat NewBeat(int leads = 2)
        {
            clsDECGTypeBeat beat = null;
            work.LayerFunctionWork_DECGMainInit_clsDECGTypeBeat(ref beat, leads);
            return beat;
        }

        [Fact]
        public void BeatRecord_NewBeatChangeTypeAndTemplate()
        {
            clsDECGTypeBeat beat = NewBeat(3);
            // Three leads give three ST entries, each with shape 0.
            Assert.Equal(3, beat.ListSTValue.Length);
            Assert.All(beat.ListSTValue, st => Assert.Equal(0, st.STShape));
            Assert.Equal((short)enumBeatTypeDefine.BeatTypeNull, beat.BeatType.BeatType);
            Assert.Equal((short)enumBeatTemplateTypeDefine.BeatTemplateTypeNull, beat.BeatTemplateType.BeatTemplateType);
            // The nested wave and arrhythmia objects exist from the start, so tests can write
            // through them without creating them.
            Assert.NotNull(beat.BeatWaveZH);
            Assert.NotNull(beat.BeatArrhythmiaType.BeatArrhythmiaOtherType);

            // BeatType is passed by ref as a field of the beat, so the change lands in the beat
            // itself. Setting V also sets BeatType_1 to 1 and adds person-set P, and the template
            // follows as V.
            work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTypeChange(ref beat.BeatType, enumBeatTypeDefine.BeatTypeV, enumBeatTypePersonSetDefine.BeatTypePersonSet_P);
            Assert.True(work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTypeEqual(beat.BeatType.BeatType, enumBeatTypeDefine.BeatTypeV));
            Assert.Equal(1, beat.BeatType.BeatType_1);
            Assert.True(work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType_IsPerson(beat.BeatType.BeatTypePersonSet, enumBeatTypePersonSetDefine.BeatTypePersonSet_P));
            Assert.Equal((short)enumBeatTemplateTypeDefine.BeatTemplateTypeV, work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateType(beat.BeatType.BeatType));
            Assert.True(TYPECONFINE_4_0.isV(beat.BeatType.BeatType));
        }

        [Fact]
        public void BeatTypeGet_UBeforeTThenPlainCast()
        {
            short u = (short)enumBeatTypeDefine.BeatTypeU, t = (short)enumBeatTypeDefine.BeatTypeT, n = (short)enumBeatTypeDefine.N;
            // U and T set together give U, so U is checked first; T with N gives T.
            Assert.Equal(enumBeatTypeDefine.BeatTypeU, work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType_BeatTypeGet((short)(u | t)));
            Assert.Equal(enumBeatTypeDefine.BeatTypeT, work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType_BeatTypeGet((short)(t | n)));
            // 3 carries neither a U nor a T bit and comes back as the same number cast to the
            // enum.
            Assert.Equal((enumBeatTypeDefine)3, work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType_BeatTypeGet(3));
            // 3 passes the containment test for S but fails the equality test, which needs the
            // whole code to be S.
            Assert.True(work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTypeExit(3, enumBeatTypeDefine.S));
            Assert.False(work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTypeEqual(3, enumBeatTypeDefine.S));

            // Class-1 value: 0 for Null and for codes with no name, 1 for every named type.
            Assert.Equal(0, work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1((short)0));
            // 128 has no name in the enum, so it counts as class 0, like Null.
            Assert.Equal(0, work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(128));
            // u | n is not a single named value but still gives 1.
            Assert.Equal(1, work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1((short)(u | n)));
            Assert.Equal(1, work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatType1(enumBeatTypeDefine.BeatTypeOther));
        }

        [Fact]
        public void TypeChange_PersonSetPAndTAddRemoveAndRepeat()
        {
            short p = (short)enumBeatTypePersonSetDefine.BeatTypePersonSet_P, t = (short)enumBeatTypePersonSetDefine.BeatTypePersonSet_T;
            // The start value holds type N with class 1, and a person set of T plus the analysis
            // bit 1.
            var type = new clsDECGTypeBeatType { BeatType = (short)enumBeatTypeDefine.BeatTypeN, BeatType_1 = 1, BeatTypePersonSet = (short)(t | 1) };

            // P is added and T cleared; the analysis bit 1 stays.
            work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTypeChange(ref type, enumBeatTypeDefine.BeatTypeNull, enumBeatTypePersonSetDefine.BeatTypePersonSet_P);
            // T is removed and P added, so T | 1 becomes P | 1; changing to Null also clears the
            // type and sets BeatType_1 to 0.
            Assert.Equal(p | 1, type.BeatTypePersonSet);
            Assert.Equal(0, type.BeatType);
            Assert.Equal(0, type.BeatType_1);
            // Asking for P again leaves P | 1 as it was, and the type becomes T.
            work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTypeChange(ref type, enumBeatTypeDefine.BeatTypeT, enumBeatTypePersonSetDefine.BeatTypePersonSet_P);
            Assert.Equal(p | 1, type.BeatTypePersonSet);
            Assert.Equal((short)enumBeatTypeDefine.BeatTypeT, type.BeatType);

            // T alone changes nothing in the person set; a type with no name keeps the old type.
            work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTypeChange(ref type, (enumBeatTypeDefine)128, enumBeatTypePersonSetDefine.BeatTypePersonSet_T);
            Assert.Equal(p | 1, type.BeatTypePersonSet);
            Assert.Equal((short)enumBeatTypeDefine.BeatTypeT, type.BeatType);

            // PersonSetNull clears P and keeps the analysis bit, giving 1; the repeat below shows
            // the result stays the same.
            work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTypeChange(ref type, enumBeatTypeDefine.BeatTypeS, enumBeatTypePersonSetDefine.BeatTypePersonSetNull);
            Assert.Equal(1, type.BeatTypePersonSet);
            work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTypeChange(ref type, enumBeatTypeDefine.BeatTypeS, enumBeatTypePersonSetDefine.BeatTypePersonSetNull);
            Assert.Equal(1, type.BeatTypePersonSet);
        }

        [Fact]
        public void TemplateType_MapsEveryTypeOneToOne()
        {
            // Each named beat type pairs with the template of the same name, Null included.
            var pairs = new (enumBeatTypeDefine, enumBeatTemplateTypeDefine)[]
            {
                (enumBeatTypeDefine.BeatTypeNull, enumBeatTemplateTypeDefine.BeatTemplateTypeNull),
                (enumBeatTypeDefine.BeatTypeN, enumBeatTemplateTypeDefine.BeatTemplateTypeN),
                (enumBeatTypeDefine.BeatTypeS, enumBeatTemplateTypeDefine.BeatTemplateTypeS),
                (enumBeatTypeDefine.BeatTypeV, enumBeatTemplateTypeDefine.BeatTemplateTypeV),
                (enumBeatTypeDefine.BeatTypeF, enumBeatTemplateTypeDefine.BeatTemplateTypeF),
                (enumBeatTypeDefine.BeatTypeP, enumBeatTemplateTypeDefine.BeatTemplateTypeP),
                (enumBeatTypeDefine.BeatTypeR, enumBeatTemplateTypeDefine.BeatTemplateTypeR),
                (enumBeatTypeDefine.BeatTypeU, enumBeatTemplateTypeDefine.BeatTemplateTypeU),
                (enumBeatTypeDefine.BeatTypeT, enumBeatTemplateTypeDefine.BeatTemplateTypeT),
                (enumBeatTypeDefine.BeatTypeQRS, enumBeatTemplateTypeDefine.BeatTemplateTypeQRS),
                (enumBeatTypeDefine.BeatTypeA, enumBeatTemplateTypeDefine.BeatTemplateTypeA),
                (enumBeatTypeDefine.BeatTypeOther, enumBeatTemplateTypeDefine.BeatTemplateTypeOther),
            };
            foreach (var (beatType, template) in pairs)
            {
                // Both overloads are checked: the enum one, and the short one on the raw code.
                Assert.Equal(template, work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateType_MAIN(beatType));
                Assert.Equal((short)template, work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateType((short)beatType));
            }
            // A combined code has no name and maps to Null; the T bit wins over the rest.
            Assert.Equal(0, work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateType(3));
            // The T bit with 2 added still maps to template T.
            Assert.Equal((short)enumBeatTemplateTypeDefine.BeatTemplateTypeT, work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateType((short)((short)enumBeatTypeDefine.BeatTypeT | 2)));
            // Code 6 is expected to contain template V, and TemplateNO_Exit is expected to be
            // false for it.
            Assert.True(work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateType_Exit(6, enumBeatTemplateTypeDefine.BeatTemplateTypeV));
            Assert.False(work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateNO_Exit(6));
        }

        [Fact]
        public void DiagnosisAndFlagCodes_PlainCastsAndBitTests()
        {
            // The five Get methods return 6 as a plain cast to their own enum.
            Assert.Equal((enumBeatDiagnoisisR_PTypeAfDefine)6, work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisR_PTypeAfGet(6));
            Assert.Equal((enumBeatDiagnoisisR_PTypeSDefine)6, work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisR_PTypeSGet(6));
            Assert.Equal((enumBeatDiagnoisisQRSTypeSDefine)6, work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisQRSTypeSGet(6));
            Assert.Equal((enumBeatDiagnoisisR_PTypeVDefine)6, work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisR_PTypeVGet(6));
            Assert.Equal((enumBeatDiagnoisisQRSTypeVDefine)6, work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisQRSTypeVGet(6));
            // 6 is binary 110, so flags 4 and 2 are set and flag 1 is not.
            Assert.True(work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisR_PType_Af_Exit(6, (enumBeatDiagnoisisR_PTypeAfDefine)4));
            Assert.False(work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisR_PType_S_Exit(6, (enumBeatDiagnoisisR_PTypeSDefine)1));
            Assert.True(work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisQRSType_S_Exit(6, (enumBeatDiagnoisisQRSTypeSDefine)2));
            // Flag 0 has no bits, so it tests false even against 6.
            Assert.False(work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisR_PType_V_Exit(6, (enumBeatDiagnoisisR_PTypeVDefine)0));
            Assert.True(work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisQRSType_V_Exit(6, (enumBeatDiagnoisisQRSTypeVDefine)2));
            // 5 is binary 101, which includes 4.
            Assert.True(work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatDiagnoisisType_IsPerson(5, (enumBeatDiagnoisisTypePersonSetDefine)4));
            // The 0x10000 bit is found in 0x10001; below, 1 and 2 share no bit, so both person
            // tests are false.
            Assert.True(work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatParamLeadST_BeatSTTypeDefineExit(0x10000 | 1, (enumBeatSTTypeDefine)0x10000));
            Assert.False(work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatParamLeadST_BeatSTTypeDefine_IsPerson(1, (enumBeatSTTypePersonSetDefine)2));
            Assert.False(work.LayerFunctionWork_clsDECGTypeBeat_DECGTypeBeatTemplateType_IsPerson(1, (enumBeatTemplateTypePersonSetDefine)2));
        }

        [Fact]
        public void QrsShape_FlagsForRQAndSInsideTheSpan()
        {
            // Moving only the last argument from 60 to 40 adds bit 0x08 and gives 0x0F; with the
            // third and fourth arguments on the span ends 10 and 50, only 0x01 is left.
            Assert.Equal(0x07, work.waveShape_QRS(10, 50, 30, 12, 60));
            Assert.Equal(0x0F, work.waveShape_QRS(10, 50, 30, 12, 40));
            Assert.Equal(0x01, work.waveShape_QRS(10, 50, 10, 50, 0));
            // A span of zero width, or a negative first argument, gives no flags.
            Assert.Equal(0, work.waveShape_QRS(10, 10, 10, 10, 10));
            Assert.Equal(0, work.waveShape_QRS(-1, 50, 30, 12, 40));
        }

        [Fact]
        public void StoredCodes_NamedPredicatesAndUnnamedCodes()
        {
            // Each predicate accepts one power of two, from 1 for N up to 2048 for W, and 512
            // satisfies both isX and isGanRao.
            Assert.Equal(enumBeatTypeDefine.N, TYPECONFINE_4_0.GetRlt4_0_Type1(1));
            Assert.True(TYPECONFINE_4_0.isN(1));
            Assert.True(TYPECONFINE_4_0.isS(2));
            Assert.True(TYPECONFINE_4_0.isV(4));
            Assert.True(TYPECONFINE_4_0.isAF(8));
            Assert.True(TYPECONFINE_4_0.isAf(16));
            Assert.True(TYPECONFINE_4_0.isA(32));
            Assert.True(TYPECONFINE_4_0.isJ(64));
            Assert.True(TYPECONFINE_4_0.isVF(128));
            Assert.True(TYPECONFINE_4_0.isVf(256));
            Assert.True(TYPECONFINE_4_0.isX(512));
            Assert.True(TYPECONFINE_4_0.isGanRao(512));
            Assert.True(TYPECONFINE_4_0.isI(1024));
            Assert.True(TYPECONFINE_4_0.isW(2048));
            // isN rejects 3 even though 3 includes bit 1, so these predicates compare the whole
            // code rather than test a single bit.
            Assert.False(TYPECONFINE_4_0.isN(2));
            Assert.False(TYPECONFINE_4_0.isN(3));
            // A U or T bit hides every other code.
            Assert.False(TYPECONFINE_4_0.isN((short)((short)enumBeatTypeDefine.BeatTypeU | 1)));
            Assert.False(TYPECONFINE_4_0.isVF((short)((short)enumBeatTypeDefine.BeatTypeT | 128)));
            // With an empty diagnosis, the VES, SES and JE tests are false even for codes 4 and 2,
            // so they need the diagnosis as well as the type.
            Assert.False(TYPECONFINE_4_0.isVES(4, new clsDECGTypeBeatDiagnoisisType()));
            Assert.False(TYPECONFINE_4_0.isSES(2, new clsDECGTypeBeatDiagnoisisType()));
            Assert.False(TYPECONFINE_4_0.isJE(2, new clsDECGTypeBeatDiagnoisisType()));
        }

        [Fact]
        public void QrsResult_NormalBeatIsStoredAsN()
        {
            clsDECGTypeBeat beat = NewBeat();
            // A normal QRS not set by a person is stored as isNormal with person set 2, and isN
            // accepts that stored code.
            qrs.Rlt2Type_Rlt4Type(enumQrsType.Normal, false, ref beat);
            Assert.Equal((short)enumBeatTypeDefine.isNormal, beat.BeatType.BeatType);
            Assert.Equal(2, beat.BeatType.BeatTypePersonSet);
            Assert.True(TYPECONFINE_4_0.isN(beat.BeatType.BeatType));

            // L set by a person marks L in the other-arrhythmia set and leaves ASY unmarked.
            qrs.Rlt2Type_Rlt4TypeL(true, true, ref beat);
            Assert.True(TYPECONFINE_4_0.isL(beat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaType));
            Assert.False(TYPECONFINE_4_0.isASY(beat.BeatArrhythmiaType.BeatArrhythmiaOtherType.BeatArrhythmiaType));
        }

        [Fact]
        public void QrsResult_EachGroupWritesItsTypeAndDiagnosis()
        {
            // No diagnosis: the old diagnosis stays.
            clsDECGTypeBeat beat = NewBeat();
            beat.BeatDiagnoisisType.BeatDiagnoisisR_PType = 7;
            // This result set by a person gets person set 3; Interpolation writes no diagnosis, so
            // R_P stays 7.
            qrs.Rlt2Type_Rlt4Type(enumQrsType.Interpolation, true, ref beat);
            Assert.Equal((short)enumBeatTypeDefine.isInterpolation, beat.BeatType.BeatType);
            Assert.Equal(3, beat.BeatType.BeatTypePersonSet);
            Assert.Equal(7, beat.BeatDiagnoisisType.BeatDiagnoisisR_PType);
            // GetRlt4_0_Type1 maps the stored code back to the same enum value.
            Assert.Equal(enumBeatTypeDefine.isInterpolation, TYPECONFINE_4_0.GetRlt4_0_Type1(beat.BeatType.BeatType));

            // R_P code written with the plain 0/1 person set.
            qrs.Rlt2Type_Rlt4Type(enumQrsType.Non_QRS_NonSinus_8, true, ref beat);
            Assert.Equal((short)enumBeatTypeDefine.isNonDefine, beat.BeatType.BeatType);
            Assert.Equal(8, beat.BeatDiagnoisisType.BeatDiagnoisisR_PType);
            Assert.Equal(1, beat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet);
            qrs.Rlt2Type_Rlt4Type(enumQrsType.Q_Hist_Commom, false, ref beat);
            Assert.Equal((short)enumBeatTypeDefine.isInnerCommon, beat.BeatType.BeatType);
            Assert.Equal(4, beat.BeatDiagnoisisType.BeatDiagnoisisR_PType);
            Assert.Equal(0, beat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet);

            // Q_Normal adds its QRS share to the R_P share: 1 + 4 when set by a person.
            qrs.Rlt2Type_Rlt4Type(enumQrsType.Q_Normal, true, ref beat);
            Assert.Equal((short)enumBeatTypeDefine.isNormalAVB, beat.BeatType.BeatType);
            Assert.NotEqual((short)enumBeatTypeDefine.isNormal, beat.BeatType.BeatType);
            Assert.Equal(1, beat.BeatDiagnoisisType.BeatDiagnoisisR_PType);
            Assert.Equal((short)enumBeatDiagnoisisQRSTypeDefine.Q_Normal, beat.BeatDiagnoisisType.BeatDiagnoisisQRSType);
            Assert.Equal(5, beat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet);

            // Q_Commom assigns its share and leaves R_P alone.
            beat.BeatDiagnoisisType.BeatDiagnoisisR_PType = 7;
            // Not set by a person, the person set becomes 2, and the 7 placed in R_P just before
            // is kept.
            qrs.Rlt2Type_Rlt4Type(enumQrsType.Q_Commom, false, ref beat);
            Assert.Equal((short)enumBeatTypeDefine.isNormal, beat.BeatType.BeatType);
            Assert.Equal(7, beat.BeatDiagnoisisType.BeatDiagnoisisR_PType);
            Assert.Equal(2, beat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet);

            // A class with no case is stored as unknown and touches no diagnosis.
            qrs.Rlt2Type_Rlt4Type((enumQrsType)99, false, ref beat);
            Assert.Equal((short)enumBeatTypeDefine.isUnknown, beat.BeatType.BeatType);
            Assert.Equal(2, beat.BeatDiagnoisisType.BeatDiagnoisisTypePersonSet);
            Assert.Equal(enumBeatTypeDefine.isUnknown, TYPECONFINE_4_0.GetRlt4_0_Type1(beat.BeatType.BeatType));
        }

        [Fact]
        public void ArrhythmiaFlags_SetRepeatAndClearKeepOtherBits()
        {
            clsDECGTypeBeat beat = NewBeat();
            // The test holds these nested objects and reads them after each call, so the calls are
            // expected to change them in place rather than replace them.
            clsDECGTypeBeatArrhythmiaTypeSet other = beat.BeatArrhythmiaType.BeatArrhythmiaOtherType;
            clsDECGTypeBeatArrhythmiaTypeSet n = beat.BeatArrhythmiaType.BeatArrhythmiaNType;
            other.BeatArrhythmiaType = 3;
            other.BeatArrhythmiaTypePersonSet = 1;

            // L adds 8 to the type and 64 to the person set: 3 | 8 = 11 and 1 | 64 = 65; the
            // second call changes nothing.
            qrs.Rlt2Type_Rlt4TypeL(true, true, ref beat);
            qrs.Rlt2Type_Rlt4TypeL(true, true, ref beat);
            Assert.Equal(11, other.BeatArrhythmiaType);
            Assert.Equal(65, other.BeatArrhythmiaTypePersonSet);

            // RAsy adds 4 and 16: 11 | 4 = 15 and 65 | 16 = 81.
            qrs.Rlt2Type_Rlt4TypeRAsy(true, true, ref beat);
            Assert.Equal(15, other.BeatArrhythmiaType);
            Assert.Equal(81, other.BeatArrhythmiaTypePersonSet);
            Assert.True(TYPECONFINE_4_0.isASY(other.BeatArrhythmiaType));

            // The flag stays when only the person-set bit is cleared.
            qrs.Rlt2Type_Rlt4TypeL(true, false, ref beat);
            Assert.Equal(15, other.BeatArrhythmiaType);
            Assert.Equal(17, other.BeatArrhythmiaTypePersonSet);
            // Clearing L and RAsy removes 8 and 4 from the type and 16 from the person set, which
            // brings them back to 3 and 1.
            qrs.Rlt2Type_Rlt4TypeL(false, false, ref beat);
            qrs.Rlt2Type_Rlt4TypeL(false, false, ref beat);
            qrs.Rlt2Type_Rlt4TypeRAsy(false, false, ref beat);
            Assert.Equal(3, other.BeatArrhythmiaType);
            Assert.Equal(1, other.BeatArrhythmiaTypePersonSet);
            Assert.False(TYPECONFINE_4_0.isL(other.BeatArrhythmiaType));

            // N-asystole uses the N part alone.
            n.BeatArrhythmiaType = 1;
            // NAsy adds 4 to the N type (1 | 4 = 5) and sets person bit 16 from 0, while the other
            // set stays at 3.
            qrs.Rlt2Type_Rlt4TypeNAsy(true, true, ref beat);
            qrs.Rlt2Type_Rlt4TypeNAsy(true, true, ref beat);
            Assert.Equal(5, n.BeatArrhythmiaType);
            Assert.Equal(16, n.BeatArrhythmiaTypePersonSet);
            Assert.Equal(3, other.BeatArrhythmiaType);
            // Clearing leaves the N type at 1 and its person set at 0.
            qrs.Rlt2Type_Rlt4TypeNAsy(false, false, ref beat);
            Assert.Equal(1, n.BeatArrhythmiaType);
            Assert.Equal(0, n.BeatArrhythmiaTypePersonSet);
        }
    }
}
