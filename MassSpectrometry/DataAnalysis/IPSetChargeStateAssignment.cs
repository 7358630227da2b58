using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Determine ion charge state based on tolerance limits of mass to mass/charge difference.
    /// </summary>
    public interface IPSetChargeStateAssignment : IParameterSet, IParameter, ICollectionElement, ICloneable
    {
        #region public properties
        /// <summary>
        /// Constant absolute mass error value.
        /// </summary>
        double AbsoluteTolerance
        {
            // Absolute mass tolerance; RelativeTolerance is the ppm version.
            get;
            set;
        }//end of property AbsoluteTolerance

        /// <summary>
        /// Constant relative mass error value in ppm.
        /// </summary>
        double RelativeTolerance
        {
            get;
            set;
        }//end of property RelativeTolerance

        /// <summary>
        /// Indicates if max charge state value is used.
        /// </summary>
        bool LimitMaxChargeState
        {
            // When false, MaximumChargeState is not used.
            get;
            set;
        }//end of property LimitMaxChargeState

        /// <summary>
        /// Maximum possible charge state value that the Overlapped peak can be split into. This value
        /// should be limited to cases where multiple-isotope peaks of different charge states are
        /// overlapped at integer mz positions thus making their character and isotopic pattern indistinguishable.
        ///
        /// For unknown max charge state value the removal should be disabled by the user.
        /// </summary>
        long MaximumChargeState
        {
            // Turn LimitMaxChargeState off when the highest charge is not known.
            get;
            set;
        }//end of property MaximumChargeState

        /// <summary>
        /// Minimum valid charge state value.
        /// This value is used during charge state assignment when there is a need to double check if specified
        /// mz peak is incorrectly assigned with present carge state.
        /// </summary>
        long MinimumChargeState
        {
            // Used to check assigned charges once more.
            get;
            set;
        }//end of property MinimumChargeState

        /// <summary>
        /// Flags if isotope spacing should be restricted to 1.003 or left free.
        /// </summary>
        bool RestrictToC13
        {
            // When true, spacing is held at 1.003; otherwise it may vary.
            get;
            set;
        }//end of property RestrictToC13

        /// <summary>
        /// Deisotope Peaks in a Peak List.
        /// </summary>
        bool Deisotope
        {
            get;
            set;
        }//end of property Deisotope

        /// <summary>
        /// Flag indicates whether or not to recompute the peak list from scratch a couple of times or not.
        /// Only one iteration will be necessary if no charge winner or only single mz peaks are present inside the spectrum.
        /// If flag is set to false charge assignment will be much faster, but regions with unknown/missed charge state
        /// values may and, usually will, occur. In this case flag should be set to true.
        /// </summary>
        bool RecomputeOnChangedPeakList
        {
            // True gives more passes and fewer unknown charges; false is faster.
            get;
            set;
        }//end of property RecomputeOnChangedPeakList

        /// <summary>
        /// Treat unknown charge state as 1 during deisotoping.
        /// </summary>
        bool TreatUnknownAsSinglyCharged
        {
            // Used only during deisotoping.
            get;
            set;
        }//end of property TreatUnknownAsSinglyCharged

        /// <summary>
        /// IsotopeModel.
        /// </summary>
        IsotopeModelType IsotopeModel
        {
            get;
            set;
        }//end of property IsotopeModel

        new IPSetChargeStateAssignment Clone();
        bool Equals( IPSetChargeStateAssignment other );

        /// <summary>
        /// Flag indicates whether or not to sum deisotoped abundances. It will be passed as m_bSumDeisotopedAbundances in libMathChargeStateAssignment.
        /// </summary>
        bool SumDeisotopedAbundances
        {
            // Passed on to the native charge assignment routine.
            get;
            set;
        }//end of property SumDeisotopedAbundances
        #endregion public properties
    }
}
