using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration interface for the mass defect filter.
  /// </summary>
  public interface IPSetMassDefectFilter : IParameterSet
  {
    /// <summary>
    /// Checks whether filter is enabled or not.
    /// </summary>
    bool EnableFilter { get; set; }
    /// <summary>
    /// Flag to indicate wich defect filter to select constant mass defect or variable mass defect.
    /// </summary>
    bool ConstantDefect { get; set; }
    /// <summary>
    /// Indicating the intercept value of variable defect slope.
    /// </summary>
    double DefectIntercept { get; set; }
    /// <summary>
    /// Indicating the defect slope value of mass defect equation.
    /// </summary>
    double DefectSlope { get; set; }
    ///<summary>
    /// indicating the defect denominator which is basically the exact mass of the atom that is used
    /// to order the mass defect plot.
    ///</summary>
    double DefectDenominator { get; set; }
    /// <summary>
    /// Validates formaula it is a compound formula.
    /// </summary>
    string ExampleFormula { get; set; }
    /// <summary>
    /// Indicating that how to specify the upper tolerance(toleranceType is asymmetric) of mass defect.
    /// </summary>
    MassDefectToleranceType ToleranceType { get; set; }
    ///<summary>
    ///indicating the upper tolerance of mass defect if toleranceType is asymmetric.
    ///</summary>
    double TolerancePositive { get; set; }
    ///<summary>
    ///indicating the negative or lower tolerance of mass defect.
    ///</summary>
    double ToleranceNegative { get; set; }
    /// <summary>
    /// Indicating the variable slope value of mass defect when tolerance type is variable.
    /// </summary>
    double ToleranceSlope { get; set; }
    /// <summary>
    /// Indicating the denominator value of Variable slope for mass defect.
    /// </summary>
    double ToleranceDenominator { get; set; }

    /// <summary>
    /// This Clone hides the base parameter set Clone so that it can return the typed interface.
    /// </summary>
    new IPSetMassDefectFilter Clone();
    bool Equals(IPSetMassDefectFilter other);
  }
}
