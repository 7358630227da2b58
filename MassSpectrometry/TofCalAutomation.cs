namespace Agilent.MassSpectrometry
{
    #region MassCal.cs?
    /// <summary>
    /// Defines how ITofCal class should calibrate when given new data.
    /// </summary>
    /// <remarks>
    /// Autonormal calibrations automatically fall back to the previous step when
    /// given too little new data. All autonormal calibrations fail if there
    /// is only one step and it has too little data. If the full 3-step TOF/Q1/Q3
    /// calibration in Source Calibration is not being used, update the first step.
    /// <para>Although this interface is exposed in .NET, usability is not guaranteed
    /// when using a .NET language. If possible, utilize the classes exposed in the 
    /// managed wrapper of this library, which wrap the native C++ interfaces with a 
    /// user-friendly .NET front.</para>
    /// </remarks>
    public enum TofCalAutomation
    {
        /// <summary>
        /// Calibrate the current step, respecting its weighting.
        /// </summary>
        None = 0,

        /// <summary>
        /// Detect the appropriate polynomial level. Use unweighted least squares trad for each level.
        /// </summary>
        PolyAutoUnweightedTrad = 1,

        /// <summary>
        /// Detect the appropriate polynomial level. Use mass-weighted least squares trad for each level.
        /// </summary>
        PolyAutoMassWeightedTrad = 2,

        /// <summary>
        /// Detect the appropriate polynomial level. Use each step's specified weighting for each level.
        /// </summary>
        PolyAutoTradAsSpecified = 3,

        /// <summary>
        /// Detect the appropriate polynomial and trad weighting.
        /// </summary>
        FullAuto = 4,
    }
    #endregion
}
