using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration parameter for the manually identify compound.
  /// </summary>
  public interface IPSetManualIDResult : IParameterSet
  {
    /// <summary>
    /// Name of the compound.
    /// </summary>
    string CompoundName { get; set; }
    /// <summary>
    /// Molecular Formula.
    /// </summary>
    string MolecularFormula { get; set; }
    /// <summary>
    /// Ion adducts for composed formula.
    /// </summary>
    string IonSpecies { get; set; }
    /// <summary>
    /// Notes.
    /// </summary>
    string Notes { get; set; }
    /// <summary>
    /// Chemical structure.
    /// </summary>
    string Structure { get; set; }
    //Identification
    /// <summary>
    /// CAS ID.
    /// </summary>
    string CasId { get; set; }
    //Identification
    /// <summary>
    /// KEGG ID.
    /// </summary>
    string KeggId { get; set; }
    //Identification
    /// <summary>
    /// HMP ID.
    /// </summary>
    string HmpId { get; set; }
    //Identification
    /// <summary>
    /// Lipid ID.
    /// </summary>
    string LipidId { get; set; }
    //Identification
    /// <summary>
    /// SwissProt ID.
    /// </summary>
    string SwissProtId { get; set; }
    /// <summary>
    /// Charge State.
    /// </summary>
    long ChargeState { get; set; }
    /// <summary>
    /// Clone the current interface.
    /// </summary>
    /// <returns></returns>
    new IPSetManualIDResult Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetManualIDResult other);

  }
}
