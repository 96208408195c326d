/*
 * Sorts arrhythmia event lists in place and turns the events of one arrhythmia type into a flat
 * list of beat indices. Four private comparers supply ascending or descending order, by Hr or by
 * BeatEnd, to List.Sort. Each public sort method returns early on a null or empty list before
 * sorting. The two index methods find the first record whose ArrhythmiaType equals the requested
 * enum value. They then walk each of its events from BeatEnd back toward BeatStart, adding indices
 * at a step set by the type's group.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CYTATIX.DECG.LAYER.TYPE;

namespace CYTATIX.DECG.LAYER.FUNCTION.WORK
{
    public class clsDECGLayerFunctionWork_clsDECGTypeArrhythmiaEvent
    {
        /// <summary>
        /// HR升序排列
        /// </summary>
        private class clsDECGTypeArrhythmiaEventHrAscent : IComparer<clsDECGTypeArrhythmiaEvent>
        {
            /// <summary>
            /// Compares Hr values directly; List.Sort is not stable, so events with equal Hr may
            /// end up in any relative order.
            /// </summary>
            public int Compare(clsDECGTypeArrhythmiaEvent x, clsDECGTypeArrhythmiaEvent y)
            {
                return x.Hr.CompareTo(y.Hr);
            }
        }
        /// <summary>
        /// HR降序排列
        /// </summary>
        private class clsDECGTypeArrhythmiaEventHrDescent : IComparer<clsDECGTypeArrhythmiaEvent>
        {
            public int Compare(clsDECGTypeArrhythmiaEvent x, clsDECGTypeArrhythmiaEvent y)
            {
                // The arguments are swapped relative to the ascending comparer, which puts the
                // highest Hr first without negating the result.
                return y.Hr.CompareTo(x.Hr);
            }
        }
        /// <summary>
        /// 以结束节拍为基础升序排列
        /// </summary>
        private class clsDECGTypeArrhythmiaEventBeatEndAscent : IComparer<clsDECGTypeArrhythmiaEvent>
        {
            public int Compare(clsDECGTypeArrhythmiaEvent x, clsDECGTypeArrhythmiaEvent y)
            {
                // Orders by BeatEnd only; BeatStart plays no part, so events ending on the same
                // beat have no guaranteed order.
                return x.BeatEnd.CompareTo(y.BeatEnd);
            }
        }
        /// <summary>
        /// 以结束节拍为基础降序排列
        /// </summary>
        private class clsDECGTypeArrhythmiaEventBeatEndDescent : IComparer<clsDECGTypeArrhythmiaEvent>
        {
            public int Compare(clsDECGTypeArrhythmiaEvent x, clsDECGTypeArrhythmiaEvent y)
            {
                // Swapped arguments put the latest BeatEnd first.
                return y.BeatEnd.CompareTo(x.BeatEnd);
            }
        }
        /// <summary>
        /// Sorts the caller's list in place; the ref parameter is never reassigned, so the caller's
        /// variable still points at the same list. A null or empty list returns at once without
        /// error.
        /// </summary>
        public void LayerFunctionWork_clsDECGTypeArrhythmiaEvent_Sort_HRAsc(ref List<clsDECGTypeArrhythmiaEvent> ListDECGTypeArrhythmiaEvent)
        {
            if (null == ListDECGTypeArrhythmiaEvent || ListDECGTypeArrhythmiaEvent.Count <= 0)
            {
                return;
            }

            clsDECGTypeArrhythmiaEventHrAscent DECGTypeArrhythmiaEventHrAscent = new clsDECGTypeArrhythmiaEventHrAscent();

            ListDECGTypeArrhythmiaEvent.Sort(DECGTypeArrhythmiaEventHrAscent);
        }
        /// <summary>
        /// Uses the same guard and in-place sort as the ascending Hr method, with the descending
        /// comparer: Hr values 60, 90, 75 end as 90, 75, 60.
        /// </summary>
        public void LayerFunctionWork_clsDECGTypeArrhythmiaEvent_Sort_HRDesc(ref List<clsDECGTypeArrhythmiaEvent> ListDECGTypeArrhythmiaEvent)
        {
            if (null == ListDECGTypeArrhythmiaEvent || ListDECGTypeArrhythmiaEvent.Count <= 0)
            {
                return;
            }

            clsDECGTypeArrhythmiaEventHrDescent DECGTypeArrhythmiaEventHrDescent = new clsDECGTypeArrhythmiaEventHrDescent();


            ListDECGTypeArrhythmiaEvent.Sort(DECGTypeArrhythmiaEventHrDescent);
        }
        /// <summary>
        /// Sorts by BeatEnd ascending, so events ending at 40, 12, 25 become 12, 25, 40; null or
        /// empty input is left as it is.
        /// </summary>
        public void LayerFunctionWork_clsDECGTypeArrhythmiaEvent_Sort_BeatEndAsc(ref List<clsDECGTypeArrhythmiaEvent> ListDECGTypeArrhythmiaEvent)
        {
            if (null == ListDECGTypeArrhythmiaEvent || ListDECGTypeArrhythmiaEvent.Count <= 0)
            {
                return;
            }

            clsDECGTypeArrhythmiaEventBeatEndAscent DECGTypeArrhythmiaEventBeatEndAscent = new clsDECGTypeArrhythmiaEventBeatEndAscent();

            ListDECGTypeArrhythmiaEvent.Sort(DECGTypeArrhythmiaEventBeatEndAscent);
        }
        /// <summary>
        /// Descending counterpart of the BeatEnd sort; events ending at 12, 40, 25 become 40, 25,
        /// 12, and a null or empty list is left untouched.
        /// </summary>
        public void LayerFunctionWork_clsDECGTypeArrhythmiaEvent_Sort_BeatEndDesc(ref List<clsDECGTypeArrhythmiaEvent> ListDECGTypeArrhythmiaEvent)
        {
            if (null == ListDECGTypeArrhythmiaEvent || ListDECGTypeArrhythmiaEvent.Count <= 0)
            {
                return;
            }

            clsDECGTypeArrhythmiaEventBeatEndDescent DECGTypeArrhythmiaEventBeatEndDescent = new clsDECGTypeArrhythmiaEventBeatEndDescent();


            ListDECGTypeArrhythmiaEvent.Sort(DECGTypeArrhythmiaEventBeatEndDescent);
        }

        /// <summary>
        /// 获得异常的节拍位置对应的咧阿笔,内部使用
        /// </summary>
        /// <param name="ArrhythmiaTypeDefine"></param>
        /// <param name="ListDECGTypeArrhythmia"></param>
        /// <param name="ListArrhythmiaBeatIndex"></param>
        public void LayerFunctionWork_clsDECGTypeArrhythmiaEvent_ArrhythmiaBeatIndexNeiBu(enumArrhythmiaTypeDefine ArrhythmiaTypeDefine, ref List<clsDECGTypeArrhythmia> ListDECGTypeArrhythmia, ref List<int> ListArrhythmiaBeatIndex)
        {
            // The output is replaced with a new list before any check, so the caller always gets a
            // fresh list. It is empty when the input is null or empty, or when the type is not
            // handled. Only the four stepped groups of the public method below are handled here.
            // For the 现行二联律diao1 group this method adds just j per step, where the public method
            // adds j and j-1.
            ListArrhythmiaBeatIndex = new List<int>();

            if (null == ListDECGTypeArrhythmia || ListDECGTypeArrhythmia.Count <= 0)
            {
                return;
            }

            // The step stays 0 only on the default path, where no loop runs, so a zero step never
            // reaches a loop.
            int BeatIndexStep = 0;

            clsDECGTypeArrhythmia DECGTypeArrhythmia = new clsDECGTypeArrhythmia();
            clsDECGTypeArrhythmiaEvent DECGTypeArrhythmiaEvent = new clsDECGTypeArrhythmiaEvent();

            // Each case sets the step used to walk backward from BeatEnd; types outside these four
            // groups fall to default and leave the list empty.
            switch (ArrhythmiaTypeDefine)
            {
                case enumArrhythmiaTypeDefine.现行现行二联律:
                case enumArrhythmiaTypeDefine.现行三联律:
                case enumArrhythmiaTypeDefine.现行频发性房早A脉律不整:
                case enumArrhythmiaTypeDefine.现行房性期前收缩:
                    // Step 2 takes every other beat: BeatStart 10 and BeatEnd 15 add 15, 13, 11.
                    // BeatStart itself is included only when BeatEnd minus BeatStart is even.
                    BeatIndexStep = 2;
                    // Find returns null when the list holds no entry of this type; then nothing is added.
                    DECGTypeArrhythmia = ListDECGTypeArrhythmia.Find(s => s.ArrhythmiaType.Equals((short)ArrhythmiaTypeDefine));
                    // Only the first record of the matching type is used, even if the list holds
                    // several; a record with a null or empty event array adds nothing.
                    if (null != DECGTypeArrhythmia && null != DECGTypeArrhythmia.ArrhythmiaEvent && DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0) > 0)
                    {
                        for (int i = 0; i < DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0); i++)
                        {
                            DECGTypeArrhythmiaEvent = DECGTypeArrhythmia.ArrhythmiaEvent[i];
                            // Indices run downward from BeatEnd, so each event adds them in
                            // descending order, and events follow the array order. Overlapping
                            // events can add the same index twice, and an event with BeatEnd below
                            // BeatStart adds none.
                            for (int j = DECGTypeArrhythmiaEvent.BeatEnd; j >= DECGTypeArrhythmiaEvent.BeatStart; j -= BeatIndexStep)
                            {
                                ListArrhythmiaBeatIndex.Add(j);
                            }
                        }

                    }
                    break;


                case enumArrhythmiaTypeDefine.现行二联律diao:
                case enumArrhythmiaTypeDefine.现行三联律diao:
                case enumArrhythmiaTypeDefine.现行频发性房早B脉律不整:
                case enumArrhythmiaTypeDefine.现行频发室性期前收缩:
                    // Step 3: BeatStart 10 and BeatEnd 17 add 17, 14, 11.
                    BeatIndexStep = 3;
                    // The lookup and null checks match the step-2 group; only the step differs.
                    DECGTypeArrhythmia = ListDECGTypeArrhythmia.Find(s => s.ArrhythmiaType.Equals((short)ArrhythmiaTypeDefine));
                    if (null != DECGTypeArrhythmia && null != DECGTypeArrhythmia.ArrhythmiaEvent && DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0) > 0)
                    {
                        for (int i = 0; i < DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0); i++)
                        {
                            DECGTypeArrhythmiaEvent = DECGTypeArrhythmia.ArrhythmiaEvent[i];
                            for (int j = DECGTypeArrhythmiaEvent.BeatEnd; j >= DECGTypeArrhythmiaEvent.BeatStart; j -= BeatIndexStep)
                            {
                                ListArrhythmiaBeatIndex.Add(j);
                            }
                        }
                    }
                    break;


                case enumArrhythmiaTypeDefine.现行二联律diao1:
                case enumArrhythmiaTypeDefine.现行三联律diao1:
                case enumArrhythmiaTypeDefine.现行频发性房早C脉律不整:
                case enumArrhythmiaTypeDefine.现行频发室性期前收缩diao:
                    // This group walks exactly like the group above, with step 3 and one index per
                    // step.
                    BeatIndexStep = 3;
                    DECGTypeArrhythmia = ListDECGTypeArrhythmia.Find(s => s.ArrhythmiaType.Equals((short)ArrhythmiaTypeDefine));
                    if (null != DECGTypeArrhythmia && null != DECGTypeArrhythmia.ArrhythmiaEvent && DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0) > 0)
                    {
                        for (int i = 0; i < DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0); i++)
                        {
                            DECGTypeArrhythmiaEvent = DECGTypeArrhythmia.ArrhythmiaEvent[i];
                            for (int j = DECGTypeArrhythmiaEvent.BeatEnd; j >= DECGTypeArrhythmiaEvent.BeatStart; j -= BeatIndexStep)
                            {
                                ListArrhythmiaBeatIndex.Add(j);
                            }
                        }
                    }
                    break;


                case enumArrhythmiaTypeDefine.现行B型预激综合征:
                case enumArrhythmiaTypeDefine.现行Wolff_Parkinson_White_预激综合征持续性房颤状态:
                case enumArrhythmiaTypeDefine.现行Wolff_Parkinson_White_预激综合征:
                case enumArrhythmiaTypeDefine.现行lown_ganorge_levine综合征:
                    // Step 4: BeatStart 10 and BeatEnd 21 add 21, 17, 13, and 10 is not reached.
                    BeatIndexStep = 4;
                    DECGTypeArrhythmia = ListDECGTypeArrhythmia.Find(s => s.ArrhythmiaType.Equals((short)ArrhythmiaTypeDefine));
                    if (null != DECGTypeArrhythmia && null != DECGTypeArrhythmia.ArrhythmiaEvent && DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0) > 0)
                    {
                        for (int i = 0; i < DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0); i++)
                        {
                            DECGTypeArrhythmiaEvent = DECGTypeArrhythmia.ArrhythmiaEvent[i];
                            for (int j = DECGTypeArrhythmiaEvent.BeatEnd; j >= DECGTypeArrhythmiaEvent.BeatStart; j -= BeatIndexStep)
                            {
                                ListArrhythmiaBeatIndex.Add(j);
                            }
                        }
                    }
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// 获得异常的节拍位置对应的咧阿笔
        /// </summary>
        /// <param name="ArrhythmiaTypeDefine"></param>
        /// <param name="ListDECGTypeArrhythmia"></param>
        /// <param name="ListArrhythmiaBeatIndex"></param>
        public void LayerFunctionWork_clsDECGTypeArrhythmiaEvent_ArrhythmiaBeatIndex(enumArrhythmiaTypeDefine ArrhythmiaTypeDefine, ref List<clsDECGTypeArrhythmia> ListDECGTypeArrhythmia, ref List<int> ListArrhythmiaBeatIndex)
        {
            // Covers the same stepped groups as the method above and adds more type groups. Some
            // map each event to its last beat only, others to every beat in the event, and the
            // 现行二联律diao1 group adds two indices per step. The output list is replaced first, so
            // null or empty input, an unhandled type or a missing record all yield an empty list.
            ListArrhythmiaBeatIndex = new List<int>();

            if (null == ListDECGTypeArrhythmia || ListDECGTypeArrhythmia.Count <= 0)
            {
                return;
            }

            int BeatIndexStep = 0;

            clsDECGTypeArrhythmia DECGTypeArrhythmia = new clsDECGTypeArrhythmia();
            clsDECGTypeArrhythmiaEvent DECGTypeArrhythmiaEvent = new clsDECGTypeArrhythmiaEvent();

            switch (ArrhythmiaTypeDefine)
            {
                case enumArrhythmiaTypeDefine.现行窦性心动过速: //该节拍是异常发生的位置
                case enumArrhythmiaTypeDefine.现行B运动性房速:
                case enumArrhythmiaTypeDefine.现行立卧位或活动等情况下频繁房速或有无持续性可能:
                case enumArrhythmiaTypeDefine.现行病理性窦性心动过速:
                    // No step is used here: each event adds only its BeatEnd, so three events give
                    // three indices in the order the events are stored.
                    DECGTypeArrhythmia = ListDECGTypeArrhythmia.Find(s => s.ArrhythmiaType.Equals((short)ArrhythmiaTypeDefine));
                    if (null != DECGTypeArrhythmia && null != DECGTypeArrhythmia.ArrhythmiaEvent && DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0) > 0)
                    {
                        for (int i = 0; i < DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0); i++)
                        {
                            DECGTypeArrhythmiaEvent = DECGTypeArrhythmia.ArrhythmiaEvent[i];

                            ListArrhythmiaBeatIndex.Add(DECGTypeArrhythmiaEvent.BeatEnd);
                        }

                    }

                    break;


                case enumArrhythmiaTypeDefine.现行缓慢性交界区性心律:
                case enumArrhythmiaTypeDefine.现行逸搏:
                case enumArrhythmiaTypeDefine.现行B额外收缩:
                case enumArrhythmiaTypeDefine.现行结性逸搏心律:
                    DECGTypeArrhythmia = ListDECGTypeArrhythmia.Find(s => s.ArrhythmiaType.Equals((short)ArrhythmiaTypeDefine));
                    if (null != DECGTypeArrhythmia && null != DECGTypeArrhythmia.ArrhythmiaEvent && DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0) > 0)
                    {
                        for (int i = 0; i < DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0); i++)
                        {
                            DECGTypeArrhythmiaEvent = DECGTypeArrhythmia.ArrhythmiaEvent[i];
                            // Decrements by 1, adding every beat of the event: BeatStart 10 and
                            // BeatEnd 13 add 13, 12, 11, 10.
                            for (int j = DECGTypeArrhythmiaEvent.BeatEnd; j >= DECGTypeArrhythmiaEvent.BeatStart; j--)
                            {
                                ListArrhythmiaBeatIndex.Add(j);
                            }
                        }

                    }
                    break;


                case enumArrhythmiaTypeDefine.现行现行二联律:
                case enumArrhythmiaTypeDefine.现行三联律:
                case enumArrhythmiaTypeDefine.现行频发性房早A脉律不整:
                case enumArrhythmiaTypeDefine.现行房性期前收缩:
                    // Same step-2 walk as in the method above: BeatStart 10 and BeatEnd 14 add 14,
                    // 12, 10.
                    BeatIndexStep = 2;
                    DECGTypeArrhythmia = ListDECGTypeArrhythmia.Find(s => s.ArrhythmiaType.Equals((short)ArrhythmiaTypeDefine));
                    if (null != DECGTypeArrhythmia && null != DECGTypeArrhythmia.ArrhythmiaEvent && DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0) > 0)
                    {
                        for (int i = 0; i < DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0); i++)
                        {
                            DECGTypeArrhythmiaEvent = DECGTypeArrhythmia.ArrhythmiaEvent[i];
                            for (int j = DECGTypeArrhythmiaEvent.BeatEnd; j >= DECGTypeArrhythmiaEvent.BeatStart; j -= BeatIndexStep)
                            {
                                ListArrhythmiaBeatIndex.Add(j);
                            }
                        }

                    }
                    break;


                case enumArrhythmiaTypeDefine.现行二联律diao:
                case enumArrhythmiaTypeDefine.现行三联律diao:
                case enumArrhythmiaTypeDefine.现行频发性房早B脉律不整:
                case enumArrhythmiaTypeDefine.现行频发室性期前收缩:
                    // Step 3 with one index per step, as in the method above.
                    BeatIndexStep = 3;
                    DECGTypeArrhythmia = ListDECGTypeArrhythmia.Find(s => s.ArrhythmiaType.Equals((short)ArrhythmiaTypeDefine));
                    if (null != DECGTypeArrhythmia && null != DECGTypeArrhythmia.ArrhythmiaEvent && DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0) > 0)
                    {
                        for (int i = 0; i < DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0); i++)
                        {
                            DECGTypeArrhythmiaEvent = DECGTypeArrhythmia.ArrhythmiaEvent[i];
                            for (int j = DECGTypeArrhythmiaEvent.BeatEnd; j >= DECGTypeArrhythmiaEvent.BeatStart; j -= BeatIndexStep)
                            {
                                ListArrhythmiaBeatIndex.Add(j);
                            }

                        }
                    }

                    break;


                case enumArrhythmiaTypeDefine.现行二联律diao1:
                case enumArrhythmiaTypeDefine.现行三联律diao1:
                case enumArrhythmiaTypeDefine.现行频发性房早C脉律不整:
                case enumArrhythmiaTypeDefine.现行频发室性期前收缩diao:
                    BeatIndexStep = 3;
                    DECGTypeArrhythmia = ListDECGTypeArrhythmia.Find(s => s.ArrhythmiaType.Equals((short)ArrhythmiaTypeDefine));
                    if (null != DECGTypeArrhythmia && null != DECGTypeArrhythmia.ArrhythmiaEvent && DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0) > 0)
                    {
                        for (int i = 0; i < DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0); i++)
                        {
                            DECGTypeArrhythmiaEvent = DECGTypeArrhythmia.ArrhythmiaEvent[i];
                            for (int j = DECGTypeArrhythmiaEvent.BeatEnd; j >= DECGTypeArrhythmiaEvent.BeatStart; j -= BeatIndexStep)
                            {
                                // Each step adds the beat and the one before it. BeatStart 10 and
                                // BeatEnd 16 give 16, 15, 13, 12, 10, 9, so the last pair can
                                // reach one below BeatStart.
                                ListArrhythmiaBeatIndex.Add(j);
                                ListArrhythmiaBeatIndex.Add(j - 1);
                            }
                        }
                    }

                    break;


                case enumArrhythmiaTypeDefine.现行B型预激综合征:
                case enumArrhythmiaTypeDefine.现行Wolff_Parkinson_White_预激综合征持续性房颤状态:
                case enumArrhythmiaTypeDefine.现行Wolff_Parkinson_White_预激综合征:
                case enumArrhythmiaTypeDefine.现行lown_ganorge_levine综合征:
                    // Step 4 with one index per step, matching the method above.
                    BeatIndexStep = 4;
                    DECGTypeArrhythmia = ListDECGTypeArrhythmia.Find(s => s.ArrhythmiaType.Equals((short)ArrhythmiaTypeDefine));
                    if (null != DECGTypeArrhythmia && null != DECGTypeArrhythmia.ArrhythmiaEvent && DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0) > 0)
                    {
                        for (int i = 0; i < DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0); i++)
                        {
                            DECGTypeArrhythmiaEvent = DECGTypeArrhythmia.ArrhythmiaEvent[i];
                            for (int j = DECGTypeArrhythmiaEvent.BeatEnd; j >= DECGTypeArrhythmiaEvent.BeatStart; j -= BeatIndexStep)
                            {
                                ListArrhythmiaBeatIndex.Add(j);
                            }
                        }
                    }
                    break;


                case enumArrhythmiaTypeDefine.现行完全性左束支传导阻滞:
                case enumArrhythmiaTypeDefine.现行完全性右束支传导阻滞:
                case enumArrhythmiaTypeDefine.现行左前分支传导阻滞:
                case enumArrhythmiaTypeDefine.现行左后分支传导阻滞:
                    // As in the step-1 group above, every beat from BeatEnd down to BeatStart is
                    // added.
                    DECGTypeArrhythmia = ListDECGTypeArrhythmia.Find(s => s.ArrhythmiaType.Equals((short)ArrhythmiaTypeDefine));
                    if (null != DECGTypeArrhythmia && null != DECGTypeArrhythmia.ArrhythmiaEvent && DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0) > 0)
                    {
                        for (int i = 0; i < DECGTypeArrhythmia.ArrhythmiaEvent.GetLength(0); i++)
                        {
                            DECGTypeArrhythmiaEvent = DECGTypeArrhythmia.ArrhythmiaEvent[i];
                            for (int j = DECGTypeArrhythmiaEvent.BeatEnd; j >= DECGTypeArrhythmiaEvent.BeatStart; j--)
                            {
                                ListArrhythmiaBeatIndex.Add(j);
                            }
                        }

                    }
                    break;


                // Any other type leaves the fresh list empty.
                default:
                    break;
            }
        }

    }
}
