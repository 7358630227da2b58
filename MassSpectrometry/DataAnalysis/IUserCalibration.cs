/*
 * Checks for, saves or clears a user calibration. Saving takes a calibration parameter set,
 * optionally together with an array of spectra.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IUserCalibration
    {
        bool IsUserCalibrationPresent();
        void SaveUserCalibration(IPSetTofCalibration psetTofCalib);
        void SaveUserCalibration(ISpectrum[] specArray, IPSetTofCalibration psetTofCalib);
        void ClearUserCalibration();
    }
}
