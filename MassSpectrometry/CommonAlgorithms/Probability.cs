/*
 * Maps density d in [0, 1] linearly to [min, 1] as min + d(1 − min).
 */
namespace CommonAlgorithms
{
	public class Probability
	{
		public static float GetPaddedProbabilityDensity(float originalDensity, float minDensity)
		{
			return minDensity + originalDensity * (1 - minDensity);
		}
	}
}
