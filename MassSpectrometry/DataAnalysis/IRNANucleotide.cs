/*
 * Describes one RNA nucleotide by formula, name, symbol and item type.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IRNANucleotide
    {
        string RNANucleotideFormula { get; set;}
        string RNANucleotideName { get; set;}
        string RNANucleotideSymbol { get; set;}
        E_ITEMTYPE RNANucleotideType { get; set;}
    }
}
