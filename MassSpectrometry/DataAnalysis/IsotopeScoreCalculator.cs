/*
 * Scores an observed isotope cluster against a synthetic one as the product of an intensity score,
 * an averaged m/z score and a spacing score. IsotopeMatcher wraps IsotopePatternMatcher for
 * SpectralPeak lists, and IsotopeScoreCalculator first computes the synthetic peaks from a formula
 * and ion species. The pattern matcher aligns both lists with PeakListAligner, scores intensities
 * in descending synthetic-height order through IntensityMatcher, and scores positions on matched
 * peaks only; each sub-score falls off as exp(−(error/width)²), with widths taken from a
 * mass-accuracy polynomial.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using BasicTypes;
using MhDataAnalysis = Agilent.MassSpectrometry.DataAnalysis;
using AgilentIsotopePatternCalculator = IsotopePatternCalculator;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public class IsotopeMatcher
	{
		CommonAlgorithms.IsotopePatternMatcher m_engine;

		public IsotopeMatcher(double[] massAccuracyCoeffients, float relativeIntensityAccuracy)
		{
			// Defaults: single peaks score, spacing scores multiply, and m/z errors are weighted
			// by intensity cubed.
			Initialize(massAccuracyCoeffients, relativeIntensityAccuracy, true, true, 3);
		}

		public IsotopeMatcher(double[] massAccuracyCoefficients, float relativeIntensityAccuracy, bool scoreSinglePeak, bool useProductScoring, int avgMzAbundPower)
		{
			Initialize(massAccuracyCoefficients, relativeIntensityAccuracy, scoreSinglePeak,
				useProductScoring, avgMzAbundPower);
		}

		private void Initialize(double[] massAccuracyCoefficients, float relativeIntensityAccuracy, bool scoreSinglePeak, bool useProductScoring, int avgMzAbundPower)
		{
			int size = massAccuracyCoefficients.Length;
			double[] spacingCoefficients = new double[size];
			for (int i = 0; i < size; i++)
			{
				// E.g. coefficients [0.002, 1e-6] become [0.0014, 7e-7] with the 0.7 factor.
				spacingCoefficients[i] =
					CommonAlgorithms.MassErrorToSpacingErroConvertor.Factor * massAccuracyCoefficients[i];
			}
			m_engine = new CommonAlgorithms.IsotopePatternMatcher(new FunctionPolynomial(spacingCoefficients),
				relativeIntensityAccuracy, scoreSinglePeak, useProductScoring, avgMzAbundPower);
		}

		public float CalculateMatchingScore(IList<SpectralPeak> synPeaks, IList<SpectralPeak> obsPeaks, byte chargeCount, out float intensityScore, out float spacingScore)
		{
			return CalculateMatchingScore(synPeaks, obsPeaks, chargeCount, false, out intensityScore, out spacingScore);
		}

		public float CalculateMatchingScore(IList<SpectralPeak> synPeaks, IList<SpectralPeak> obsPeaks, byte chargeCount, bool useNewSpacingScoring, out float intensityScore, out float spacingScore)
		{
			PeakList synList = new PeakList(synPeaks);
			PeakList obsList = new PeakList(obsPeaks);
			// With useMzScore false the result is averageMzScore × intensityScore × spacingScore;
			// the other error outputs are dropped.
			bool useMzScore = false;
			float s1Error, s2Error, mzScore, avgMzError, heightError;
			float result = m_engine.CalculateMatchingScore(synList, obsList, chargeCount, useMzScore, useNewSpacingScoring,
				out mzScore, out intensityScore, out spacingScore, out avgMzError, out heightError, out s1Error, out s2Error);
			return result;
		}
	}
}

namespace CommonAlgorithms
{
	public class IsotopePatternMatcher
	{
		IFunction m_mzAccurayFunction;
		float m_relativeIntensityAccuracy;
		bool m_scoreSinglePeak;
		bool m_useProductScoring;
		int m_avgMzAbundPower;

		public IsotopePatternMatcher(IFunction mzAccurayFunction, float relativeIntensityAccuracy)
		{
			m_mzAccurayFunction = mzAccurayFunction;
			m_relativeIntensityAccuracy = relativeIntensityAccuracy;
			m_scoreSinglePeak = true;
			m_useProductScoring = true;
			m_avgMzAbundPower = 3;
		}

		public IsotopePatternMatcher(IFunction mzAccurayFunction, float relativeIntensityAccuracy, bool scoreSinglePeak, bool useProductScoring, int avgMzAbundPower)
		{
			m_mzAccurayFunction = mzAccurayFunction;
			m_relativeIntensityAccuracy = relativeIntensityAccuracy;
			m_scoreSinglePeak = scoreSinglePeak;
			m_useProductScoring = useProductScoring;
			m_avgMzAbundPower = avgMzAbundPower;
			// Out-of-range powers are clamped, e.g. 5 becomes 3 and -1 becomes 0.
			if (m_avgMzAbundPower < 0)
			{
				m_avgMzAbundPower = 0;
				return;
			}
			else if (m_avgMzAbundPower > 3)
			{
				m_avgMzAbundPower = 3;
				return;
			}
		}

		public float CalculateMatchingScore(PeakList synthetic, PeakList observed, int chargeCount, bool useMzScore, bool useNewSpacingScoring, out float averageMzScore, out float intensityScore, out float spacingScore, out float averageMzError, out float heightError, out float s1Error, out float s2Error)
		{
			// Reads observed[0] before the aligner sorts, so accuracy is taken at the first peak
			// as passed in; observed must be non-empty.
			double firstPeakMz = observed[0].Location;
			float massAccuracy = (float)m_mzAccurayFunction.Y(firstPeakMz);

			// Tolerance is fixed at 0.02 on positions relative to each list's first peak, so an
			// overall m/z shift does not prevent pairing.
			PeakListAligner aligner = new PeakListAligner(synthetic, observed, 0.02f, true);
			float[] syntheticIntensities;
			float[] observedIntensities;
			aligner.GetPairedIntensities(out syntheticIntensities, out observedIntensities);
			// With single peaks not scored and only one observed peak, only the top pair is kept,
			// so ScoreFromIntensity takes its single-peak branch and returns 0.
			if (!m_scoreSinglePeak && observed.Length == 1 && observedIntensities.Length > 1)
			{
				float temp1 = syntheticIntensities[0];
				float temp2 = observedIntensities[0];
				syntheticIntensities = new float[1];
				observedIntensities = new float[1];
				syntheticIntensities[0] = temp1;
				observedIntensities[0] = temp2;
			}
			intensityScore = ScoreFromIntensity(syntheticIntensities, observedIntensities, m_relativeIntensityAccuracy, m_scoreSinglePeak, out heightError);
			PeakList synPeaks;
			PeakList obsPeaks;
			bool isMonoIncluded = aligner.GetPairedPeaks(out synPeaks, out obsPeaks);
			averageMzScore = ScoreFromAveragedMz(massAccuracy, synPeaks, obsPeaks, m_avgMzAbundPower, out averageMzError);
			// Default kept when the old method runs without the mono peak matched.
			spacingScore = m_scoreSinglePeak ? 1.0f : 0f;
			if (useNewSpacingScoring)
			{
				// The new method gets 60% of the mass accuracy as its width and fills only
				// s1Error.
				spacingScore = ScoreFromSpacingNew(0.6f * massAccuracy, synPeaks, obsPeaks, m_scoreSinglePeak, out s1Error);
				s2Error = float.NaN;
			}
			else
			{
				if (isMonoIncluded)
				{
					spacingScore = ScoreFromSpacing(massAccuracy, synPeaks, obsPeaks, chargeCount,
						m_scoreSinglePeak, m_useProductScoring, out s1Error, out s2Error);
				}
				else
				{
					s1Error = float.NaN;
					s2Error = float.NaN;
				}
			}

			// useMzScore leaves averageMzScore out of the returned product, though it is still
			// computed and returned.
			if (useMzScore)
			{
				return intensityScore * spacingScore;
			}
			return averageMzScore * intensityScore * spacingScore;
		}

		private static float ScoreFromAveragedMz(float mzAccuracy, PeakList synthetic, PeakList observed, int abundPower, out float averageMzError)
		{
			int minLength = synthetic.Length;
			double norm = 0;
			double sumWtErr = 0;
			// Signed errors, weighted by observed intensity to the power abundPower; power 0 gives
			// a plain mean. Example: an error of 0.001 against accuracy 0.002 scores exp(−0.25) ≈
			// 0.78.
			for (int i = 0; i < minLength; i++)
			{
				double err = synthetic[i].Location - observed[i].Location;
				double inth = observed[i].Intensity;
				double wt = 1;
				for (int k = 1; k <= abundPower; k++)
				{
					wt *= inth;
				}
				sumWtErr += wt*err;
				norm += wt;
			}
			averageMzError = (float)(sumWtErr / norm);
			double err2 = averageMzError / mzAccuracy;
			float avgMzScore = (float)Math.Exp(-(err2 * err2));
			return Probability.GetPaddedProbabilityDensity(avgMzScore, 0);
		}
 
		private static float ScoreFromIntensity(float[] synthetic, float[] observed, float relativeIntensityAccuracy, bool scoreSinglePeak, out float heightError)
		{
			int count = synthetic.Length;
			if (count <= 1)
			{
				if (scoreSinglePeak)
				{
					heightError = 0;
					return 1.0f;
				}
				else
				{
					heightError = float.NaN;
					return 0f;
				}
			}

			// Every peak gets the same uncertainty; IntensityMatcher throws if it is not positive.
			float[] uncertainty = new float[count];
			for (int i = 0; i < count; i++)
			{
				uncertainty[i] = relativeIntensityAccuracy;
			}
			IntensityMatcher matcher = new IntensityMatcher(synthetic, observed, uncertainty);
			float score = matcher.CalculateMatchingScore(IntensityMatcher.Method.Probabilty, out heightError);
			return score;
		}

		private static float ScoreFromSpacing(float massAccuracy, PeakList synthetic, PeakList observed, int chargeCount, bool scoreSinglePeak, bool useProductScoring, out float s1Error, out float s2Error)
		{
			s1Error = float.NaN;
			s2Error = float.NaN;

			int count = synthetic.Length;
			if (count < 2)
			{
				if (!scoreSinglePeak)
				{
					return 0f;
				}
				else
				{
					return 1.0f;
				}
			}

			// Index 0 of both matched lists is the lowest matched pair, and same-index entries are
			// partners.
			double syntheticMonoLocation = synthetic[0].Location;
			Peak observedMonoPeak = observed[0];

			float score_sp1;
			// A missing isotope contributes a neutral value: 1 for the product, 0 for the average.
			if (useProductScoring)
			{
				score_sp1 = 1f;
			}
			else
			{
				score_sp1 = 0;
			}
			int index_sp1 = FindIsotopePeak(synthetic, chargeCount, 1);
			if (index_sp1 > 0)
			{
				double spacing = synthetic[index_sp1].Location - syntheticMonoLocation;
				// Widths are 0.7× massAccuracy for the first isotope and 1.05× for the second; the
				// observed spacing is measured between the same-index observed peaks.
				score_sp1 = ScoreFromSpacing(massAccuracy * 0.7f, spacing, observedMonoPeak, observed[index_sp1], out s1Error);
			}

			float score_sp2;
			if (useProductScoring)
			{
				score_sp2 = 1f;
			}
			else
			{
				score_sp2 = 0;
			}
			int index_sp2 = FindIsotopePeak(synthetic, chargeCount, 2);
			if (index_sp2 > 0)
			{
				double spacing = synthetic[index_sp2].Location - syntheticMonoLocation;
				score_sp2 = ScoreFromSpacing(massAccuracy * 1.05f, spacing, observedMonoPeak, observed[index_sp2], out s2Error);
			}

			if (useProductScoring)
			{
				return score_sp1 * score_sp2;
			}
			else
			{
				return (score_sp1 + score_sp2) / 2;
			}
		}

		private static float ScoreFromSpacingNew(float massAccuracy, PeakList synthetic, PeakList observed, bool scoreSinglePeak, out float spacingError)
		{
			spacingError = float.NaN;
			int count = synthetic.Length;
			if (count < 2)
			{
				if (!scoreSinglePeak)
				{
					return 0f;
				}
				else
				{
					return 1.0f;
				}
			}
			double maxInten = 0;
			// The anchor is the most intense synthetic peak, the first on ties; its position
			// offset is subtracted from every other pair's offset. Example: anchor offset 0.001
			// and another offset 0.003 give error 0.002, averaged with observed-intensity weights.
			int maxIndex = 0;
			for (int i = 0; i < count; i++)
			{
				if (maxInten < synthetic[i].Intensity)
				{
					maxInten = synthetic[i].Intensity;
					maxIndex = i;
				}
			}
			double diff0 = synthetic[maxIndex].Location - observed[maxIndex].Location;
			double sum = 0;
			double sumErr = 0;
			for (int i = 0; i < count; i++)
			{
				if (i == maxIndex) continue;
				double err = Math.Abs(synthetic[i].Location - observed[i].Location - diff0);
				double intensity = observed[i].Intensity;				
				sumErr += intensity * err;
				sum += intensity;
			}
			spacingError = (float)(sumErr / sum);

			double err2 = spacingError / massAccuracy;
			float spacingScore = (float)Math.Exp(-(err2 * err2));
			return Probability.GetPaddedProbabilityDensity(spacingScore, 0);
		}

		private static int FindIsotopePeak(PeakList peaks, int chargeCount, int isotopeIndex)
		{
			int index = -1;
			double monoLocation = peaks[0].Location;
			int count = peaks.Length;
			for (int i = 1; i < count; i++)
			{
				if (peaks[i] == null)
				{
					continue;
				}
				// Rounds the distance from the mono peak times the charge to an isotope number;
				// with z = 2, a peak 0.5 above gives (int)(0.5 + 1.0) = 1. The list is ascending,
				// so the search stops once the number passes the target, returning -1 if absent; a
				// charge of 0 never matches.
				int index_sp = (int)(0.5 + (peaks[i].Location - monoLocation) * chargeCount);
				if (index_sp > isotopeIndex)
				{
					break;
				}
				else if (index_sp == isotopeIndex)
				{
					index = i;
					break;
				}
			}
			return index;
		}

		private static float ScoreFromSpacing(float normalSpacingSD, double sytheticSpacing, Peak p1, Peak p2, out float sError)
		{
			float ratio = p2.Height / p1.Height;
			float spacingSD = CalibratedAccuracy(normalSpacingSD, ratio);
			double err = sytheticSpacing - (p2.Location - p1.Location);
			sError = (float)err;
			err = err / spacingSD;
			float matchingProbability = (float)Math.Exp(-err * err);
			// The 0.2 floor means a spacing score never drops below 0.2: exp(−1) ≈ 0.368 becomes
			// 0.2 + 0.368 × 0.8 ≈ 0.49.
			return Probability.GetPaddedProbabilityDensity(matchingProbability, 0.2f);
		}

		private static float CalibratedAccuracy(float normalSpacingSD, float heightRatio)
		{
			// At or below a height ratio of 0.1 the width grows as 0.1/ratio, so a ratio of 0.05
			// doubles it; a NaN ratio keeps it.
			if (double.IsNaN(heightRatio) || heightRatio > 0.1f)
			{
				return normalSpacingSD;
			}
			return normalSpacingSD * 0.1f / heightRatio;
		}
	}

	public class IsotopeScoreCalculator
	{
		/// <summary>
		/// Shared calculator settings for every pattern, with fine structure off, set once in the
		/// static constructor.
		/// </summary>
		static AgilentIsotopePatternCalculator.IsotopePatternCalculatorParameters m_instrumentInfo;

		static IsotopeScoreCalculator()
		{
			m_instrumentInfo = new AgilentIsotopePatternCalculator.IsotopePatternCalculatorParameters();
			m_instrumentInfo.ResolveFineStructure = false;
		}

		public static float GetScore(string formula, IList<SpectralPeak> peaks, int numberOfTheoreticalPeakToCalculate, bool useLowestMzOnly, IModificationSpecies ionSpecies, double[] massAccuracyCoeffients, float relativeIntensityAccuracy, out float mzScore, out float intensityScore, out float spacingScore)
		{
			// The coefficients are used unscaled here, unlike IsotopeMatcher, which multiplies
			// them by 0.7.
			FunctionPolynomial accuracyFunction = new FunctionPolynomial(massAccuracyCoeffients);
			int avgMzAbundPower = 3;
			IsotopePatternMatcher matcher = new IsotopePatternMatcher(accuracyFunction, relativeIntensityAccuracy, true, true, avgMzAbundPower);
			int netZ = ModificationUtils.GetNetZ(ionSpecies);
			PeakList observed = new PeakList(peaks);
			// A request for one peak is raised to two, giving the spacing score a second peak.
			if (numberOfTheoreticalPeakToCalculate == 1)
			{
				numberOfTheoreticalPeakToCalculate = 2;
			}
			AgilentIsotopePatternCalculator.IIsotopePattern isotopeDistribution;
			PeakList synthetic = CalculateSyntheticPeaks(formula, (short)netZ, ionSpecies, numberOfTheoreticalPeakToCalculate, out isotopeDistribution);
			float averageMzError, heightError, s1Error, s2Error;
			// The charge magnitude is used, the new spacing method is on, and the returned product
			// includes the averaged m/z score.
			float score = matcher.CalculateMatchingScore(synthetic, observed, Math.Abs(netZ), false, true,
				out mzScore, out intensityScore, out spacingScore, out averageMzError, out heightError, out s1Error, out s2Error);
			if (!useLowestMzOnly)
			{
				return score;
			}
			// useLowestMzOnly returns just the averaged m/z score; all out scores are filled
			// either way.
			return mzScore;
		}

		public static PeakList CalculateSyntheticPeaks(string formula, short z, IModificationSpecies ionSpecies, int maxPeakCountToUse, out AgilentIsotopePatternCalculator.IIsotopePattern isotopeDistribution)
		{
			Molecule molecule = Molecule.Parse(formula);
			if (ionSpecies != null)
			{
				molecule = ModificationUtils.GetModifiedMolecule(molecule, ionSpecies);
			}
			isotopeDistribution = new AgilentIsotopePatternCalculator.IsotopePatternCalculatorAlgebra(molecule, z, m_instrumentInfo);
			PeakList syntheticPeaks = new PeakList();
			// Caps the count at the number of computed peaks; peaks are taken in the calculator's
			// order.
			if (maxPeakCountToUse > isotopeDistribution.Peaks.Length)
			{
				maxPeakCountToUse = isotopeDistribution.Peaks.Length;
			}
			for (int i = 0; i < maxPeakCountToUse; i++)
			{
				syntheticPeaks.Add(isotopeDistribution.Peaks[i]);
			}
			return syntheticPeaks;
		}
	}
}
