/*
 * Stores an x/y point series either as two parallel arrays or, once another series has been merged
 * in, as a SortedDictionary keyed by x. AddDataSegment is the only mutator. Its first non-empty
 * merge moves the array data into the dictionary, summing abundances whose x values are exactly
 * equal, and later merges add into that same dictionary. XArray, YArray and Count read whichever
 * store is live; in dictionary mode the getters build new arrays in ascending x order on each
 * call. Scan-line counts accumulate across merges.
 */
using System;

using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
	public class ChromSpecData : IChromSpecData
    {
        /// <summary>
        /// Dense store. Both arrays are set to null when the data moves into m_xyData, and Count
        /// uses a null m_xArray to tell the two modes apart.
        /// </summary>
        private double[] m_xArray;
        private float[] m_yArray;
        private bool m_hasGaps;
        /// <summary>
        /// Sparse store keyed by x; when it is non-null the arrays are no longer used. Because it
        /// is sorted, XArray comes out ascending without calling Sort.
        /// </summary>
        private System.Collections.Generic.SortedDictionary<double, float> m_xyData;
		/// <summary>
		/// Zero unless a scanCount constructor sets it; AddDataSegment adds the other buffer's
		/// count to it.
		/// </summary>
		private int _nScanLines;

        public ChromSpecData(double[] xArray, float[] yArray) 
        {
            m_xArray = xArray;
            m_yArray = yArray;
        }
        public ChromSpecData(double[] xArray, float[] yArray, bool hasGaps)
        {
            m_xArray = xArray;
            m_yArray = yArray;
            m_hasGaps = hasGaps;
        }
        public ChromSpecData(double[] xArray, float[] yArray, int scanCount)
        {
            m_xArray = xArray;
            m_yArray = yArray;
            _nScanLines = scanCount;
        }
        public ChromSpecData(System.Collections.Generic.List<double> xList, System.Collections.Generic.List<float> yList)
        {
            m_xArray = xList.ToArray();
            m_yArray = yList.ToArray();
        }
        public ChromSpecData(System.Collections.Generic.List<double> xList, System.Collections.Generic.List<float> yList, int scanCount)
        {
            m_xArray = xList.ToArray();
            m_yArray = yList.ToArray();
            _nScanLines = scanCount;
        }
        /// <summary>
        /// Dictionary order is not defined, so the copy into a SortedDictionary is what gives
        /// XArray ascending keys; the arrays stay null.
        /// </summary>
        public ChromSpecData(System.Collections.Generic.Dictionary<double, float> xyData)
        {
            m_xyData = new System.Collections.Generic.SortedDictionary<double, float>(xyData);
        }
        public ChromSpecData(System.Collections.Generic.Dictionary<double, float> xyData, int scanCount)
        {
            m_xyData = new System.Collections.Generic.SortedDictionary<double, float>(xyData);
            _nScanLines = scanCount;
        }
        public ChromSpecData()
        {
            m_xArray = new double[0];
            m_yArray = new float[0];
        }

        public double[] XArray
        {
            get
            {
                if (m_xyData == null)
                {
                    return m_xArray;
                }
                else
                {
                    // Each call builds a new array from the keys, so the result does not track
                    // later merges and every call costs a full pass over the data.
                    System.Collections.Generic.List<double> xList = new System.Collections.Generic.List<double>(m_xyData.Keys);
                    return xList.ToArray();
                }
            }
        }
        public float[] YArray
        {
            get
            {
                if (m_xyData == null)
                {
                    return m_yArray;
                }
                else
                {
                    System.Collections.Generic.List<float> yList = new System.Collections.Generic.List<float>(m_xyData.Values);
                    return yList.ToArray();
                }
            }
        }
        public int Count
        {
            get
            {
                // A null array means dictionary mode.
                if (m_xArray == null)
                {
                    return m_xyData.Count;
                }
                return m_xArray.Length;
            }
        }
        public bool HasData
        {
            get { return Count > 0; }
        }
        public bool HasGaps
        {
            get { return m_hasGaps; }
        }
        /// <summary>
        /// Array.Sort with two arrays orders x ascending and moves each y with its x. In dictionary
        /// mode the keys are already ordered, so nothing is done.
        /// </summary>
        public void Sort()
        {
            if (m_xyData == null)
            {
                Array.Sort(m_xArray, m_yArray);
            }
        }
		public int NScanLinesForSpectrum
		{
			get { return _nScanLines; }
		}

		// This is the only supported public manipulator, to implement TIC from segment additions:
		public void AddDataSegment(ChromSpecData moreData)
        {
            // Null or empty input is ignored, including its scan-line count. Example: points (1.0,
            // 5), (2.0, 7) merged with (2.0, 1), (3.0, 4) give XArray 1.0, 2.0, 3.0 and YArray 5,
            // 8, 4.
            if (moreData != null && moreData.Count > 0)
            {
                AddSparseDataSegment(moreData);
				_nScanLines += moreData._nScanLines; // This supports spectral averaging, for matching statistics!
            }
        }
        private void AddSparseDataSegment(ChromSpecData moreData)
        {
            if (m_xyData == null)
                SwitchToSortedDictionary(moreData);

            // Array-mode input is walked pair by pair. An x already present has its abundance
            // added; otherwise a new entry is made. Matching uses exact double equality, so 2.0
            // and 2.0000001 stay separate points.
            if (moreData.m_xArray != null)
            {
                int n = moreData.m_xArray.Length;
                for (int i = 0; i < n; i++)
                {
                    double time = moreData.m_xArray[i];
                    float abundance = moreData.m_yArray[i];
                    if (!m_xyData.ContainsKey(time))
                    {
                        m_xyData.Add(time, abundance);
                    }
                    else
                    {
                        m_xyData[time] += abundance;
                    }
                }
                return;
            }

            //moreData must be assembled sparsely as well
            foreach (var pair in moreData.m_xyData)
            {
                double time = pair.Key;
                float abundance = pair.Value;
                if (!m_xyData.ContainsKey(time))
                {
                    m_xyData.Add(time, abundance);
                }
                else
                {
                    m_xyData[time] += abundance;
                }
            }
        }
        private void SwitchToSortedDictionary(ChromSpecData moreData)
        {
            if (m_xArray == null)
            {
                m_xyData = new System.Collections.Generic.SortedDictionary<double, float>();
            }
            else
            {
                // nPoints is only a capacity hint for the temporary Dictionary, sized to the
                // larger of this series and the incoming one.
                int nPoints = Math.Min(m_xArray.Length, m_yArray.Length);
                if (moreData != null)
                    nPoints = Math.Max(nPoints, moreData.Count);

                System.Collections.Generic.Dictionary<double, float> tempXYData = new System.Collections.Generic.Dictionary<double, float>(nPoints);

                // Duplicate x values inside this buffer's own arrays are collapsed here by
                // summing, so the dictionary never holds two entries for one x.
                for (int i = 0; i < m_xArray.Length; i++)
                {
                    double time = m_xArray[i];
                    if (tempXYData.ContainsKey(time))
                    {
                        tempXYData[time] += m_yArray[i];
                    }
                    else
                    {
                        tempXYData.Add(time, m_yArray[i]);
                    }
                }

                m_xyData = new System.Collections.Generic.SortedDictionary<double, float>(tempXYData);
            }

            // Clearing the arrays switches Count, XArray, YArray and Sort to the dictionary path
            // for the rest of the object's life.
            m_xArray = null;
            m_yArray = null;
        }
    }
}
