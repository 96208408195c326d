/*
 * Checks the beat-list lookups, the arrhythmia event sorts and beat-index expansion, and
 * ClearEvents against small hand-built inputs. ThreeBeats builds three beats at positions 100, 200
 * and 300 through the layer's own init call, and the list tests query them by 1-based index and by
 * position. Arrhythmias puts one entry of a different type in front of the types under test, and
 * gives each of those types the events 10..17 and 3..5. The expected index lists therefore show
 * both which entry was read and the stride each type walks. Publisher counts how many of its three
 * events still have handlers, which is how the ClearEvents test sees what was removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYTATIX.DECG.LAYER.FUNCTION.WORK;
using CYTATIX.DECG.LAYER.TYPE;
using Xunit;

namespace CYTATIX.DECG.LAYER.FUNCTION.WORK.Tests
{
    public class BeatListArrhythmiaAndEventTests
    {
        /// <summary>
        /// xUnit builds a new instance of the test class for each test, so these work objects are
        /// not shared between tests.
        /// </summary>
        private readonly clsDECGLayerFunctionWork_clsDECGTypeBeatDefineInformation beats = new clsDECGLayerFunctionWork_clsDECGTypeBeatDefineInformation();
        private readonly clsDECGLayerFunctionWork_clsDECGTypeArrhythmiaEvent events = new clsDECGLayerFunctionWork_clsDECGTypeArrhythmiaEvent();

        /// <summary> Beats at positions 100, 200 and 300, made as the layer makes them. </summary>
        private clsDECGTypeBeatDefineInformation ThreeBeats()
        {
            var work = new clsDECGLayerFunctionWork_clsDECGTypeBeat();
            var info = new clsDECGTypeBeatDefineInformation();
            foreach (int position in new[] { 100, 200, 300 })
            {
                clsDECGTypeBeat beat = null;
                // The beat goes in as null, and the test relies on the init call to hand back a
                // filled beat, since the next line writes into its BeatWaveZH.
                work.LayerFunctionWork_DECGMainInit_clsDECGTypeBeat(ref beat, 1);
                beat.BeatWaveZH.BeatPosition = position;
                info.ListBeatDefineInformation.Add(beat);
            }
            return info;
        }

        [Fact]
        public void BeatList_LooksUpBeatsAndIndices()
        {
            var info = ThreeBeats();
            var list = info.ListBeatDefineInformation;

            // The wanted indices are 1-based and the result keeps their order: 3 gives the third
            // beat (300), then 1 gives the first (100).
            int[] wanted = { 3, 1 };
            List<clsDECGTypeBeat> found = null;
            beats.LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeat(ref info, ref wanted, ref found);
            Assert.Equal(new[] { 300, 100 }, found.Select(b => b.BeatWaveZH.BeatPosition));

            // 250 falls between 200 at index 1 and 300 at index 2, so a new beat would go in at 2.
            Assert.Equal(2, beats.LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeatIndex(ref list, 250));
            Assert.Equal(1, beats.LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeatIndexEqual(ref list, 200));
            // The not-equal lookup for 200 is expected to give 2, the index after the matching
            // beat at 1; for 300, the last beat, it gives 3 further down.
            Assert.Equal(2, beats.LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeatIndexNOEqual(ref list, 200));
            // IsExit is expected to be true once the list holds beats, and false for the empty and
            // null lists below.
            Assert.True(beats.LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_IsExit(ref list));
        }

        [Fact]
        public void BeatList_EdgesOfTheFilledList()
        {
            var info = ThreeBeats();
            var list = info.ListBeatDefineInformation;

            // An index out of range, or 0, gives an empty beat.
            int[] wanted = { 2, 9, 0 };
            List<clsDECGTypeBeat> found = null;
            beats.LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeat(ref info, ref wanted, ref found);
            // Out-of-range entries come back as empty beats that may lack a BeatWaveZH, so the
            // projection maps a null wave to 0 instead of dereferencing it.
            Assert.Equal(new[] { 200, 0, 0 }, found.Select(b => b.BeatWaveZH == null ? 0 : b.BeatWaveZH.BeatPosition));
            int[] none = null;
            // A null index array still yields a list, an empty one, which replaces the three beats
            // from the call above.
            beats.LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeat(ref info, ref none, ref found);
            Assert.Empty(found);
            clsDECGTypeBeatDefineInformation noInfo = null;
            var mine = new clsDECGTypeBeat();
            var kept = mine;
            // With no info to look in, the caller's beat reference is left as it was, which
            // Assert.Same checks against the kept copy.
            beats.LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeatOne(ref noInfo, 1, ref mine);
            Assert.Same(kept, mine);

            // An existing position has no insertion index; past the end inserts at the end.
            Assert.Equal(-1, beats.LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeatIndex(ref list, 200));
            Assert.Equal(0, beats.LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeatIndex(ref list, 50));
            Assert.Equal(3, beats.LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeatIndex(ref list, 400));
            Assert.Equal(-1, beats.LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeatIndexEqual(ref list, 250));
            Assert.Equal(3, beats.LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeatIndexNOEqual(ref list, 300));
        }

        [Fact]
        public void BeatList_EmptyAndNullLists()
        {
            // The same four lookups run once on an empty list and once on null; each method is
            // expected to hand back a non-null list through its ref argument.
            foreach (List<clsDECGTypeBeat> start in new[] { new List<clsDECGTypeBeat>(), null })
            {
                var list = start;
                Assert.Equal(0, beats.LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeatIndex(ref list, 10));
                Assert.NotNull(list);
                // list is reset to start before each call, because the call before may have
                // replaced a null list with a new one and would hide the null case.
                list = start;
                Assert.Equal(-1, beats.LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeatIndexEqual(ref list, 10));
                Assert.NotNull(list);
                list = start;
                Assert.Equal(0, beats.LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeatIndexNOEqual(ref list, 10));
                Assert.NotNull(list);
                list = start;
                Assert.False(beats.LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_IsExit(ref list));
                Assert.NotNull(list);
            }
        }

        private static clsDECGTypeArrhythmiaEvent Event(int hr, int start, int end)
        {
            // Only the heart rate and the first and last beat indices are set; the other members
            // keep their defaults.
            return new clsDECGTypeArrhythmiaEvent { Hr = hr, BeatStart = start, BeatEnd = end };
        }

        [Fact]
        public void ArrhythmiaEvents_SortAndListTheBeatsOfAType()
        {
            // The third event starts at 40 but ends at 20, so ordering by BeatEnd (5, 20, 30)
            // differs from ordering by start, which would give ends 5, 30, 20.
            var list = new List<clsDECGTypeArrhythmiaEvent> { Event(90, 1, 5), Event(70, 10, 30), Event(110, 40, 20) };
            // Each sort reorders the list it is given through ref, so the asserts read list
            // directly.
            events.LayerFunctionWork_clsDECGTypeArrhythmiaEvent_Sort_HRAsc(ref list);
            Assert.Equal(new[] { 70, 90, 110 }, list.Select(e => e.Hr));
            events.LayerFunctionWork_clsDECGTypeArrhythmiaEvent_Sort_HRDesc(ref list);
            Assert.Equal(new[] { 110, 90, 70 }, list.Select(e => e.Hr));
            events.LayerFunctionWork_clsDECGTypeArrhythmiaEvent_Sort_BeatEndAsc(ref list);
            Assert.Equal(new[] { 5, 20, 30 }, list.Select(e => e.BeatEnd));
            events.LayerFunctionWork_clsDECGTypeArrhythmiaEvent_Sort_BeatEndDesc(ref list);
            Assert.Equal(new[] { 30, 20, 5 }, list.Select(e => e.BeatEnd));
            List<clsDECGTypeArrhythmiaEvent> none = null;
            // A null list is left null and no exception is expected.
            events.LayerFunctionWork_clsDECGTypeArrhythmiaEvent_Sort_HRAsc(ref none);
            Assert.Null(none);

            var arrhythmias = Arrhythmias(enumArrhythmiaTypeDefine.现行现行二联律);
            List<int> beatIndices = null;
            events.LayerFunctionWork_clsDECGTypeArrhythmiaEvent_ArrhythmiaBeatIndex(enumArrhythmiaTypeDefine.现行现行二联律, ref arrhythmias, ref beatIndices);
            // From each matching event the expansion steps back by 2 from BeatEnd while at or
            // above BeatStart: 17, 15, 13, 11 (9 is below 10), then 5, 3; the other-type entry at
            // 100..101 adds nothing.
            Assert.Equal(new[] { 17, 15, 13, 11, 5, 3 }, beatIndices);
        }

        /// <summary> One arrhythmia of each given type, with the events 10..17 and 3..5, beside one of another type. </summary>
        private static List<clsDECGTypeArrhythmia> Arrhythmias(params enumArrhythmiaTypeDefine[] types)
        {
            // This entry has another type and beats 100 and 101, so any index above 17 in a result
            // would mean the wrong entry was read.
            var list = new List<clsDECGTypeArrhythmia>
            {
                new clsDECGTypeArrhythmia { ArrhythmiaType = (short)enumArrhythmiaTypeDefine.现行逸搏, ArrhythmiaEvent = new[] { Event(0, 100, 101) } },
            };
            foreach (var type in types)
            {
                // ArrhythmiaType holds a short, so the enum is cast; each matching entry lists its
                // event ending at 17 before the one ending at 5, the order the expected lists
                // follow.
                list.Add(new clsDECGTypeArrhythmia { ArrhythmiaType = (short)type, ArrhythmiaEvent = new[] { Event(0, 10, 17), Event(0, 3, 5) } });
            }
            return list;
        }

        /// <summary>
        /// Expected lists traced from events 10..17 and 3..5: the first row takes only each BeatEnd
        /// (17, 5); the full rows take every beat from end down to start; the stride-3 row takes
        /// 17, 14, 11 and 5, as 8 and 2 fall below the start; the paired row takes each stride-3
        /// point and the beat before it; the stride-4 row takes 17, 13 and 5.
        /// </summary>
        [Theory]
        [InlineData(enumArrhythmiaTypeDefine.现行窦性心动过速, new[] { 17, 5 })]
        [InlineData(enumArrhythmiaTypeDefine.现行结性逸搏心律, new[] { 17, 16, 15, 14, 13, 12, 11, 10, 5, 4, 3 })]
        [InlineData(enumArrhythmiaTypeDefine.现行频发室性期前收缩, new[] { 17, 14, 11, 5 })]
        [InlineData(enumArrhythmiaTypeDefine.现行二联律diao1, new[] { 17, 16, 14, 13, 11, 10, 5, 4 })]
        [InlineData(enumArrhythmiaTypeDefine.现行B型预激综合征, new[] { 17, 13, 5 })]
        [InlineData(enumArrhythmiaTypeDefine.现行完全性左束支传导阻滞, new[] { 17, 16, 15, 14, 13, 12, 11, 10, 5, 4, 3 })]
        public void ArrhythmiaBeatIndex_EachStepOfTheSwitch(enumArrhythmiaTypeDefine type, int[] expected)
        {
            var arrhythmias = Arrhythmias(type);
            List<int> beatIndices = null;
            events.LayerFunctionWork_clsDECGTypeArrhythmiaEvent_ArrhythmiaBeatIndex(type, ref arrhythmias, ref beatIndices);
            Assert.Equal(expected, beatIndices);
        }

        [Fact]
        public void ArrhythmiaBeatIndex_InternalVariantAndTypesWithoutACase()
        {
            // Both types are present in the list, so the empty results below come from the method
            // and the type asked for, not from a missing entry.
            var arrhythmias = Arrhythmias(enumArrhythmiaTypeDefine.现行二联律diao1, enumArrhythmiaTypeDefine.现行窦性心动过速);
            List<int> beatIndices = null;
            // The internal variant takes no beat before the stride point, and has no end-beat group.
            events.LayerFunctionWork_clsDECGTypeArrhythmiaEvent_ArrhythmiaBeatIndexNeiBu(enumArrhythmiaTypeDefine.现行二联律diao1, ref arrhythmias, ref beatIndices);
            Assert.Equal(new[] { 17, 14, 11, 5 }, beatIndices);
            // The non-empty result of the call before is not kept: the same variable comes back
            // empty for this type under the internal variant.
            events.LayerFunctionWork_clsDECGTypeArrhythmiaEvent_ArrhythmiaBeatIndexNeiBu(enumArrhythmiaTypeDefine.现行窦性心动过速, ref arrhythmias, ref beatIndices);
            Assert.Empty(beatIndices);
            // 999 matches no named type and gives an empty list rather than an error.
            events.LayerFunctionWork_clsDECGTypeArrhythmiaEvent_ArrhythmiaBeatIndex((enumArrhythmiaTypeDefine)999, ref arrhythmias, ref beatIndices);
            Assert.Empty(beatIndices);
            // A type with a case but no entry in the list marks no beats.
            events.LayerFunctionWork_clsDECGTypeArrhythmiaEvent_ArrhythmiaBeatIndexNeiBu(enumArrhythmiaTypeDefine.现行现行二联律, ref arrhythmias, ref beatIndices);
            Assert.Empty(beatIndices);
            events.LayerFunctionWork_clsDECGTypeArrhythmiaEvent_ArrhythmiaBeatIndex(enumArrhythmiaTypeDefine.现行病理性窦性心动过速, ref arrhythmias, ref beatIndices);
            Assert.Empty(beatIndices);

            // A null arrhythmia list also gives an empty, non-null index list.
            List<clsDECGTypeArrhythmia> none = null;
            events.LayerFunctionWork_clsDECGTypeArrhythmiaEvent_ArrhythmiaBeatIndex(enumArrhythmiaTypeDefine.现行逸搏, ref none, ref beatIndices);
            Assert.Empty(beatIndices);
        }

        /// <summary>
        /// Publisher has three events so that ClearEvents can be checked by name; its Raise method
        /// is how the test sees which subscriptions remain.
        /// </summary>
        private class Publisher
        {
            public event Action First;
            public event Action Second;
            public event Action Third;

            public int Raise()
            {
                int raised = 0;
                // Inside the declaring class the events read as their delegate fields, so a
                // cleared event shows as null and is skipped.
                foreach (Action handler in new[] { First, Second, Third })
                {
                    if (handler != null) { handler(); raised++; }
                }
                return raised;
            }
        }

        [Fact]
        public void ClearEvents_ByNameAndByListOfNames()
        {
            var publisher = new Publisher();
            publisher.First += () => { };
            publisher.Second += () => { };
            publisher.Third += () => { };

            // Clearing First leaves Second and Third, so two handlers still run.
            publisher.ClearEvents("First");
            Assert.Equal(2, publisher.Raise());
            // The lowercase "third" does not match Third and the count stays 2, so the name must
            // match in case.
            publisher.ClearEvents("third");
            Assert.Equal(2, publisher.Raise());
            // The list form clears each named event in turn, leaving none.
            publisher.ClearEvents(new List<string> { "Second", "Third" });
            Assert.Equal(0, publisher.Raise());
        }
    }
}
