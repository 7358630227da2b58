/*
 * Scores how well synthetic intensities match observed ones, either as a cosine similarity on
 * compressed intensities or as a Gaussian-shaped probability of normalized differences, and holds
 * the factor that scales mass-accuracy coefficients for spacing.
 */
using System;

using BasicTypes;
using Agilent.MassSpectrometry.DataAnalysis;

namespace CommonAlgorithms
{
	public class IntensityMatcher
	{
		public enum Method
		{
			ModifiedCC,
			Probabilty
		}

		float[] m_intensitiesSynthetics;
		float[] m_intensitiesObserved;
		float[] m_uncertainties;

		/// <summary>
		/// Needs at least two entries, equal lengths and positive uncertainties from index 1 on;
		/// index 0 is not checked because the probability score skips it. The arrays are kept by
		/// reference.
		/// </summary>
		public IntensityMatcher(float[] intensitiesSynthetics, float[] intensitiesObserved, float[] uncertainties)
		{
			int count = intensitiesSynthetics.Length;
			if (count <= 1)
			{
				throw new Exception();
			}
			if (intensitiesObserved.Length != count || uncertainties.Length != count)
			{
				throw new Exception();
			}
			for (int i = 1; i < count; i++)
			{
				if (uncertainties[i] <= 0)
				{
					throw new Exception();
				}
			}

			m_intensitiesSynthetics = intensitiesSynthetics;
			m_intensitiesObserved = intensitiesObserved;
			m_uncertainties = uncertainties;
		}

		/// <summary>
		/// heightError stays NaN unless the probability method runs; any other enum value returns
		/// 0.
		/// </summary>
		public float CalculateMatchingScore(IntensityMatcher.Method method, out float heightError)
		{
			heightError = float.NaN;
			float result = 0;
			switch (method)
			{
				case IntensityMatcher.Method.Probabilty:
					result = ScoreProbabilty(out heightError);
					break;
				case IntensityMatcher.Method.ModifiedCC:
					result = ScoreModifiedCC();
					break;
			}
			return result;
		}

		private float  ScoreModifiedCC()
		{
			int count = m_intensitiesSynthetics.Length;
			if (m_intensitiesObserved.Length != count)
			{
				throw new Exception();
			}

			double sumSqrSynthetic = 0;
			double sumSqrObserved = 0;
			double sumProduct = 0;

			for (int i=0; i<count; i++)
			{
				// The 0.3 power compresses large intensities before the cosine is taken; if either
				// sum of squares is 0, cosTheta stays 1.
				double tempInt = Math.Pow(m_intensitiesSynthetics[i], 0.3f);
				double tempInt2 = Math.Pow(m_intensitiesObserved[i], 0.3f);
				sumSqrSynthetic += tempInt*tempInt;
				sumSqrObserved += tempInt2*tempInt2;
				sumProduct += tempInt * tempInt2;
			}

			double cosTheta = 1;
			if (sumSqrObserved*sumSqrSynthetic!=0)
			{
				cosTheta = sumProduct / Math.Sqrt(sumSqrObserved * sumSqrSynthetic);
			}

			// Quadratic in cosTheta: 1 gives exactly 1, and 0.95 gives (11 − 10.58) × 0.95 ≈ 0.40.
			return (float) (((11.0 / 0.95) * cosTheta - (11.0 / 0.95 - 1)) * cosTheta);
		}

		private float ScoreProbabilty(out float heightError)
		{
			int count = m_intensitiesSynthetics.Length;
			float sumSyn = 0;
			float sumObs = 0;
			for (int i = 0; i < count; i++)
			{
				sumSyn += m_intensitiesSynthetics[i];
				sumObs += m_intensitiesObserved[i];
			}

			double index = 0;
			double sumSquaredErr = 0;
			// Both lists are normalized by their full sums, but index 0 is left out of the error.
			// Example: synthetic [1,1], observed [3,1], uncertainty 0.1 gives difference 0.25,
			// index 6.25, probability ≈ 0.0019 and heightError 0.25.
			for (int i = 1; i < count; i++)
			{
				double observedI = m_intensitiesObserved[i] / sumObs;
				double synI = m_intensitiesSynthetics[i] / sumSyn;
				double weightedErrorI = (synI - observedI) / m_uncertainties[i];
				sumSquaredErr += (synI - observedI) * (synI - observedI);
				index += weightedErrorI * weightedErrorI;
			}

			float matchingProbability = (float)Math.Exp(-index);

			heightError = (float)Math.Sqrt(sumSquaredErr);
			return Probability.GetPaddedProbabilityDensity(matchingProbability, 0.0f);
		}
	}

	public class MassErrorToSpacingErroConvertor
	{
		/// <summary>
		/// Multiplier that IsotopeMatcher.Initialize applies to each mass-accuracy coefficient.
		/// </summary>
		public readonly static float Factor = 0.7f;
		public MassErrorToSpacingErroConvertor()
		{ }
	}
}
