using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Evidence results of molecular feature extraction.
    /// </summary>
    public interface IMfeEvidenceResults : ISpecialMsPeakResults, IResult, ICloneable
    {
        /// <summary>
        /// Base peak.
        /// </summary>
        IMsPeakInfo BasePeak
        {
            // Most abundant peak of the evidence.
            get;
        }//end of property BasePeak

        ///<summary>
        /// create a deep copy of this object
        ///</summary>
        new IMfeEvidenceResults Clone();
    }
}
