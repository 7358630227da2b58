/*
 * Parameter set with result-handling flags: clearing old results, highlighting all, the result
 * algorithm type, and whether the set serves compounds, automation or match sequence.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetResultsOption : IParameterSet
    {
        bool ClearOldResults { get; set; }
        bool HighlightAll { get; set; }
        bool UsedForCompounds { get; set; }

        AlgorithmType ResultsAlgorithmType { get; set; }
        bool UsedForAutomation { get; set; }
        bool UsedForMatchSequence { get; set; }

        new IPSetResultsOption Clone();
        new bool Equals(IPSetResultsOption other);
    }
}
