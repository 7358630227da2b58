using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Chromatogram whose description is an ISpectralChromDescription and whose X may be either
    /// times or scan numbers.
    /// </summary>
    public interface ISpectralChromatogram : IChromatogram, IFXData, IXYData, IConsistency, ICloneable, IConvertibleValueContainer, IUnitsConverter
    {
        // ********************************************************************************
        // Description
        // ********************************************************************************
        /// <summary>
        /// Get the description for this chromatogram.
        /// </summary>
        new ISpectralChromDescription Description
        {
            get;
        }

        // ********************************************************************************
        // XValuesAreTime
        // ********************************************************************************
        /// <summary>
        /// Indicates if the X values are time values.
        /// </summary>
        /// <value>True if X are time values, otherwise False.</value>
        /// <remarks>When this attribute is True, the X values represent
        /// the time "tags" in the chromatogram.  When it is False, the X
        /// values represent the scan numbers in the chromatogram.</remarks>
        bool XValuesAreTime
        {
            // Check this before treating X as time: false means X holds scan numbers, and mixing
            // the two misplaces points.
            get;
            set;
        }

        // ********************************************************************************
        // Clone
        // ********************************************************************************
        /// <summary>
        /// Create a copy of this Chromatogram object and set to new copy’s 
        /// Units attribute to specified values.
        /// </summary>
        /// <remarks>
        /// If current value of SingleFrag is True and the value of the table rebinSingleFrag is True coresponding the given 
        /// Xunit. the created chromogram is rebin single frag
        /// 
        /// If current value of SingleFrag is False and the value of the table rebinNotSingleFrag is True coresponding the given 
        /// Xunit. the created chromogram is rebin
        /// 
        /// </remarks>
        new ISpectralChromatogram Clone();
    }
}
