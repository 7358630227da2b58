/*
 * Parameter set holding a list of scripts as strings, with typed Clone and Equals.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetScriptCollection : IParameterSet
    {
        ICoreList<string> Scripts { get; set; }
        new IPSetScriptCollection Clone();
        new bool Equals(IPSetScriptCollection other);
    }
}
