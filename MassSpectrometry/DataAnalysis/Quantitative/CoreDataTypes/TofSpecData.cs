/*
 * Wraps an already built spectrum as IChromSpecData, holding the m/z and abundance arrays by
 * reference with retention-time ranges, a scan count and an optional saturation map. The interface
 * members report the data as given: HasData is always true, HasGaps always false, and Sort leaves
 * the order unchanged.
 */
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    /// <summary>
    /// Contains a single spectrum or chromatogram 
    /// </summary>
    public class TofSpecData : IChromSpecData
    {
        private double[] _mzValues;
        private float[] _abundances;
        private int[] _mzSaturationMap;

        List<DoubleRange> _rtRanges;
        int _scanCount;

        /// <summary>
        /// Passes null for the saturation map, so MzSaturationMap returns null for objects built
        /// this way.
        /// </summary>
        public TofSpecData(double[] mzValues, float[] abundances, List<DoubleRange> rtRanges, int scanCount)
            : this(mzValues, abundances, null, rtRanges, scanCount)
        { }

        public TofSpecData(double[] mzValues, float[] abundances, int[] mzSaturationMap, List<DoubleRange> rtRanges, int scanCount)
        {
            _mzValues = mzValues;
            _abundances = abundances;
            _mzSaturationMap = mzSaturationMap;
            _rtRanges = rtRanges;
            _scanCount = scanCount;
        }

        #region IChromSpecData members

        public double[] XArray { get { return _mzValues; } }
        public float[] YArray { get { return _abundances; } }
        /// <summary>
        /// Count comes only from the m/z array, and the abundance array's length is not checked
        /// against it.
        /// </summary>
        public int Count { get { return _mzValues.Length; } }

        public bool HasData { get { return true; } }
        public bool HasGaps { get { return false; } }

        public void Sort() { }

        public int NScanLinesForSpectrum { get { return _scanCount; } }

        #endregion

        public int[] MzSaturationMap { get { return _mzSaturationMap; } }
        public List<DoubleRange> RtRanges { get { return _rtRanges; } }
    }
}
