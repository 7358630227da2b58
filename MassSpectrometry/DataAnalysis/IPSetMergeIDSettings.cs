using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Configuration parameter interfade for merge ID results.
  /// </summary>
  public interface IPSetMergeIDSettings : IParameterSet
  {
    /// <summary>
    /// Allow to specify the weight value for database search.
    /// </summary>
    double DBSearchScoreWeight { get; set; }
    /// <summary>
    /// Allow to specify the weight value for MFG.
    /// </summary>
    double MFGScoreWeight { get; set; }
    /// <summary>
    /// Allow to specify the weight value for library search step.
    /// </summary>
    double LibrarySearchScoreWeight { get; set; }
    /// <summary>
    /// Allow to specify the weight value for bioconfirm.
    /// </summary>
    double BioconfirmScoreWeight { get; set; }
    /// <summary>
    /// Allow to specify the penalty value of overall score for any hits not using bioconfirm.
    /// </summary>
    double MinOverallScore { get; set; }
    /// <summary>
    /// Allow to specify the threshold value of the best candidate such that any hits below the autolock threshold will not be locked.
    /// </summary>
    double AutolockScore { get; set; }
    /// <summary>
    /// Maximum hits number per peak.
    /// </summary>
    long MaxNumOfHits { get; set; }

    /// <summary>
    /// The four weights and the score limits are plain doubles. Nothing in this contract requires
    /// the weights to add up to any fixed total.
    /// </summary>
    new IPSetMergeIDSettings Clone();
    /// <summary>
    /// This Equals takes the typed interface, so it is an overload beside object.Equals rather than
    /// an override.
    /// </summary>
    bool Equals(IPSetMergeIDSettings other);
  }
}
