/*
 * Describes a reagent by name, type, cleavage rule, and its C and N gain and loss formulas.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IReagent
    {
        string ReagentCGainFormula { get; set;}
        string ReagentCleavageRule { get; set;}
        string ReagentCLossFormula { get; set;}
        string ReagentName { get; set;}
        string ReagentNGainFormula { get; set;}
        string ReagentNLossFormula { get; set;}
        E_ITEMTYPE ReagentType { get; set;}
    }
}
