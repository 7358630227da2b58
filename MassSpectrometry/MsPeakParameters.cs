namespace Agilent.MassSpectrometry
{
	/// <summary>
	/// Isotope grouping tolerances and model.
	/// </summary>
	public class IonGroupingParameters : IIonGroupingParameters
	{
		public double MzSpacingToleranceMDa { get; set; } = 5;
		public double MzSpacingTolerancePpm { get; set; } = 10;
		public IsotopeModel IsotopeModel { get; set; } = IsotopeModel.CommonOrganic;

		public IIonGroupingParameters Clone()
		{
			return (IIonGroupingParameters)MemberwiseClone();
		}
	}

	/// <summary>
	/// Expected deviations of a found ion from its calculated values.
	/// </summary>
	public class ExpectedDeviationParameters : IExpectedDeviationParameters
	{
		public double MzDeviationMDa { get; set; } = 5;
		public double MzDeviationPpm { get; set; } = 10;
		public double AbundanceDeviationPct { get; set; } = 10;
		public double RtDeviationMin { get; set; } = 0.5;

		public IExpectedDeviationParameters Clone()
		{
			return (IExpectedDeviationParameters)MemberwiseClone();
		}
	}

	/// <summary>
	/// Score weights; all equal by default.
	/// </summary>
	public class ScoreWeightingParameters : IScoreWeightingParameters
	{
		public float MassScoreWeight { get; set; } = 1;
		public float IonAbundanceScoreWeight { get; set; } = 1;
		public float IonSpacingScoreWeight { get; set; } = 1;
		public float RtScoreWeight { get; set; } = 1;

		public IScoreWeightingParameters Clone()
		{
			return (IScoreWeightingParameters)MemberwiseClone();
		}
	}

	/// <summary>
	/// Settings for finding the observed key peak and its cluster.
	/// </summary>
	public class MsPeakExtractParameters : IMsPeakExtractParamters
	{
		public double MinProfilePeakValley { get; set; }
		public double KeyPeakMzRangeExpansion { get; set; }
		public double KeyPeakAbsMzTolerance { get; set; }
		public double KeyPeakAbsThreshold { get; set; }
	}

	/// <summary>
	/// A calculated ion and the observed peak matched to it.
	/// </summary>
	public class IonMatch : IIonMatch
	{
		public double MzCalc { get; set; }
		public double MzObs { get; set; }
		public double AbundanceCalc { get; set; }
		public double AbundanceObs { get; set; }

		public double MzDiffFromCalcPpm
		{
			get { return (MzObs - MzCalc) / MzCalc * 1e6; }
		}

		public double MzDiffFromObsPpm
		{
			get { return (MzObs - MzCalc) / MzObs * 1e6; }
		}

		public double MzDiffFromCalcMDa
		{
			get { return (MzObs - MzCalc) * 1000; }
		}

		public double MzDiffFromObsMDa
		{
			get { return (MzObs - MzCalc) * 1000; }
		}

		public IIonMatch Clone()
		{
			return (IIonMatch)MemberwiseClone();
		}
	}
}
