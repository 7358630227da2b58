/*
 * Parameter set listing the charge carriers, neutral losses, charge-state range and dimer and
 * trimer flags used when forming probable species; the polarity can only be read.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetProbableSpecies : IParameterSet
    {
        ICoreList<ISpeciesDefinition> ChargeCarriers { get; set; }
        ICoreList<ISpeciesDefinition> NeutralLosses { get; set; }
        IRange ChargeStateRange { get; set; }
        bool IncludeDimers { get; set; }
        bool IncludeTrimers { get; set; }
        new IPSetProbableSpecies Clone();
        new bool Equals(IPSetProbableSpecies other);

        IonPolarity IonPolarity { get; }
    }
}
