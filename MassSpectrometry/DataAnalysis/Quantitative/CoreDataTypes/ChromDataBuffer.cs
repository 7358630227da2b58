using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    // This dense buffer structure can store chromatograms from multiple, non-concurrent scan segments.
    // It must be null-initialized to min cycle and max cycle range.
    // When storing multiple, discontinuous segments, you have two options.
    // You can store each with its respective cycle numbers, which is slower
    // but keeps the segments distinct, or you can specify a fake startingCycle value, which
    // permits you to place your segments adjacently in memory and thereby capture each
    // segment all concurrently in the array. Since you will rarely if ever need to refer back to each
    // discontinuous segment, it is preferable to string the segments together with fake startingCycle
    // numbers. However, you should keep track of the total number of segments that are in
    // the buffer so that when you have finished reading cycles and aggregating data, you
    // may step through the non-sequential segments at a reasonable pace.

    public class ChromDataBuffer : IChromSpecData, IChromDataBuffer
    {
        /// <summary>
        /// The dense form holds one slot per cycle, indexed as cycle number minus
        /// m_firstCycleNumber. Once the buffer switches to the sparse form, both arrays are set to
        /// null and the cycle-keyed dictionaries are used instead.
        /// </summary>
        private double[] m_xArray;
        private float[] m_yArray;
        private int m_firstCycleNumber;
        private SortedDictionary<int, double> m_xData;
        private SortedDictionary<int, float> m_yData;
        private bool m_multiSegment;
        private bool m_fixed;
        private object _lockObj;
        
        /// <summary>
        /// The retention times are copied for the cycles in cycleNumberRange only. rt[0] belongs to
        /// firstCycleNumber. For example, with firstCycleNumber 10 and range 12..15, rt[2..5] are
        /// copied.
        /// </summary>
        public ChromDataBuffer(int firstCycleNumber, List<double> rt, IntRange cycleNumberRange)
        {
            int nCycles = cycleNumberRange.NumberOfPoints;
            m_xArray = new double[nCycles];
            rt.CopyTo(cycleNumberRange.Min - firstCycleNumber, m_xArray, 0, nCycles);
            m_firstCycleNumber = cycleNumberRange.Min;
            _lockObj = new Object();
        }

        /// <summary>
        /// The caller's arrays are kept by reference, not copied, so later additions to this buffer
        /// change them.
        /// </summary>
        public ChromDataBuffer(double[] xArray, float[] yArray, IntRange cycleNumberRange)
        {
            int nCycles = cycleNumberRange.NumberOfPoints;
            m_xArray = xArray;
            m_yArray = yArray;
            m_firstCycleNumber = cycleNumberRange.Min;
            _lockObj = new Object();
        }

        /// <summary>
        /// This buffer never gets a lock object, so the locked AddChromDataSegment overloads cannot
        /// be called on it. It is also marked fixed, so AddDataSegment throws.
        /// </summary>
        public ChromDataBuffer(double[] xArray, float[] yArray)
        {
            m_xArray = xArray;
            m_yArray = yArray;
            m_fixed = true;
        }

        /// <summary>
        /// In the sparse form, a new array ordered by cycle number is built on every call.
        /// </summary>
        public double[] XArray
        {
            get 
            {
                if (m_xData == null)
                    return m_xArray;

                List<double> xList = new List<double>(m_xData.Values);
                return xList.ToArray();
            }
        }

        public float[] YArray
        {
            get 
            {
                if (m_yData == null)
                    return m_yArray;

                List<float> yList = new List<float>(m_yData.Values);
                return yList.ToArray();
            }
        }
        
        /// <summary>
        /// The dense count comes from the y array, so it is 0 until the first abundances are added,
        /// even when x values are present.
        /// </summary>
        public int Count
        {
            get 
            {
                if (m_yArray != null)
                    return m_yArray.Length;

                if (m_yData != null)
                    return m_yData.Count;

                return 0;
            }
        }

        public bool HasData
        {
            get
            {
                return (m_yArray != null) || (m_yData != null);
            }
        }

        public bool HasGaps
        {
            get { return false; }
        }

        public void Sort() {}

        public int NScanLinesForSpectrum
        {
            get { return 0; }
        }

        // These methods permit aggregation of related ion transitions into a common data buffer
        // Segments in the buffer must remain contiguous

        public void AddChromDataSegment(List<float> abundances, int startIndex, int endIndex, int startingCycleNumber)
        {
            // This maps the first copied element to its slot. For example, startingCycleNumber
            // 100, startIndex 3 and first cycle 100 give slot 3.
            int yIndex = startingCycleNumber + startIndex - m_firstCycleNumber;
            
            // YArray is created at latest possible moment, so not all buffers will be using their full allocation
            if (m_yArray == null)
            {
                // The first segment overwrites its slots directly instead of adding. Every slot it
                // does not cover stays at zero.
                m_yArray = new float[m_xArray.Length];
                int nCycles = endIndex - startIndex + 1;
                abundances.CopyTo(startIndex, m_yArray, yIndex, nCycles);
                return;
            }

            // Later segments add onto their slots, so overlapping transitions are summed per
            // cycle.
            for (int k = startIndex, y = yIndex; k <= endIndex; k++, y++ )
                m_yArray[y] += abundances[k];
        }
        
        public void AddChromDataSegment(List<float> abundances, List<int> cycleNumbers, int startIndex, int endIndex)
        {
            if (m_yArray == null)
            {
                m_yArray = new float[m_xArray.Length];
                for (int k = startIndex; k <= endIndex; k++)
                {
                    // Each abundance goes to the slot of its own cycle number, so the cycles need
                    // not be consecutive. They must still lie inside the buffer's range.
                    int yIndex = cycleNumbers[k] - m_firstCycleNumber;
                    m_yArray[yIndex] = abundances[k];
                }
                return;
            }
            
            for (int k = startIndex; k <= endIndex; k++)
            {
                int yIndex = cycleNumbers[k] - m_firstCycleNumber;
                m_yArray[yIndex] += abundances[k];
            }
        }

        // This is the main method of operational interest
        public void AddChromDataSegment(float[] abundances, int[] cycleNumbers, int startIndex, int endIndex)
        {
            // This overload takes the lock both for creating the y array and for adding, so
            // several threads can feed one buffer.
            lock (_lockObj)
            {
                if (m_yArray == null)
                {
                    m_yArray = new float[m_xArray.Length];
                    for (int k = startIndex; k <= endIndex; k++)
                    {
                        int yIndex = cycleNumbers[k] - m_firstCycleNumber;
                        m_yArray[yIndex] = abundances[k];
                    }
                    return;
                }

                for (int k = startIndex; k <= endIndex; k++)
                {
                    int yIndex = cycleNumbers[k] - m_firstCycleNumber;
                    m_yArray[yIndex] += abundances[k];
                }
            }
        }

        // This method checks max value, to discard "invalid" ions which are out of QToF.MaximumMZ
        public void AddChromDataSegment_CheckMaxMz(float[] abundances, double[] mzValues, int[] cycleNumbers, int startIndex, int endIndex, double maxMz)
        {
            lock (_lockObj)
            {
                if (m_yArray == null)
                {
                    m_yArray = new float[m_xArray.Length];
                    for (int k = startIndex; k <= endIndex; k++)
                    {
                        // Points whose m/z is above maxMz are skipped. Their slots stay at zero,
                        // or keep their earlier sum.
                        if (mzValues[k] <= maxMz)
                        {
                            int yIndex = cycleNumbers[k] - m_firstCycleNumber;
                            m_yArray[yIndex] = abundances[k];
                        }
                    }
                    return;
                }

                for (int k = startIndex; k <= endIndex; k++)
                {
                    if (mzValues[k] <= maxMz)
                    {
                        int yIndex = cycleNumbers[k] - m_firstCycleNumber;
                        m_yArray[yIndex] += abundances[k];
                    }
                }
            }
        }


        // This method checks min value, to discard "invalid" ions which are below QToF.MinimumMZ, Q1IM4000_Neg.AdqMinMass etc
        public void AddChromDataSegment_CheckMinMz(float[] abundances, double[] mzValues, int[] cycleNumbers, int startIndex, int endIndex, double minMz)
        {
            lock (_lockObj)
            {
                if (m_yArray == null)
                {
                    m_yArray = new float[m_xArray.Length];
                    for (int k = startIndex; k <= endIndex; k++)
                    {
                        if (mzValues[k] >= minMz)
                        {
                            int yIndex = cycleNumbers[k] - m_firstCycleNumber;
                            m_yArray[yIndex] = abundances[k];
                        }
                    }
                    return;
                }

                for (int k = startIndex; k <= endIndex; k++)
                {
                    if (mzValues[k] >= minMz)
                    {
                        int yIndex = cycleNumbers[k] - m_firstCycleNumber;
                        m_yArray[yIndex] += abundances[k];
                    }
                }
            }
        }

        // This method checks min and max value, to discard "invalid" ions outside of desired min and max mass range
        public void AddChromDataSegment_CheckMinMaxMz(float[] abundances, double[] mzValues, int[] cycleNumbers, int startIndex, int endIndex, double minMz, double maxMz)
        {
            lock (_lockObj)
            {
                if (m_yArray == null)
                {
                    m_yArray = new float[m_xArray.Length];
                    for (int k = startIndex; k <= endIndex; k++)
                    {
                        if (mzValues[k] >= minMz && mzValues[k] <= maxMz)
                        {
                            int yIndex = cycleNumbers[k] - m_firstCycleNumber;
                            m_yArray[yIndex] = abundances[k];
                        }
                    }
                    return;
                }

                for (int k = startIndex; k <= endIndex; k++)
                {
                    if (mzValues[k] >= minMz && mzValues[k] <= maxMz)
                    {
                        int yIndex = cycleNumbers[k] - m_firstCycleNumber;
                        m_yArray[yIndex] += abundances[k];
                    }
                }
            }
        }

        // These methods support ChromDataBuffer additions, ostensibly from different scans (caution is warranted!)
        public void AddDataSegment(ChromDataBuffer seg)
        {
            // Buffers built from bare x and y arrays have no cycle numbers, so they cannot take
            // part in merging by cycle.
            if (m_fixed)
                throw new System.InvalidOperationException();

            if (seg != null)
            {
                // The y array is created here so the helpers can index into it, even when no
                // chromatogram segment has been added yet.
                if (m_yArray == null)
                {
                    if (m_xArray != null)
                        m_yArray = new float[m_xArray.Length];
                }

                if (seg.Count > 0)
                {
                    // If both buffers are still single dense blocks, the cheaper array merges can
                    // be tried. Otherwise the merge goes by cycle number in dictionaries.
                    if (!m_multiSegment && !seg.m_multiSegment)
                        AddContiguousDataSegment(seg);
                    else
                        AddSparseDataSegment(seg);
                }
                else
                    AddEmptyDataSegment(seg);
            }
        }

        public void AddDataPoint(float abundance, int cycleNumber)
        {
            // Initialized at this point, since not all buffers will be using their full allocation
            if (m_yArray == null)
            {
                m_yArray = new float[m_xArray.Length];
                m_yArray[cycleNumber - m_firstCycleNumber] = abundance;
                return;
            }

            // This adds onto the slot. The very first point instead fills a new array in which
            // every other slot is zero.
            m_yArray[cycleNumber - m_firstCycleNumber] += abundance;
        }

        // After a segment is added to an array buffer, the cycleOffset of the array buffer will be updated based
        // on the new segment's offset. This enables the case where a chromatogram starts at a cycle number that is
        // different from the cycle number of the first element in the array. When adding a segment to a pre-existing
        // buffer, we need to identify that offset, which will be the cycle number of the final element in the array.
        public int LastCycleNumber
        {
            get 
            {
                if (m_xArray == null)
                    return -1;

                return m_firstCycleNumber + m_xArray.Length - 1;
            }
        }

        // Helper methods for AddDataSegment(s), invoked under different relative alignment conditions
        private void AddContiguousDataSegment(ChromDataBuffer seg)
        {
            // This is set before the merge because any non-aligned result spans more than one
            // source segment. Only an exact alignment clears it again.
            m_multiSegment = true;

            int endOfMe = LastCycleNumber;
            // Both offsets are measured in cycles. For example, if this buffer spans 10..19 and
            // seg spans 12..25, startOffset is 2 and endOffset is -6.
            int startOffset = seg.m_firstCycleNumber - m_firstCycleNumber;
            int endOffset = endOfMe - seg.LastCycleNumber;

            // aligned at both start cycles and end cycles
            if (startOffset == 0 && endOffset == 0)
            {
                AddAlignedSegment(seg);
                m_multiSegment = false;
                return;
            }

            // aligned at start, end either overhangs or underhangs
            if (startOffset == 0)
            {
                AddStartAlignedSegment(seg, endOffset);
                return;
            }

            // aligned at end, start either overhangs or underhangs
            if (endOffset == 0)
            {
                AddEndAlignedSegment(seg, startOffset);
                return;
            }

            // segment end overRight, start underRight, within contiguous misaligned bounds
            if (startOffset > 0 && startOffset < m_xArray.Length)
            {
                AddRightShiftedMisAlignedSegment(seg, startOffset, endOffset);
                return;
            }

            // segment end underLeft, start overLeft, (linearly contiguous) within misaligned 
            if (startOffset < 0 && -startOffset < seg.m_xArray.Length)
            {
                AddLeftShiftedMisAlignedSegment(seg, startOffset, endOffset);
                return;
            }

            // default to last resort, comparing each data point in segment against data
            AddSparseDataSegment(seg);
        }

        private void AddAlignedSegment(ChromDataBuffer seg)
        {
            for (int k = 0; k < m_yArray.Length; k++)
                m_yArray[k] += seg.m_yArray[k];

            // Where retention times differ, the earlier time is kept. In the aligned case, seg's
            // whole array is adopted by reference.
            if (m_xArray[0] > seg.m_xArray[0])
                m_xArray = seg.m_xArray;
        }

        private void AddStartAlignedSegment(ChromDataBuffer seg, int endOffset)
        {
            // I overhang the end of the segment
            if (endOffset > 0)
            {
                for (int k = 0; k < seg.m_yArray.Length; k++)
                    m_yArray[k] += seg.m_yArray[k];

                if (m_xArray[0] > seg.m_xArray[0])
                    Array.Copy(seg.m_xArray, 0, m_xArray, 0, seg.m_xArray.Length);

                return;
            }

            // the segment overhangs the end of me!
            for (int k = 0; k < m_yArray.Length; k++)
                seg.m_yArray[k] += m_yArray[k];


            // Seg is longer, so its y array takes over the sum. Seg's own arrays are changed and
            // then shared with this buffer.
            m_yArray = seg.m_yArray;

            if (m_xArray[0] < seg.m_xArray[0])
                Array.Copy(m_xArray, 0, seg.m_xArray, 0, m_xArray.Length);

            m_xArray = seg.m_xArray;
        }

        private void AddEndAlignedSegment(ChromDataBuffer seg, int startOffset)
        {
            // I overhang the beginning of the segment
            if (startOffset > 0)
            {
                for (int i = 0, k = startOffset; k < m_yArray.Length; k++, i++)
                    m_yArray[k] += seg.m_yArray[i];

                // Only the first overlapping retention time is compared. Whichever block is
                // earlier there supplies all the overlapping times.
                if (m_xArray[startOffset] > seg.m_xArray[0])
                    Array.Copy(seg.m_xArray, 0, m_xArray, startOffset, seg.m_xArray.Length);

                return;
            }

            // the segment overhangs at the beginning of me!
            startOffset = -startOffset;
            for (int i = 0, k = startOffset; k < seg.m_yArray.Length; k++, i++)
                seg.m_yArray[k] += m_yArray[i];

            m_yArray = seg.m_yArray;

            // not sure when this test might be true, but I'll cover all bases
            if (m_xArray[0] < seg.m_xArray[startOffset])
                Array.Copy(m_xArray, 0, seg.m_xArray, startOffset, m_xArray.Length);

            m_xArray = seg.m_xArray;
            // Seg starts earlier, so the buffer now begins at seg's first cycle.
            m_firstCycleNumber = seg.m_firstCycleNumber;
        }

        private void AddRightShiftedMisAlignedSegment(ChromDataBuffer seg, int startOffset, int endOffset)
        {
            if (endOffset > 0)
            {
                int j = 0;
                for (int k = startOffset; j < seg.m_yArray.Length; j++, k++)
                    m_yArray[k] += seg.m_yArray[j];

                if (m_xArray[startOffset] > seg.m_xArray[0])
                    Array.Copy(seg.m_xArray, 0, m_xArray, startOffset, seg.m_xArray.Length);

                return;
            }

            // the segment overhangs the end of me
            int startOffsetOfSegment = m_xArray.Length;
            int endOffsetOfSegment = startOffsetOfSegment - endOffset;
            Array.Resize(ref m_yArray, endOffsetOfSegment);

            int i2 = 0;
            for (int k = startOffset; i2 < seg.m_yArray.Length; i2++, k++)
                m_yArray[k] += seg.m_yArray[i2];

            if (m_xArray[startOffset] < seg.m_xArray[0])
            {
                Array.Resize(ref m_xArray, endOffsetOfSegment);
                // Only the part of seg past this buffer's end, which is -endOffset cycles, is
                // appended. The overlapping part keeps this buffer's earlier times.
                Array.Copy(seg.m_xArray, seg.m_xArray.Length + endOffset, m_xArray, startOffsetOfSegment, -endOffset);
                return;
            }

            // Seg's times are earlier, so the merged axis takes this buffer's times before the
            // overlap and seg's times from there on.
            double[] xArray = new double[endOffsetOfSegment];
            Array.Copy(m_xArray, 0, xArray, 0, startOffset);
            Array.Copy(seg.m_xArray, 0, xArray, startOffset, seg.m_xArray.Length);
            m_xArray = xArray;
        }

        private void AddLeftShiftedMisAlignedSegment(ChromDataBuffer seg, int startOffset, int endOffset)
        {
            if (endOffset > 0)
            {
                startOffset = -startOffset;
                int startOffsetOfSegment = seg.m_xArray.Length;
                int endOffsetOfSegment = startOffsetOfSegment + endOffset;
                // Seg is extended by endOffset slots to cover this buffer's tail. Seg's own y
                // array is reallocated and then shared.
                Array.Resize(ref seg.m_yArray, endOffsetOfSegment);

                int i = 0;
                for (int k = startOffset; i < m_yArray.Length; i++, k++)
                    seg.m_yArray[k] += m_yArray[i];

                m_yArray = seg.m_yArray;

                if (seg.m_xArray[startOffset] < m_xArray[0])
                {
                    Array.Resize(ref seg.m_xArray, endOffsetOfSegment);
                    // The tail past seg's end comes from this buffer's last endOffset retention
                    // times.
                    Array.Copy(m_xArray, m_xArray.Length - endOffset, seg.m_xArray, startOffsetOfSegment, endOffset);
                    m_xArray = seg.m_xArray;
                    return;
                }

                double[] xArray = new double[endOffsetOfSegment];
                Array.Copy(seg.m_xArray, 0, xArray, 0, startOffset);
                Array.Copy(m_xArray, 0, xArray, startOffset, m_xArray.Length);

                m_xArray = xArray;
            }
            else
            {
                startOffset = -startOffset;
                for (int i = 0, k = startOffset; i < m_yArray.Length; i++, k++)
                    seg.m_yArray[k] += m_yArray[i];


                m_yArray = seg.m_yArray;

                if (m_xArray[0] < seg.m_xArray[startOffset])
                    Array.Copy(m_xArray, 0, seg.m_xArray, startOffset, m_xArray.Length);

                m_xArray = seg.m_xArray;
            }

            // In both branches the merged buffer now begins at seg's earlier first cycle.
            m_firstCycleNumber = seg.m_firstCycleNumber;
        }


        // Under these conditions, the underlying data collection must be promoted to a SortedDictionary, which requires
        // more resources (or much less) than either aligned array or overhanging array collections
        private void AddSparseDataSegment(ChromDataBuffer seg)
        {
            // The change to the sparse form happens only once. After it, the dense arrays are
            // null.
            if (m_xData == null)
                SwitchToSortedDictionary(seg);

            if (seg.m_xArray != null)
            {
                int n = seg.m_xArray.Length;
                for (int i = 0, cycleNum = seg.m_firstCycleNumber; i < n; i++, cycleNum++)
                {
                    double time = seg.m_xArray[i];
                    float abundance = seg.m_yArray[i];
                    double t;
                    if (m_xData.TryGetValue(cycleNum, out t))
                    {
                        // When a cycle is already present, the abundances are summed and the
                        // earlier retention time is kept.
                        m_yData[cycleNum] += abundance;
                        if (time < t)
                            m_xData[cycleNum] = time;
                    }
                    else
                    {
                        m_xData.Add(cycleNum, time);
                        m_yData.Add(cycleNum, abundance);
                    }
                }
                return;
            }

            //seg must be assembled sparsely as well
            foreach (int cycleNum in seg.m_xData.Keys)
            {
                double t;
                double time = seg.m_xData[cycleNum];
                float abundance = seg.m_yData[cycleNum];
                if (m_xData.TryGetValue(cycleNum, out t))
                {
                    m_yData[cycleNum] += abundance;
                    if (time < t)
                        m_xData[cycleNum] = time;
                }
                else
                {
                    m_xData.Add(cycleNum, time);
                    m_yData.Add(cycleNum, abundance);
                }
            }
        }

        private void AddEmptyDataSegment(ChromDataBuffer seg)
        {
            if (m_xData == null)
                SwitchToSortedDictionary(null);

            if (seg.m_xArray != null)
            {
                int n = seg.m_xArray.Length;
                // The placeholder abundance is zero, so a cycle that is already present keeps its
                // sum. Only its time can move earlier.
                float abundance = 0;
                for (int i = 0, cycleNum = seg.m_firstCycleNumber; i < n; i++, cycleNum++)
                {
                    double time = seg.m_xArray[i];
                    double t;
                    if (m_xData.TryGetValue(cycleNum, out t))
                    {
                        if (time < t)
                            m_xData[cycleNum] = time;
                    }
                    else
                    {
                        m_xData.Add(cycleNum, time);
                        m_yData.Add(cycleNum, abundance);
                    }
                }
                return;
            }

            float abundance2 = 0;
            foreach (int cycleNum in seg.m_xData.Keys)
            {
                double t;
                double time = seg.m_xData[cycleNum];
                if (m_xData.TryGetValue(cycleNum, out t))
                {
                    if (time < t)
                        m_xData[cycleNum] = time;
                }
                else
                {
                    m_xData.Add(cycleNum, time);
                    m_yData.Add(cycleNum, abundance2);
                }
            }
        }

        private void SwitchToSortedDictionary(ChromDataBuffer moreData)
        {
            // Only this buffer's dense data is taken over; AddSparseDataSegment then adds moreData.
            {
                // This computes the capacity of the empty temporary dictionaries, which are used
                // only as sources for the SortedDictionary copies.
                int nPoints = Math.Min(m_xArray.Length, m_yArray.Length);
                if (moreData != null && moreData.m_xArray != null)
                    nPoints = Math.Max(nPoints, moreData.m_xArray.Length);

                Dictionary<int, double> tempXData = new Dictionary<int, double>(nPoints);
                Dictionary<int, float> tempYData = new Dictionary<int, float>(nPoints);

                m_xData = new SortedDictionary<int, double>(tempXData);
                m_yData = new SortedDictionary<int, float>(tempYData);

                for (int i = 0, cycleNum = m_firstCycleNumber; i < m_xArray.Length; i++, cycleNum++)
                {
                    if (m_xData.ContainsKey(cycleNum))
                        m_yData[cycleNum] += m_yArray[i];
                    else
                    {
                        m_xData.Add(cycleNum, m_xArray[i]);
                        m_yData.Add(cycleNum, m_yArray[i]);
                    }
                }
            }

            // The dense arrays are dropped, so XArray, YArray and Count read from the dictionaries
            // from this point on.
            m_xArray = null;
            m_yArray = null;
            m_multiSegment = true;
        }
    }
}
