using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// IPSetChromDeconvolutionCompound
    /// </summary>
    public interface IPSetChromDeconvolutionCompound : IParameterSet, IParameter, ICollectionElement, ICloneable
    {
        #region public properties

        /// <summary>
        /// Minimum percent height difference.
        /// </summary>
        double MinimumPercentHeight
        {
            // Each threshold below only counts when its Enable flag is set.
            get;
            set;
        }//end of property MinimumPercentHeight

        /// <summary>
        /// Enable minimum percent height difference.
        /// </summary>
        bool EnableMinimumPercentHeight
        {
            get;
            set;
        }//end of property EnableMinimumPercentHeight

        /// <summary>
        /// Enable minimum absolute height difference.
        /// </summary>
        bool EnableMinimumAbsoluteHeight
        {
            get;
            set;
        }//end of property EnableMinimumAbsoluteHeight

        /// <summary>
        /// Relative area.
        /// </summary>
        double RelativeArea
        {
            // Relative area limit, used when EnableRelativeArea is set.
            get;
            set;
        }//end of property RelativeArea

        /// <summary>
        /// Enable relative area.
        /// </summary>
        bool EnableRelativeArea
        {
            get;
            set;
        }//end of property EnableRelativeArea

        /// <summary>
        /// Enable absolute area.
        /// </summary>
        bool EnableAbsoluteArea
        {
            get;
            set;
        }//end of property EnableAbsoluteArea

        /// <summary>
        /// Minimum absolute height difference.
        /// </summary>
        double MinimumAbsoluteHeight
        {
            get;
            set;
        }//end of property MinimumAbsoluteHeight

        /// <summary>
        /// Absolute area.
        /// </summary>
        double AbsoluteArea
        {
            get;
            set;
        }//end of property AbsoluteArea
        #endregion public properties

        new IPSetChromDeconvolutionCompound Clone();
        bool Equals(IPSetChromDeconvolutionCompound other);
    }
}
