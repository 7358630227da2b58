using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Parameter set class containing the search settings for MassHunter Profinder Mass Compare module.
    /// </summary>
    public interface IPSetAlignmentInfo : IParameterSet, IParameter, ICollectionElement, ICloneable
    {
        #region public parameters
        /// <summary>
        /// ppm and Da windows are set apart from each other.
        /// </summary>
        double MassWindowPpm
        {
            get;
            set;
        }// end of property MassWindowPpm

        double MassWindowDa
        {
            get;
            set;
        }//end of property MassWindowDa

        /// <summary>
        /// Retention time window as a percent; RTMinutes is the window in minutes.
        /// </summary>
        double RTPercent
        {
            get;
            set;
        }//end of property RTPercent

        double RTMinutes
        {
            get;
            set;
        }//end of property RTMinutes
        #endregion public properties

        new IPSetAlignmentInfo Clone();
        bool Equals(IPSetAlignmentInfo other);

    }
}
