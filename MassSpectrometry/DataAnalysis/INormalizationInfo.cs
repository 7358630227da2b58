using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface INormalizationInfo : ICloneable
    {
        /// <summary>
        /// Factor the data were scaled by.
        /// </summary>
        double ScaleFactor { get; set; }

        NormalizationModes NormalizationMode { get; set; }

        /// <summary>
        /// X range used for normalisation.
        /// </summary>
        IRange XNormalizationRange { get; set; }

        double YOffset { get; set; }

        double YMax { get; set; }

        /// <summary>
        /// Create a deep copy of this object.
        /// </summary>
        /// <returns>Clone.</returns>
        new INormalizationInfo Clone();
    }
}
