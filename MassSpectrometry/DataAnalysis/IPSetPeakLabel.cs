using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration peak lable parameters for peaks in chromatogram or spectrum.
  /// </summary>
  public interface IPSetPeakLabel : IParameterSet
  {
    /// <summary>
    /// Options for primary peak label type for chromatogram or mass spectrum.
    /// </summary>
    ResultAttribute PrimaryPeakLabel { get; set; }
    /// <summary>
    /// Options for secondary peak label type for chromatogram or mass spectrum.
    /// </summary>
    ResultAttribute SecondaryPeakLabel { get; set; }
    /// <summary>
    /// TRUE if only showing label in chroamtogram/spectrum plot.
    /// </summary>
    bool LabelTopPlotOnly { get; set; }
    /// <summary>
    /// Drawn data labels are allowed to overlap data points.
    /// </summary>
    bool AllowOverlapWithPeak { get; set; }
    /// <summary>
    /// Automatically repositions labels so they don't overlap each other.
    /// </summary>
    bool AllowLabelCollisions { get; set; }
    /// <summary>
    /// Flips the direction of the text in each label to vertical.
    /// </summary>
    bool VerticalLabels { get; set; }

    /// <summary>
    /// Clone current parameters.
    /// </summary>
    /// <returns></returns>
    new IPSetPeakLabel Clone();
    /// <summary>
    /// TRUE if equal.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    bool Equals(IPSetPeakLabel other);
  }
}
