/*
 * Parameter set choosing a smoothing function with its function width and Gaussian width; the
 * interface is marked as not CLS-compliant.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [CLSCompliant(false)]
    public interface IPSetSmoothing : IParameterSet
    {
        SmoothingFunctionType SmoothingFunction { get; set; }
        Int64 FunctionWidth { get; set; }
        double GaussianWidth { get; set; }

        new IPSetSmoothing Clone();

        new bool Equals(IPSetSmoothing other);
    }
}
