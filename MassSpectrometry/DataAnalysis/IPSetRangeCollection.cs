/*
 * Parameter set pairing a range collection with a flag that says whether those ranges are used.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetRangeCollection : IParameterSet
    {
        bool UseRanges { get; set; }
        RangeCollection Ranges { get; set; }
        new IPSetRangeCollection Clone();
        new bool Equals(IPSetRangeCollection other);
    }
}
