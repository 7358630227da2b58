using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Parameter set class containing the search settings for Add-to-Library.
    /// </summary>
    public interface IPSetAddToLibraryLC : IParameterSet, IParameter, ICollectionElement, ICloneable
    {
        #region public properties

        /// <summary>
        /// Path of the target library.
        /// </summary>
        string SpectralLibraryPath
        {
            get;
            set;
        }//end of SpectralLibraryPath


        /// <summary>
        /// Search tolerance - delta retention time - retention time tolerance.
        /// </summary>
        double RetentionTimeTolerance
        {
            // Retention time window used for matching.
            get;
            set;
        }//end of property RetentionTimeTolerance

        /// <summary>
        /// Search tolerance - relative mass tolerance.
        /// </summary>
        double RelativeMassTolerance
        {
            // Relative mass window used unless UseAbsoluteMassTolerance is set.
            get;
            set;
        }// end of property RelativeMassTolerance

        /// <summary>
        /// Absolute mass tolerance.
        /// </summary>
        double AbsoluteMassTolerance
        {
            get;
            set;
        }//end of property AbsoluteMassTolerance

        /// <summary>
        /// UseAbsoluteMassTolerance
        /// </summary>
        bool UseAbsoluteMassTolerance
        {
            // Chooses between AbsoluteMassTolerance and RelativeMassTolerance.
            get;
            set;
        }//end of property UseAbsoluteMassTolerance
		
        /// <summary>
        /// Detials log.
        /// </summary>
        bool ShowDetailedLog
        {
            get;
            set;
        }//end of property ShowDetailedLog

        /// <summary>
        /// Conflict auto resolution.
        /// </summary>
        ConflictResolution SpectrumConflict
        {
            // How a spectrum that already exists is handled.
            get;
            set;
        }//end of property SpectrumConflict

        #endregion public properties
    }
}
