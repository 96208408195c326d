/*
 * Maps beat positions and 1-based beat numbers onto a stored list of beats. Collecting beats for
 * an array of numbers goes through the single-beat lookup, which treats number n as list element
 * n-1. The index helpers scan a beat list by BeatWaveZH.BeatPosition to find an insertion point,
 * an exact match or the first later beat. Each of them, like the existence check, replaces a null
 * list argument with a new empty list, so the caller's variable is not null after the call.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CYTATIX.DECG.LAYER.TYPE;

namespace CYTATIX.DECG.LAYER.FUNCTION.WORK
{
    public class clsDECGLayerFunctionWork_clsDECGTypeBeatDefineInformation
    {
        public void LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeat(ref clsDECGTypeBeatDefineInformation DECGTypeBeatDefineInformation, ref int[] BeatIndexArray, ref List<clsDECGTypeBeat> ListBeatDefineInformation)
        {
            // The output is replaced with a new list even when the array is null or empty, so the
            // caller always gets a list; otherwise it holds one entry per array element, in array
            // order.
            ListBeatDefineInformation = new List<clsDECGTypeBeat>();

            if (BeatIndexArray == null || BeatIndexArray.GetLength(0) <= 0)
            {
                return;
            }

            // Each pass starts from a new empty beat, so an index that fails lookup adds an empty
            // beat, not the one before it.
            for (int i = 0; i < BeatIndexArray.GetLength(0); i++)
            {
                clsDECGTypeBeat DECGTypeBeat = new clsDECGTypeBeat();
                LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeatOne(ref DECGTypeBeatDefineInformation, BeatIndexArray[i], ref DECGTypeBeat);

                ListBeatDefineInformation.Add(DECGTypeBeat);
            }
        }


        /// <summary>
        /// 处理1个节拍信息
        /// </summary>
        /// <param name="DECGTypeBeatDefineInformation"></param>
        /// <param name="BeatIndex"></param>
        /// <param name="DECGTypeBeat"></param>
        public void LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeatOne(ref clsDECGTypeBeatDefineInformation DECGTypeBeatDefineInformation, int BeatIndex, ref clsDECGTypeBeat DECGTypeBeat)
        {
            // Beat numbers are 1-based: with 5 stored beats, 1 to 5 are accepted and 5 reads
            // element 4. Zero, negatives and 6 return and leave DECGTypeBeat as it was passed in.
            // The null check comes first, so Count is not read from a null object.
            if (null == DECGTypeBeatDefineInformation || DECGTypeBeatDefineInformation.ListBeatDefineInformation.Count < BeatIndex || BeatIndex <= 0)
            {
                return;
            }

            DECGTypeBeat = DECGTypeBeatDefineInformation.ListBeatDefineInformation[BeatIndex - 1];
        }


        /// <summary>
        /// 获得Index
        /// </summary>
        /// <param name="ListBeatDefineInformation"></param>
        /// <param name="BeatPosition"></param>
        public int LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeatIndex(ref List<clsDECGTypeBeat> ListBeatDefineInformation, int BeatPosition)
        {
            // Returns where a beat at BeatPosition would go, or -1 when one already sits there; an
            // empty list gives 0. With positions 100, 250, 400, a lookup of 300 gives 2, 500 gives
            // 3 and 250 gives -1. FindIndex scans from the start, so the result is an insertion
            // point only when the list is in ascending position order.
            int BeatIndex = -1;

            if (null == ListBeatDefineInformation || ListBeatDefineInformation.Count <= 0)
            {
                if (null == ListBeatDefineInformation)
                {
                    ListBeatDefineInformation = new List<clsDECGTypeBeat>();
                }

                BeatIndex = 0;
                return BeatIndex;
            }


            BeatIndex = ListBeatDefineInformation.FindIndex(s => s.BeatWaveZH.BeatPosition >= BeatPosition);

            if (BeatIndex < 0)
            {
                BeatIndex = ListBeatDefineInformation.Count;
            }
            else
            {
                if (ListBeatDefineInformation[BeatIndex].BeatWaveZH.BeatPosition == BeatPosition)
                {
                    BeatIndex = -1;
                }
            }

            return BeatIndex;
        }


        /// <summary>
        /// 节拍是否记录
        /// </summary>
        /// <param name="ListBeatDefineInformation"></param>
        public bool LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_IsExit(ref List<clsDECGTypeBeat> ListBeatDefineInformation)
        {

            // Returns true exactly when the list holds at least one beat; a null list is replaced
            // with an empty one and reported as false.
            bool blIsInit = false;
            if (null == ListBeatDefineInformation || ListBeatDefineInformation.Count <= 0)
            {
                if (null == ListBeatDefineInformation)
                {
                    ListBeatDefineInformation = new List<clsDECGTypeBeat>();
                }

                return blIsInit;
            }

            blIsInit = true;

            return blIsInit;
        }


        /// <summary>
        /// 获得等于对应位置对应的Index
        /// </summary>
        /// <param name="ListBeatDefineInformation"></param>
        /// <param name="BeatPosition"></param>
        /// <returns></returns>
        public int LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeatIndexEqual(ref List<clsDECGTypeBeat> ListBeatDefineInformation, int BeatPosition)
        {
            // Returns the index of the first beat at exactly BeatPosition, or -1 when none matches
            // or the list is null or empty.
            int BeatIndex = -1;

            if (null == ListBeatDefineInformation || ListBeatDefineInformation.Count <= 0)
            {
                if (null == ListBeatDefineInformation)
                {
                    ListBeatDefineInformation = new List<clsDECGTypeBeat>();
                }
                return BeatIndex;
            }


            BeatIndex = ListBeatDefineInformation.FindIndex(s => s.BeatWaveZH.BeatPosition.Equals(BeatPosition));

            return BeatIndex;
        }

        /// <summary>
        /// 获得大于对应位置对应的Index
        /// </summary>
        /// <param name="ListBeatDefineInformation"></param>
        /// <param name="BeatPosition"></param>
        /// <returns></returns>
        public int LayerFunctionWork_clsDECGTypeBeatDefineInformationGet_DECGTypeBeatIndexNOEqual(ref List<clsDECGTypeBeat> ListBeatDefineInformation, int BeatPosition)
        {
            // Returns the index of the first beat strictly after BeatPosition, Count when there is
            // none, and 0 for an empty list. Unlike the insertion lookup above, an equal position
            // is passed over rather than giving -1: with 100, 250, 400, a lookup of 250 gives 2.
            int BeatIndex = -1;

            if (null == ListBeatDefineInformation || ListBeatDefineInformation.Count <= 0)
            {
                if (null == ListBeatDefineInformation)
                {
                    ListBeatDefineInformation = new List<clsDECGTypeBeat>();
                }
                BeatIndex = 0;
                return BeatIndex;
            }


            BeatIndex = ListBeatDefineInformation.FindIndex(s => s.BeatWaveZH.BeatPosition > BeatPosition);

            if (BeatIndex < 0)
            {
                BeatIndex = ListBeatDefineInformation.Count;
            }
            return BeatIndex;
        }
    }
}
