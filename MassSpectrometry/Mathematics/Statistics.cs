/*
 * Runs a two-sample Student's t-test with pooled variance and returns the two-sided p-value
 * through SpecialFunction's regularized incomplete beta function.
 */
using System;

namespace Mathematics
{
	/// <summary>
	/// statistics computing
	/// </summary>
	public class Statistics
	{
        public Statistics() { }
		
		/// <summary>
		/// calculate p-value using student's t-test as null hypothesis
		/// </summary>
		public static float StudentTTest(float[] v1, float[] v2)
		{
			int n1 = v1.Length;
			int n2 = v2.Length;
			// Each sample needs at least one value and the two need at least three in total, so
			// the degrees of freedom n1+n2−2 stay positive.
			if (n1+n2 <= 2 || n1<1 || n2<1)
				throw new Exception("Statistics.StudentTTest: illegal input");
			double dMean = v1[0];
			int i;
			for (i=1; i<n1; i++)
				dMean += v1[i];
			double dM1 = dMean/n1;
			dMean = v2[0];
			for (i=1; i<n2; i++)
				dMean += v2[i];
			double dM2 = dMean/n2;

			dMean = 0.0;
			double v;
			for (i=0; i<n1; i++)
			{
				v = dM1-v1[i];
				dMean += v * v;
			}
			for (i=0; i<n2; i++)
			{
				v = dM2-v2[i];
				dMean += v * v;
			}

			float df = n1+n2-2;
			double dDev = Math.Sqrt(dMean/df * ((double)1/n1 + (double)1/n2));
			// Samples with no spread give zero deviation; returning 1 reports no difference
			// without dividing by zero.
			if (dDev == 0.0)
				return 1f;
			double t = (dM1 - dM2)/dDev;
			return SpecialFunction.IncompleteBetaFunction(
				0.5f * df, 0.5f, (float)(df/(df+t*t)));
			
			
		}
		
	}
}
