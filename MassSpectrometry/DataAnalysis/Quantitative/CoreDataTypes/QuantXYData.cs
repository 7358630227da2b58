/*
 * Wraps a pair of parallel arrays, double X values and float Y values with X not necessarily
 * evenly spaced, so they can be passed to code that expects the IFXData, IXYData, IFXStore,
 * IXYStore and IFXArrayStore interfaces. The object returns itself as its own store, so every
 * interface reads the same two arrays and the same limits object. The arrays are held by
 * reference, and a QuantXYLimits scanned from them at construction or in SetData supplies the
 * count and the X and Y extremes. A QuantXYDataDescription carries the data source, whose path the
 * chromatogram constructor fills in. Subclasses supply plot preferences, and the nearest-index
 * lookup assumes X is in ascending order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    /// <summary>
    /// Holds normal optimized data of X, Y pair where X values are not necessarily 
    /// equally spaced.
    /// </summary>
    /// <remarks>
    /// This is an optimized class.  The developer is 
    /// responsible for verifying the validity of all args.
    /// </remarks>
    public abstract class QuantXYData : IFXData, IXYData, IFXStore, IXYStore, IFXArrayStore
    {
        #region data fields

        /// <summary>
        /// Stored by reference, not copied: entry i of the X array pairs with entry i of the Y
        /// array. Both are null after the parameterless constructor until IFXArrayStore.SetData
        /// supplies arrays.
        /// </summary>
        private double[] m_xArray;
        private float[] m_yArray;
        /// <summary>
        /// Only the IChromSpecData constructor sets this, from the source's HasGaps; every other
        /// path leaves it false.
        /// </summary>
        bool _n_dataHasGaps = false;
        /// <summary>
        /// Holds the count and the min and max of X and Y, computed once from the arrays; it is
        /// shared through the IFXStore, IXYStore, IFXData and IXYData Limits properties.
        /// </summary>
        private IFXLimits m_limits;
        /// <summary>
        /// The description owns the data source object; each constructor creates both, so
        /// Description is never null.
        /// </summary>
        private IDescription m_desc;
        /// <summary>
        /// Null until the internal SetTitle is called; read back through IXYData.Title.
        /// </summary>
        private string m_title;

        /// <summary>
        /// Both results are plain slots: they stay null until a caller assigns them through
        /// IFXData.PeakList or IFXData.NoiseResult, and they are returned exactly as assigned.
        /// </summary>
        private IPeakList m_peakList;
        private INoiseResult m_noiseResult;

        /// <summary>
        /// Starts as Line in every constructor and is changed only through
        /// IXYData.DefaultDrawingMode.
        /// </summary>
        private DrawingMode m_defaultDrawingMode;

        #endregion    // data fields

        /// <summary>
        /// Each concrete subclass decides how plot preferences are initialised;
        /// IXYData.InitializePlotPreferences only forwards here.
        /// </summary>
        protected abstract void InitPlotPreferences(IPlotPreferences plotPrefs);

        #region constructors

        /// <summary>
        /// Constructs an object with no values in its X and Y arrays.
        /// </summary>
        public QuantXYData()
        {
            // The parameterless limits leave the count and all extremes at zero, matching the
            // still-empty data.
            m_limits = new QuantXYLimits();
            m_desc = new QuantXYDataDescription();
            m_desc.DataSource = new QuantDataSource();
            m_defaultDrawingMode = DrawingMode.Line;
        }

        /// <summary>
        /// Constructs an object with m_xArray and m_yArray set.
        /// </summary>
        /// <param name="xArray">X values</param>
        /// <param name="yArray">Y values</param>
        public QuantXYData(double[] xArray, float[] yArray)
        {
            m_xArray = xArray;
            m_yArray = yArray;
            // QuantXYLimits throws ArgumentException when either array is null or the lengths
            // differ, so callers must pass two non-null arrays of equal length.
            m_limits = new QuantXYLimits(m_xArray, m_yArray);
            m_desc = new QuantXYDataDescription();
            m_desc.DataSource = new QuantDataSource();
            m_defaultDrawingMode = DrawingMode.Line;
        }

        /// <summary>
        /// Takes the chromatogram's arrays and gap flag directly and records where the data came
        /// from, so the description can report its source path.
        /// </summary>
        internal QuantXYData(IChromSpecData chromData, string dataSourcePath)
        {
            m_xArray = chromData.XArray;
            m_yArray = chromData.YArray;
            _n_dataHasGaps = chromData.HasGaps;

            m_limits = new QuantXYLimits(m_xArray, m_yArray);
            m_desc = new QuantXYDataDescription();
            m_desc.DataSource = new QuantDataSource();
            // Set after the data source exists, because the path is stored on that object and not
            // on the description.
            m_desc.DataSource.SourcePath = dataSourcePath;
            m_defaultDrawingMode = DrawingMode.Line;
        }

        #endregion // Constructors

        #region QSTypes.IXYData functions

        /// <summary>
        /// Gets the number of points in the X and Y arrays
        /// </summary>
        public int Count
        {
            // Reads the X array length directly; the explicit IXYData.Count instead reports the
            // count kept in m_limits.
            get { return m_xArray.Length; }
        }

        /// <summary>
        /// Retrieves the X array
        /// </summary>
        /// <param name="copy">copy</param>
        /// <returns>x array</returns>
        public double[] GetXArray(bool copy)
        {
            // With copy true the caller gets a new array and may change it freely; with copy false
            // the caller shares this object's storage.
            if (copy)
            {
                double[] ret = new double[m_xArray.Length];
                m_xArray.CopyTo(ret, 0);
                return ret;
            }
            else
            {
                // Writing through this returned array changes this object's data, but m_limits
                // keeps the extremes computed earlier.
                return m_xArray;
            }
        }

        /// <summary>
        /// Retrieves the Y array
        /// </summary>
        /// <param name="copy">copy</param>
        /// <returns>y array</returns>
        public float[] GetYArray(bool copy)
        {
            if (copy)
            {
                float[] ret = new float[m_yArray.Length];
                m_yArray.CopyTo(ret, 0);
                return ret;
            }
            else
            {
                return m_yArray;
            }
        }

        /// <summary>
        /// Reports the gap flag taken from the chromatogram source, or false for data built any
        /// other way.
        /// </summary>
        public bool HasGaps
        {
            get { return _n_dataHasGaps; }
        }

        #endregion // QSTypes.IXYData functions

        #region ICHANNELS functions

        /// <summary>
        /// Gives the data the title that IXYData.Title later returns.
        /// </summary>
        internal void SetTitle(string title)
        {
            m_title = title;
        }

        #endregion ICHANNELS methods

        #region IFXStore methods

        IFXStore IFXStore.Clone()
        {
            throw new NotImplementedException();
        }

        RangeCollection IFXStore.ContiguousXRanges
        {
            get { throw new NotImplementedException(); }
        }

        float IFXStore.DefaultYValue
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Finds the index nearest x by binary search over ascending X, then optionally moves one
        /// step to honour the direction. Returns -1 for empty data; a single point or an x outside
        /// the range clamps to the first or last index.
        /// </summary>
        int IFXStore.IndexAtX(double x, ClosestType closeType)
        {
            int idx = -1;
            int ptCount = m_xArray.Length;

            // With no points idx stays -1, and neither direction step below can move it, so -1 is
            // returned.
            if (ptCount != 0)
            {
                if (ptCount == 1)
                {
                    idx = 0;
                }
                else if (x < m_xArray[0])
                {
                    // An x before the first point maps to index 0 whatever the direction.
                    idx = 0;
                }
                else
                    if (x > m_xArray[ptCount - 1])
                    {
                        // An x past the last point maps to the last index.
                        idx = ptCount - 1;
                    }
                    else
                    {
                        // Array.BinarySearch needs m_xArray sorted ascending; an exact match
                        // returns its index unchanged.
                        idx = Array.BinarySearch(m_xArray, x);
                        if (idx < 0)    // x was not found
                        {
                            // The complement is the first index whose X exceeds x. Because x lies
                            // between the first and last X here, it is at least 1 and the previous
                            // index exists.
                            idx = ~idx;
                            if (idx >= ptCount)
                            {
                                idx = ptCount - 1;
                            }
                            else
                                if (x - m_xArray[idx - 1] < m_xArray[idx] - x)
                                {
                                    // Steps back when the lower neighbour is strictly closer. For
                                    // X = {1.0, 2.0, 4.0} and x = 2.4 the insertion point is 2,
                                    // and 0.4 < 1.6 gives index 1; for x = 3.0 the gaps tie at
                                    // 1.0, so the higher index 2 is kept.
                                    idx--;
                                }
                        }
                    }
            }

            // The direction adjustments move at most one step and never leave the array. An x
            // before the first point still gives index 0 for ClosestNotGreater, and an x after the
            // last point still gives the last index for ClosestNotLess.
            if (closeType == ClosestType.ClosestNotGreater)
            {
                // Moves down when the nearest point lies above x. For X = {1.0, 2.0, 4.0} and x =
                // 3.5 the nearest index is 2 (4.0), which is greater than 3.5, so the result is 1.
                if (idx >= 1 && idx < m_xArray.Length && m_xArray[idx] > x)
                {
                    idx--;
                }
            }
            else if (closeType == ClosestType.ClosestNotLess)
            {
                // Moves up when the nearest point lies below x. For X = {1.0, 2.0, 4.0} and x =
                // 2.4 the nearest index is 1 (2.0), which is less than 2.4, so the result is 2.
                if (idx >= 0 && idx < (m_xArray.Length - 1) && m_xArray[idx] < x)
                {
                    idx++;
                }
            }


            return idx;
        }

        /// <summary>
        /// Returns the same limits object as the other Limits properties, so all of them change
        /// together when SetData rebuilds it.
        /// </summary>
        IFXLimits IFXStore.Limits
        {
            get { return m_limits; }
        }

        UncertaintyType IFXStore.UncertaintyType
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        double IFXStore.XUncertainty
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        int IFXStore.YMaxIndex(int minPoint, int maxPoint)
        {
            throw new NotImplementedException();
        }

        int IFXStore.YMinIndex(int minPoint, int maxPoint)
        {
            throw new NotImplementedException();
        }

        #endregion // IFXStore methods

        #region IXYStore methods

        IXYStore IXYStore.Clone()
        {
            throw new NotImplementedException();
        }

        IDataUnits IXYStore.DataUnits
        {
            get
            {
                // Builds a new DataUnits on each read with X in minutes, so changes made to the
                // returned object are not kept.
                return new DataUnits() { XUnit = DataUnit.TimeMinutes };
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        double IXYStore.GetAccumulationTime(int index)
        {
            throw new NotImplementedException();
        }

        void IXYStore.GetPoint(int index, out double x, out double y)
        {
            // Relies on the array indexer for bounds, so an index outside 0..Count-1 throws
            // IndexOutOfRangeException; the float Y is widened to double.
            x = m_xArray[index];
            y = m_yArray[index];
        }

        double IXYStore.GetX(int index)
        {
            return m_xArray[index];
        }

        double IXYStore.GetY(int index)
        {
            return m_yArray[index];
        }

        int IXYStore.IndexOfMaximumY(double xMin, double xMax)
        {
            throw new NotImplementedException();
        }

        IXYLimits IXYStore.Limits
        {
            get { return m_limits; }
        }

        long IXYStore.PrecisionDigits
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        DisplayPrecisionType IXYStore.PrecisionType
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        XSamplingType IXYStore.XSamplingType
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        IUnitsAndPrecision IXYStore.XUnitsAndPrecision
        {
            get { throw new NotImplementedException(); }
        }

        IUnitsAndPrecision IXYStore.YUnitsAndPrecision
        {
            get { throw new NotImplementedException(); }
        }

        #endregion // IXYStore methods

        #region IFXData methods

        /// <summary>
        /// Accepts any description, including null, because nothing in the body inspects it.
        /// </summary>
        bool IFXData.CheckDescriptionType(IDescription description)
        {
            return true;
        }

        bool IFXData.ClearResults()
        {
            throw new NotImplementedException();
        }

        IFXData IFXData.Clone()
        {
            throw new NotImplementedException();
        }

        void IFXData.CopyNormalizationInfoFrom(INormalizationInfo info)
        {
            throw new NotImplementedException();
        }

        double IFXData.DelayTime
        {
            // Delay time always reads 0.0; assigned values are discarded.
            get { return 0.0; }
            set { }
        }

        IDescription IFXData.Description
        {
            get { return m_desc; }
        }

        double IFXData.FindBaselineAdjustedYMax(IRange range)
        {
            throw new NotImplementedException();
        }

        IFXLimits IFXData.Limits
        {
            get { return m_limits; }
        }

        bool IFXData.Manufactured
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Stores whatever noise result is assigned and returns it unchanged.
        /// </summary>
        INoiseResult IFXData.NoiseResult
        {
            get { return m_noiseResult; }
            set { m_noiseResult = value; }
        }

        INormalizationInfo IFXData.NormalizationInfo
        {
            get { throw new NotImplementedException(); }
        }

        IPeakList IFXData.PeakList
        {
            get { return m_peakList; }
            set { m_peakList = value; }
        }

        void IFXData.RemoveCompoundInformation()
        {
            throw new NotImplementedException();
        }

        IResultList IFXData.ResultList
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        double IFXData.SamplingPeriod
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        string IFXData.Title2
        {
            get { throw new NotImplementedException(); }
        }

        void IFXData.WriteFile(string filePath, string delimitor, bool appendData)
        {
            throw new NotImplementedException();
        }

        void IFXData.WriteXML(XmlWriter writer)
        {
            throw new NotImplementedException();
        }

        bool IFXData.XOfMaximumInRange(IRange range, out double xValue)
        {
            throw new NotImplementedException();
        }

        IXYProcessingHistory IFXData.XYProcessingHistory
        {
            // Returns a new, separate history on each read, and assignments are dropped, so no
            // processing history builds up on this object.
            get { return new QuantXYProcessingHistory(); }
            set { }
        }

        IFXStore IFXData.XYStore
        {
            // The data object is its own store, so store calls reach the same arrays and limits.
            get { return this; }
            set { throw new NotImplementedException(); }
        }

        #endregion // IFXData methods

        #region IXYData methods

        IAcqMetaData IXYData.AcquisitionMetaData
        {
            // No acquisition metadata is kept, so callers receive null.
            get { return null; }
        }

        string IXYData.Compoundlabel
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        IXYData IXYData.Clone()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Left empty, so conversion requests change nothing in this data.
        /// </summary>
        void IXYData.ConvertToXUnit(IConvertibleValueContainer valueContainer)
        {
        }

        int IXYData.Count
        {
            // Reports the count stored in the limits, which was fixed when those limits were last
            // built.
            get { return m_limits.Count; }
        }

        IPSetPrecision IXYData.CreatePSetPrecision()
        {
            throw new NotImplementedException();
        }

        IPSetUnits IXYData.CreatePSetUnits()
        {
            throw new NotImplementedException();
        }

        IDataUnits IXYData.DataUnits
        {
            get
            {
                // Returns the shared QuantChromUnits instance rather than building a new one.
                return QuantDataUnits.QuantChromUnits;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        DrawingMode IXYData.DefaultDrawingMode
        {
            get { return m_defaultDrawingMode; }
            set { m_defaultDrawingMode = value; }
        }

        bool IXYData.DefaultSuppressNegativeYValues
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        void IXYData.InitializePlotPreferences(IPlotPreferences prefs)
        {
            // Hands the preferences to the subclass's InitPlotPreferences.
            InitPlotPreferences(prefs);
        }

        IXYLimits IXYData.Limits
        {
            get { return m_limits; }
        }

        string IXYData.Title
        {
            // Null until SetTitle has been called.
            get { return m_title; }
        }

        void IXYData.WriteFile(string filePath, string delimitor, bool appendData)
        {
            throw new NotImplementedException();
        }

        void IXYData.WriteXML(XmlWriter writer)
        {
            throw new NotImplementedException();
        }

        IUnitsAndPrecision IXYData.XUnitsAndPrecision
        {
            get { throw new NotImplementedException(); }
        }

        IXYStore IXYData.XYStore
        {
            get { return this; }
            set { throw new NotImplementedException(); }
        }

        IUnitsAndPrecision IXYData.YUnitsAndPrecision
        {
            get { throw new NotImplementedException(); }
        }

        #endregion  // IXYData methods

        #region IConsistency methods

        bool IConsistency.CheckingSuspended
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        bool IConsistency.HasChanged
        {
            get { throw new NotImplementedException(); }
        }

        void IConsistency.MakeConsistent()
        {
            throw new NotImplementedException();
        }

        object ICloneable.Clone()
        {
            throw new NotImplementedException();
        }

        #endregion // IConsistency methods

        #region IConvertibleValueContainer methods

        bool IConvertibleValueContainer.ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            throw new NotImplementedException();
        }

        bool IConvertibleValueContainer.UpdatePrecision()
        {
            throw new NotImplementedException();
        }

        #endregion // IConvertibleValueContainer methods

        #region IUnitsConverter methods

        void IUnitsConverter.Convert(DataUnit currentUnit, DataUnit newUnit, RangeCollection theCollection)
        {
            throw new NotImplementedException();
        }

        void IUnitsConverter.Convert(DataUnit currentUnit, DataUnit newUnit, IRange theRange)
        {
            throw new NotImplementedException();
        }

        void IUnitsConverter.Convert(DataUnit oldUnit, DataUnit newUnit, long[] values)
        {
            throw new NotImplementedException();
        }

        long IUnitsConverter.Convert(DataUnit oldUnit, DataUnit newUnit, long value)
        {
            throw new NotImplementedException();
        }

        void IUnitsConverter.Convert(DataUnit oldUnit, DataUnit newUnit, int[] values)
        {
            throw new NotImplementedException();
        }

        int IUnitsConverter.Convert(DataUnit oldUnit, DataUnit newUnit, int value)
        {
            throw new NotImplementedException();
        }

        void IUnitsConverter.Convert(DataUnit oldUnit, DataUnit newUnit, double[] values)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Converts only between minutes and seconds and returns the input unchanged when both
        /// units match. For example 2.5 minutes becomes 150 seconds, and 90 seconds becomes 1.5
        /// minutes.
        /// </summary>
        double IUnitsConverter.Convert(DataUnit oldUnit, DataUnit newUnit, double value)
        {
            double ret = value;

            if (oldUnit != newUnit)
            {
                if (oldUnit == DataUnit.TimeMinutes)
                {
                    if (newUnit == DataUnit.TimeSeconds)
                    {
                        return value * 60;
                    }
                    throw new NotImplementedException();
                }
                else if (oldUnit == DataUnit.TimeSeconds)
                {
                    if (newUnit == DataUnit.TimeMinutes)
                    {
                        return value / 60;
                    }
                    throw new NotImplementedException();
                }
            }
            return ret;
        }

        void IUnitsConverter.Interpolate(DataUnit oldUnit, DataUnit newUnit, IRange rangeValue)
        {
            throw new NotImplementedException();
        }

        void IUnitsConverter.Interpolate(DataUnit oldUnit, DataUnit newUnit, double[] values)
        {
            throw new NotImplementedException();
        }

        double IUnitsConverter.Interpolate(DataUnit oldUnit, DataUnit newUnit, double value)
        {
            throw new NotImplementedException();
        }

        #endregion // IUnitsConverter methods

        #region IFXArrayStore methods

        float[] IFXArrayStore.GetAccumulationTimeArray()
        {
            throw new NotImplementedException();
        }

        double[] IFXArrayStore.GetXArray()
        {
            // Returns the stored array itself, with no copy, like GetXArray(false).
            return m_xArray;
        }

        float[] IFXArrayStore.GetYArray()
        {
            return m_yArray;
        }

        IRange IFXArrayStore.MeasuredRange
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        void IFXArrayStore.RefreshLimits()
        {
            throw new NotImplementedException();
        }

        void IFXArrayStore.SetData(double xstart, double xstep, float[] yarray, IRange measuredRange)
        {
            throw new NotImplementedException();
        }

        void IFXArrayStore.SetData(double[] xarray, float[] yarray, float[] accumTimeArray, int pointCount, IRange measuredRange)
        {
            throw new NotImplementedException();
        }

        void IFXArrayStore.SetData(double[] xarray, float[] yarray, int pointCount, IRange measuredRange)
        {
            // The new arrays replace the old ones by reference, so the caller must not change them
            // afterwards without calling SetData again.
            m_xArray = xarray;
            m_yArray = yarray;
            // Limits are rescanned so Count and the extremes match the new arrays; this throws
            // ArgumentException if either array is null or the lengths differ.
            m_limits = new QuantXYLimits(m_xArray, m_yArray);
        }

        void IFXArrayStore.SetX(int index, double x)
        {
            throw new NotImplementedException();
        }

        void IFXArrayStore.SetY(int index, double y)
        {
            throw new NotImplementedException();
        }

        #endregion // IFXArrayStore methods
    }
}
