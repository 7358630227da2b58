using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Settings for aligning retention time and mass across samples and for normalizing abundance.
    /// </summary>
    public interface IPSetCpdCorrelation : IParameterSet
    {
        /// <summary>
        /// Aligns to nearest previous (time) value in list if passed value is negative;
        /// performs proportional extension or repression of time axis if passed value is positive
        /// </summary>
        double RelativeRTAlignWindow { get; set; }

        /// <summary>
        /// The window around the nominal retention time 
        /// for which sample retention times will be aligned
        /// </summary>
        double AbsoluteRTAlignWindow { get; set; }

        /// <summary>
        /// Aligns to nearest previous (mass) value in list if passed value is negative; 
        /// performs proportional extension or repression of mass axis if passed value is positive
        /// </summary>
        double RelativeMassAlignWindow { get; set; }

        /// <summary>
        /// The window around nominal mass 
        /// for which sample masses will be aligned
        /// </summary>
        double AbsoluteMassAlignWindow { get; set; }

        /// <summary>
        /// Indicates whether to do RT Correction
        /// </summary>
        bool DoRTCorrection { get; set; }

        /// <summary>
        /// Tolerance to determine when the expected compound is "close" to the nominal value
        /// </summary>
        double RelativeRTTolerance { get; set; }

        /// <summary>
        /// The window around the nominal retention time for which the RT alignment will operate
        /// </summary>
        double AbsoluteRTTolerance { get; set; }

        /// <summary>
        /// Indicates whether standards are used
        /// </summary>
        bool UseStdsForRTCorrection { get; set; }

        /// <summary>
        /// Indicates whether to do abundance normalization
        /// </summary>
        bool DoAbundNormalization { get; set; }

        /// <summary>
        /// Indicates whether standards are used
        /// </summary>
        bool UseStdsForNormalization { get; set; }

        ///<summary>
        /// The mass of the standard used for normalization
        /// </summary>
        double NormStdMass { get; set; }

        /// <summary>
        /// The retention time of the standard used for normalization
        /// </summary>
        double NormStdRT { get; set; }

        #region ICloneable<IPSetCpdCorrelation> Members

        /// <summary>
        /// Gets the list of mass and retention-time standards, typed by the caller.
        /// </summary>
        ICoreList<T> GetMassRTs<T>() where T : IPSetMassRT;
        /// <summary>
        /// Replaces the list of mass and retention-time standards.
        /// </summary>
        void SetMassRTs<T>(ICoreList<T> rTCorrStdListList) where T : IPSetMassRT;

        /// <summary>
        /// Returns an independent copy of the correlation settings.
        /// </summary>
        IPSetCpdCorrelation Clone();
        /// <summary>
        /// Compares the correlation settings by value.
        /// </summary>
        bool Equals(IPSetCpdCorrelation other);
        #endregion

    }
}
