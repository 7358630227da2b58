/*
 * Parameter set for one Tof calibration step: technique, formula, coefficient-use flags, and
 * coefficients that are set as an array and read back one index at a time.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetTofCalStep : IParameterSet
    {
        TofCalibrationTechnique CalibrationTechnique { get; set; }
        TofCalibrationFormula CalibrationFormula { get; set; }
        Int64 CoefficientUseFlags { get; set; }
        int CoefficientCount { get; }
        double GetCoefficient(int valueIndex);
        void SetCoefficients(double[] coefficients);
        new bool Equals(IPSetTofCalStep other);
        new IPSetTofCalStep Clone();
    }
}
