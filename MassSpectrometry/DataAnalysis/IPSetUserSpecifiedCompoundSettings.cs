/*
 * Parameter set for a user-specified compound: mass and neutral mass, retention time with its
 * start and end, algorithm, adduct species, charge state and notes.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetUserSpecifiedCompoundSettings : IParameterSet
    {
        double Mass { get; set; }
        double NeutralMass { get; set; }
        double RetTime { get; set; }
        double RTStart { get; set; }
        double RTEnd { get; set; }
        AlgorithmType Algorithm { get; set; }

        ICoreList<ISpeciesDefinition> Adduct { get; set; }
        /// <summary>
        /// ChargeState is a double, not an integer.
        /// </summary>
        double ChargeState { get; set; }
        string Notes { get; set; }
        new IPSetUserSpecifiedCompoundSettings Clone();
        new bool Equals(IPSetUserSpecifiedCompoundSettings other);
    }
}
