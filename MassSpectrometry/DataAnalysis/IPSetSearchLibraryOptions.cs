/*
 * Parameter set with one flag that turns on unit mass library search.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetSearchLibraryOptions : IParameterSet
    {
        bool PerformUnitMassLibrarySearch { get; set; }

        new IPSetSearchLibraryOptions Clone();
        new bool Equals(IPSetSearchLibraryOptions other);
    }
}
