

/*
 * Declares the settable inputs of a mass calculation parameter set: a base formula, the active
 * polarity with separate positive and negative species lists, a charge range, and an optional
 * comparison m/z, plus a typed Clone and Equals.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration parameter interface for the mass calculator.
  /// </summary>
  public interface IPSetMassCalculator : IParameterSet
  {

    string BaseFormula { get; set; }

    IonPolarity ActivePolarity { get; set; }
    ICoreList<ISpeciesDefinition> PositiveSpeciesDefinitions { get; set; }
    ICoreList<ISpeciesDefinition> NegativeSpeciesDefinitions { get; set; }
    IRange ChargeRange { get; set; }
    bool CompareMasses { get; set; }
    double ComparisonMz { get; set; }

    new IPSetMassCalculator Clone();
    bool Equals(IPSetMassCalculator other);

  } //interface IPSetMassCalculator

} //namespace Agilent.MassSpectrometry.DataAnalysis
