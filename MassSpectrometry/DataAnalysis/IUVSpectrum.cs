using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// UV spectrum that can be checked for compatibility with others and resampled to match them.
    /// </summary>
    public interface IUVSpectrum : ISpectrum, IFXData, IXYData, IConsistency, ICloneable, IConvertibleValueContainer, IUnitsConverter
    {
        // ********************************************************************************
        // Description
        // ********************************************************************************
        /// <summary>
        /// Get the description for this spectrum.
        /// </summary>
        new IUVSpecDescription Description
        {
            // Description of this UV spectrum.
            get;
        }

        // ********************************************************************************
        // AssertIsCompatible
        // ********************************************************************************
        /// <summary>
        /// Determines if this mass spectrum is compatible (i.e., contains the same number of data points with the same settings) as another mass spectrum.
        /// </summary>
        /// <param name="candidate">The mass spectrum that is being checked for compatibility with this mass spectrum</param>
        void AssertIsCompatible(IUVSpectrum candidate);

        // ********************************************************************************
        // Clone
        // ********************************************************************************
        /// <summary>
        /// Create a copy of this UV Spectrum object and set to new copy’s 
        /// Units attribute to specified values.
        /// </summary>
        /// <remarks>
        /// If current value of SingleFrag is True and the value of the table rebinSingleFrag is True coresponding the given 
        /// Xunit. the created spectrum is rebin single frag
        /// 
        /// If current value of SingleFrag is False and the value of the table rebinNotSingleFrag is True coresponding the given 
        /// Xunit. the created spectrum is rebin
        /// 
        /// </remarks>
        new IUVSpectrum Clone();

        // ********************************************************************************
        // CompatibleSpectrum
        // ********************************************************************************
        /// <summary>
        /// Creates a compatible m/z spectrum object (i.e. resampled m/z values) based off a choice of candidate spectra.
        /// </summary>
        /// <param name="candidates">an array of candidate m/z spectra (it only makes compatible sampled spectra if the comparison spectra (peakId's) are all the same, otherwise it just clones)</param>
        IUVSpectrum CompatibleSpectrum(IUVSpectrum[] candidates);
    }
}
