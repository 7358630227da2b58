using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Sets the expected errors and the weights of each part of the identity score.
    /// </summary>
    public interface IPSetIdentityScoring : IParameterSet
    {
        /// <summary>
        /// Error coefficients given in both mDa and ppm, separately for MS and MS/MS.
        /// </summary>
        double MsMassErrorCoeffMDa { get; set; }
        double MsMassErrorCoeffPpm { get; set; }
        double MsMsMassErrorCoeffMDa { get; set; }
        double MsMsMassErrorCoeffPpm { get; set; }
        double MsAbundanceErrorPct { get; set; }

        /// <summary>
        /// Weights for combining the part scores into one score.
        /// </summary>
        double MassScoreWeight { get; set; }
        double AbundanceScoreWeight { get; set; }
        double SpacingScoreWeight { get; set; }
        double RetentionTimeScoreWeight { get; set; }
        double MsMsScoreWeight { get; set; }
        /// <summary>
        /// The retention time error used when scoring; the name's spelling is part of the contract.
        /// </summary>
        double RententionTimeError { get; set; }

        /// <summary>
        /// Creates a new <see cref="IPSetIdentityScoring"/> object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="IPSetIdentityScoring"/> object that is a copy of this instance.</returns>
        IPSetIdentityScoring Clone();
        /// <summary>
        /// Compares the scoring settings by value.
        /// </summary>
        bool Equals(IPSetIdentityScoring other);
    }
}
