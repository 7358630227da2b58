using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// This interface provides the behavior for a mass spectrometry chromatogram object.
    /// </summary>
    public interface IMSChromatogram : ISpectralChromatogram, IChromatogram, IFXData, IXYData, IConsistency, ICloneable,
        IConvertibleValueContainer, IUnitsConverter
    {
        /// <summary>
        /// Descriptive information for the chromatogram.
        /// </summary>
        new IMSChromDescription Description
        {
            // Hides the base Description with the MS-specific type.
            get;
        }//end of Description

        /// <summary>
        /// Provides a duplicate copy of this class.
        /// </summary>
        /// <returns>A duplicate of this class.</returns>
        new IMSChromatogram Clone();

        /// <summary>
        /// Time segments of the chromatogram.
        /// </summary>
        RangeCollection TimeSegments
        {
            // Time segments as ranges along the time axis.
            get;
            // Settable so segments can be replaced as a whole.
            set;
        }//end of property TimeSegments

        /// <summary>
        /// Returns the base peak mass at the specified data point.
        /// </summary>
        /// <param name="indexPoint">Index of data point.</param>
        /// <returns>Base peak mass.</returns>
        double GetBasePeakMass(int indexPoint);
    }
}
