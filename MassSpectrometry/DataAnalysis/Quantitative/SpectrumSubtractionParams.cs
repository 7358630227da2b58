namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Parameters that control the sampling used when implementing
    /// spectrum subtraction. See SpectraSubtract.Subtract()
    /// </summary>
    public class SpectrumSubtractionParams
    {
        /// <summary>
        /// These fields take the static defaults at construction, so changing a DEFAULT_* field
        /// later affects only instances created after the change.
        /// </summary>
        private double _mzStepSize;
        private MzCollisionResolutionStrategy _resolutionStrategy;
        private bool _assumeSortedMz;
        private bool _getStepSizeFromData;

        /// <summary>
        /// Constructor sets default values
        /// </summary>
        public SpectrumSubtractionParams()
        {
            _mzStepSize = DEFAULT_MZ_STEP_SIZE;
            _resolutionStrategy = DEFAULT_RESOLUTION_STRATEGY;
            _assumeSortedMz = DEFAULT_ASSUME_SORTED_MZ;
            _getStepSizeFromData = DEFAULT_GET_MZ_STEP_SIZE_FROM_DATA;
        }

        /// <summary>
        /// Mz stepsize for resampling
        /// </summary>
        public double MzStepSize
        {
            get { return _mzStepSize; }
            set { _mzStepSize = value; }
        }

        /// <summary>
        /// Strategy for resolving collisions of MZ values during resampling
        /// </summary>
        public MzCollisionResolutionStrategy ResolutionStrategy
        {
            get { return _resolutionStrategy; }
            set { _resolutionStrategy = value; }
        }

        /// <summary>
        /// True if we can assume that Mz values are sorted
        /// and do not need to be sorted for resampling
        /// </summary>
        public bool AssumeSortedMz
        {
            get { return _assumeSortedMz; }
            set { _assumeSortedMz = value; }
        }

        /// <summary>
        /// Set true to get mz step size from data similar to QuantLab 2.0
        /// interpolation routines. Note that this is potentially slow and 
        /// assumes peaks are in order.  Peaks MUST be in order for use of this
        /// property as it uses only first two M/Z values to set
        /// the step size.
        /// </summary>
        public bool GetMzStepSizeFromData
        {
            get { return _getStepSizeFromData; }
            set { _getStepSizeFromData = value; }
        }

        
        // Default setup
        public static double DEFAULT_MZ_STEP_SIZE = 0.1;
        /// <summary>
        /// By default, when two values fall on the same resampled m/z point, the Max strategy is
        /// used.
        /// </summary>
        public static MzCollisionResolutionStrategy DEFAULT_RESOLUTION_STRATEGY = MzCollisionResolutionStrategy.Max;
        public static bool DEFAULT_ASSUME_SORTED_MZ = false;
        public static bool DEFAULT_GET_MZ_STEP_SIZE_FROM_DATA = false;
    }
}
