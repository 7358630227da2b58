namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Hosts a recalibration dialog for a TOF spectrum; Initialize must receive the spectrum before
    /// Apply collects actual m/z values into its calibration.
    /// </summary>
    public interface IRecalibrationUI
    {
        // ********************************************************************************
        // Initialize
        // ********************************************************************************
        /// <summary>
        /// Initialize the interface
        /// </summary>
        /// <param name="spectrum">spectrum object to use when doing the recalibration</param>

        void Initialize(ITofSpectrum spectrum);

        // ********************************************************************************
        // Apply
        // ********************************************************************************
        /// <summary>
        /// Shows m/z list and collects actual m/z and enters them into the calibration.
        /// </summary>
        void Apply();
    }
}
