using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    /// <summary>
    /// Contains a single spectrum or chromatogram 
    /// </summary>
    public interface IChromSpecData
    {
        #region Properties

        /// <summary>
        /// The array of X axis values (M/Z values or retention times or scan numbers etc).
        /// </summary>
        double[] XArray { get; }

        /// <summary>
        /// The array of Y axis values (abundances - or maybe scan numbers for infusion
        /// acquisition when the chromatograms are of abundance vs scan number rather than abundance vs time).
        /// </summary>
        float[] YArray { get; }

        /// <summary>
        /// The number of points (or pairs of XY values) comprising the data.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets whether there is any data at all in the spectrum or chromatogram.
        /// </summary>
        bool HasData { get; }

        /// <summary>
        /// Gets whether there are largeish gaps in the x-axis coordinates.
        /// </summary>
        bool HasGaps { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Sort the sequence of value pairs into order of increasing X value.
        /// </summary>
        void Sort();

        #endregion

        /// <summary>
        /// Number of scans that went into the spectrum; TofSpecData returns the scan count it was
        /// built with.
        /// </summary>
        int NScanLinesForSpectrum { get; }
    }
}
