/*
 * Helpers over chromatographic peak lists and a cached set of time-segment starts. Both
 * CacheTimeSegments overloads overwrite one static array shared by all callers, which TimeSegments
 * returns as is, null until first filled. Each peak helper makes one linear pass over the list,
 * comparing CenterX, Height or Area, and returns null when no peak qualifies.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This class is a wrapper of Archer-model services to provide find-peak-related utilities.
    /// </summary>
    public class PeakUtil
    {
        private static double[] s_timeSegments;

        public static void CacheTimeSegments(RangeCollection tsRanges)
        {
            // A null argument leaves any earlier cached segments in place rather than clearing
            // them.
            if (tsRanges != null)
            {
                s_timeSegments = new double[tsRanges.Count];
                int i = 0;
                foreach (IRange r in tsRanges)
                {
                    // Only each range's Start is kept, in enumeration order.
                    s_timeSegments[i++] = r.Start;
                }
            }
        }

        public static void CacheTimeSegments(string sampleDataPath)
        {
            if (sampleDataPath != null)
            {
                s_timeSegments = ArcherUtil.ReadTimeSegmentsFast(sampleDataPath).ToArray();
            }
        }

        public static double[] TimeSegments
        {
            get { return s_timeSegments; }
        }

        static public List<IChromPeak> GetPeaksInRange(IChromPeakList peakList, double xMin, double xMax)
        {
            var list = new List<IChromPeak>();
            if (peakList != null)
            {
                foreach (IChromPeak p in peakList)
                {
                    // Both bounds are inclusive, and a null list yields an empty list rather than
                    // null.
                    if (xMin <= p.CenterX && p.CenterX <= xMax)
                    {
                        list.Add(p);
                    }
                }
            }
            return list;
        }

        static public IChromPeak GetNearestPeak(IChromPeakList peakList, double rt)
        {
            IChromPeak nearestPeak = null;

            double closestVal = Double.MaxValue;
            foreach (IChromPeak cp in peakList)
            {
                // The strict comparison keeps the first peak met when two are equally distant,
                // e.g. peaks at 1.0 and 3.0 with rt 2.0 give the 1.0 peak.
                if (Math.Abs(cp.CenterX - rt) < closestVal)
                {
                    closestVal = Math.Abs(cp.CenterX - rt);
                    nearestPeak = cp;
                }
            }
            return nearestPeak;
        }

        static public IChromPeak GetLeftNeighborPeak(IChromPeakList peakList, IChromPeak refPeak)
        {
            IChromPeak neighborPeak = null;

            double closestVal = Double.MaxValue;
            double val;
            foreach (IChromPeak cp in peakList)
            {
                val = refPeak.CenterX - cp.CenterX;
                // Requiring a positive distance skips the reference peak itself and any peak
                // sharing its CenterX; e.g. with peaks at 1.0, 2.0 and 3.5 and a reference at 2.0,
                // the left neighbor is 1.0, and the right one, found the same way, is 3.5.
                if ((val > 0) && (val < closestVal))
                {
                    closestVal = val;
                    neighborPeak = cp;
                }
            }
            return neighborPeak;
        }

        static public IChromPeak GetRightNeighborPeak(IChromPeakList peakList, IChromPeak refPeak)
        {
            IChromPeak neighborPeak = null;
            double closestVal = Double.MaxValue;
            double val;
            foreach (IChromPeak p in peakList)
            {
                val = p.CenterX - refPeak.CenterX;
                if ((val > 0) && (val < closestVal))
                {
                    closestVal = val;
                    neighborPeak = p;
                }
            }
            return neighborPeak;
        }


        /// <summary>
        /// Get the largest peak by using either height or area.
        /// </summary>
        /// <param name="peakList"></param>
        /// <param name="useHeight"></param>
        /// <returns></returns>
        static public IChromPeak GetLargestPeak(IChromPeakList peakList, bool useHeight)
        {
            IChromPeak largestPeak = null;
            double area = double.MinValue;
            foreach (IChromPeak cp in peakList)
            {
                double sz = useHeight ? cp.Height : cp.Area;
                // Starting from double.MinValue with a strict comparison makes the first peak
                // whose size exceeds that value the candidate, and later ties keep the earlier
                // peak.
                if (sz > area)
                {
                    area = sz;
                    largestPeak = cp;
                }
            }
            return largestPeak;
        }

    }//end class
}
