using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// MS peak found by molecular feature extraction.
    /// </summary>
    public interface IMfeMsPeak : IMsPeak, IPeak, ICloneable
    {
        /// <summary>
        /// Center in two dimensions.
        /// </summary>
        double Center2D
        {
            // Center in two dimensions.
            get;
            set;
        }//end of property Center2D

        /// <summary>
        /// Compound number.
        /// </summary>
        int CompoundNumber
        {
            // Compound this peak belongs to.
            get;
            set;
        }//end of property CompoundNumber

        /// <summary>
        /// Mz of the lowest isotope.
        /// </summary>
        double LowestIsotopeMz
        {
            // m/z of the lowest isotope in the cluster.
            get;
            set;
        }//end of property LowestIsotopeMz

        /// <summary>
        /// Volume.
        /// </summary>
        double Volume
        {
            // Volume of the peak in two dimensions.
            get;
            set;
        }//end of property Volume

        /// <summary>
        /// Width in two dimensions.
        /// </summary>
        double Width2D
        {
            get;
            set;
        }//end of property Width2D
    }
}
