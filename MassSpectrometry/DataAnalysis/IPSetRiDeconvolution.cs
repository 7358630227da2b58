/*
 * Parameter set holding the positive and negative charge carriers, as strings, used for
 * deconvolution.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetRiDeconvolution : IParameterSet
    {
        string PositiveChargeCarrier { get; set; }
        string NegativeChargeCarrier { get; set; }

        new IPSetRiDeconvolution Clone();
        new bool Equals(IPSetRiDeconvolution other);
    }
}
