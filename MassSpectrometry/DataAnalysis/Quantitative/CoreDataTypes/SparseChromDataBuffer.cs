/*
 * Builds a chromatogram over a fixed list of cycles. The constructor maps each cycle number to its
 * list position, and both add methods sum abundances into that position, so repeated additions for
 * one cycle accumulate. XValues and YValues return the stored arrays themselves, one entry per
 * cycle in the given order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    public class SparseChromDataBuffer : IChromDataBuffer 
    {
        Dictionary<int, int> _cycleNumberMap;
        double[] _rtValues;
        float[] _abundances;

        public SparseChromDataBuffer(List<int> cycleNumbers, List<double> rtValues)
        {
            _cycleNumberMap = new Dictionary<int, int>(cycleNumbers.Count);

            for (int i = 0; i < cycleNumbers.Count; i++)
            {
                // A duplicate cycle number makes Add throw ArgumentException.
                _cycleNumberMap.Add(cycleNumbers[i], i);
            }

            _rtValues = rtValues.ToArray();
            _abundances = new float[cycleNumbers.Count];
        }

        public void AddChromDataSegment(float[] abundances, int[] cycleNumbers, int minIndex, int maxIndex)
        {
            // maxIndex is inclusive. For example, cycles [5,7,9] map to 0,1,2, so a point at cycle
            // 7 adds into _abundances[1]; an unmapped cycle throws KeyNotFoundException.
            for (int i = minIndex; i <= maxIndex; i++)
            {
                int index = _cycleNumberMap[cycleNumbers[i]];

                _abundances[index] += abundances[i];
            }
        }

        public void AddDataPoint(float abundance, int cycleNumber)
        {
            _abundances[_cycleNumberMap[cycleNumber]] += abundance;
        }

        public double[] XValues { get { return _rtValues; } }
        public float[] YValues { get { return _abundances; } }
    }
}
