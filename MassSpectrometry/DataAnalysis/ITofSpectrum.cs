/*
 * A spectrum that carries its own calibration parameter set. It can be recalibrated with a new
 * set, zero-filled, and cloned as this type.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ITofSpectrum : IMassSpectrum, ISpectrum, IFXData, IXYData, IConsistency, ICloneable, IConvertibleValueContainer, IUnitsConverter
    {
        IPSetTofCalibration Calibration { get; set; }

        new ITofSpectrum Clone();
        void Recalibrate(IPSetTofCalibration newCalibration);
        void ZeroFill();
    }
}
