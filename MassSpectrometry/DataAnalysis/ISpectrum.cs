using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Spectrum data with a spectrum description and a peak ID.
    /// </summary>
    public interface ISpectrum : IFXData, IXYData, IConsistency, ICloneable, IConvertibleValueContainer, IUnitsConverter
    {
        // ********************************************************************************
        // Description
        // ********************************************************************************
        /// <summary>
        /// Get the description for this spectrum.
        /// </summary>
        new ISpecDescription Description
        {
            get;
        }

        // ********************************************************************************
        // Clone
        // ********************************************************************************
        /// <summary>
        /// Create a copy of this Spectrum object and set to new copy’s 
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
        new ISpectrum Clone();

        // ********************************************************************************
        // PeakId
        // ********************************************************************************
        int PeakId { get; set; }
        // ********************************************************************************
        // BkgrndIndicator
        // ********************************************************************************
        bool BkgrndIndicator { get; set; }
    }
}
