namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Ion grouping settings that AccuMassMetricsParameters starts from before reading its file.
    /// </summary>
    public class IonGroupingParameters : IIonGroupingParameters
    {
        public double MzSpacingToleranceMDa { get; set; } = 7.0;
        public double MzSpacingTolerancePpm { get; set; } = 7.0;
        public IsotopeModel IsotopeModel { get; set; } = IsotopeModel.CommonOrganic;

        public IIonGroupingParameters Clone()
        {
            return (IIonGroupingParameters)MemberwiseClone();
        }
    }

    /// <summary>
    /// Expected deviations that AccuMassMetricsParameters starts from before reading its file.
    /// </summary>
    public class ExpectedDeviationParameters : IExpectedDeviationParameters
    {
        public double MzDeviationMDa { get; set; } = 2.0;
        public double MzDeviationPpm { get; set; } = 5.0;
        public double AbundanceDeviationPct { get; set; } = 10.0;
        public double RtDeviationMin { get; set; } = 0.15;

        public IExpectedDeviationParameters Clone()
        {
            return (IExpectedDeviationParameters)MemberwiseClone();
        }
    }

    /// <summary>
    /// Score weights that AccuMassMetricsParameters starts from before reading its file.
    /// </summary>
    public class ScoreWeightingParameters : IScoreWeightingParameters
    {
        public float MassScoreWeight { get; set; } = 1.0f;
        public float IonAbundanceScoreWeight { get; set; } = 1.0f;
        public float IonSpacingScoreWeight { get; set; } = 1.0f;
        public float RtScoreWeight { get; set; } = 1.0f;

        public IScoreWeightingParameters Clone()
        {
            return (IScoreWeightingParameters)MemberwiseClone();
        }
    }
}
