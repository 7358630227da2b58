using Agilent.MassSpectrometry.DataAnalysis;

namespace IsotopePatternCalculator
{
    /// <summary>
    /// Parameters for calculating isotope pattern as profile
    /// </summary>
    public class IsotopePatternCalculatorParameters
    {
        /// <summary>
        /// min time sampling rate for isotope profiling
        /// </summary>
        public float MinSamplingRate;

        /// <summary>
        /// the IFunction for returning the peak width at m/z
        /// </summary>
        public IFunction PeakWidthFunction;

        /// <summary>
        /// if true, calculate the fine structure
        /// </summary>
        public bool ResolveFineStructure = true;

        public IsotopePatternCalculatorParameters()
        {
            // Defaults are set in the constructor, so a new instance is usable without further
            // setup.
            InitializeForTOF();
        }

        /// <summary>
        /// initialize with typical parameters settings for 1-ns TDC OaTOF-MS
        /// </summary>
        public void InitializeForTOF()
        {
            // At least 20 samples per peak width.
            MinSamplingRate = 20.0f;
            double[] z = { 0.0, 50e-6 };
            // The peak width grows linearly with m/z, as 50e-6 * m/z (resolution 20000), with no
            // constant term.
            PeakWidthFunction = new FunctionPolynomial(z);
        }
    }
}
