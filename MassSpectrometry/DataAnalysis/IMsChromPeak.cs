using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Contains the attributes, relevant to higher levels, of an item of type MsChromPeak.
    /// </summary>
    public interface IMsChromPeak : IChromPeak, ICloneable
    {
        /// <summary>
        /// Accumulation time of peak apex index in milliseconds.
        /// </summary>
        double AccumulationTime
        {
            // In milliseconds, at the apex index.
            get;
            set;
        }//end of property AccumulationTime
    }
}
