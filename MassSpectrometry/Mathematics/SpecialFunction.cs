/*
 * Provides standalone numeric functions: a Gaussian peak with an offset, normalized Legendre
 * polynomials, Savitzky-Golay filter coefficients and the regularized incomplete beta function.
 * The beta function relies on two private helpers: LogGamma supplies its prefactor and BetaCF its
 * continued fraction, which it may call with the arguments swapped. Bad input throws exceptions
 * rather than returning sentinel values.
 */
using System;
using System.Linq;


namespace Mathematics
{
	/// <summary>
	/// mathematical special functions
	/// </summary>
	public class SpecialFunction
	{
        public SpecialFunction() { }
		
		/// <summary>
		/// Gauss Function
		/// </summary>
		public static double Gauss(double x, double A, double x0, double sigma, double b)
		{
            // The square is not halved, so at x = x0 ± sigma the value is A/e + b.
            double d = (x - x0) / sigma;
            return A * Math.Exp(-d * d) + b;
		}
		
		public static double LegendrePolynomial(int n, double x)
		{
			// Negative degrees and x outside [−1, 1] throw with Source set.
			if (n<0 || x < -1.0 || x > 1.0 )
			{
				ApplicationException err = new ApplicationException("illegal argument");
				err.Source = "Math.SpecialFunction";
				throw err;
			}

			double v;
			switch(n)
			{
				case 0:
					v = 0.7071068;
					break;
				case 1:
					v = 1.2247449*x;
					break;
				case 2:
					v = 0.7905694 * (3.0*x*x-1.0);
					break;
				case 3:
					v = 0.9354143 * x*(5.0*x*x-3.0);
					break;
				case 4:
					v = 0.265165 * (x*x*(35.0*x*x-30.0)+3.0);
					break;
				case 5:
					v = 0.293151 * x*(x*x*(63.0*x*x-70.0)+15.0);
					break;
				// Degrees 0 to 5 use closed forms. Higher degrees recurse on n−1 and n−2 until
				// they reach those cases; for example, degree 6 calls 5 and 4.
				default:
					double nn = n;
					v = Math.Sqrt(2.0 * nn + 1.0)/nn *
					(Math.Sqrt(2.0*nn-1.0)*x*LegendrePolynomial(n-1,x)
					-(nn-1.0)/Math.Sqrt(2.0*nn-3.0)*LegendrePolynomial(n-2,x));
					break;
			}
			return v;
		}
		
		/// <summary>
		/// Savitzky-Golay coefficients normalized with normal distribution as weight function
		/// </summary>
		/// <param name="maxPolynomialDegree">max degree of polynomial for least square fitting</param>
		/// <param name="letfLength">number of data before(left) smoothing point</param>
		/// <param name="rightLength">the data after(right) smoothing point</param>
		public static double[] SavitzkyGolay(int maxPolynomialDegree, int letfLength, int rightLength, int derivativeDeg)
		{
			if (letfLength<0 || rightLength<0)
			{
				ApplicationException err = new ApplicationException("lenght cannot be negative");
				err.Source = "Math.SpecialFunction.SavitzkyGolay";
				throw err;
			}
			// N counts the left points, the smoothing point and the right points; the fit cannot
			// have more coefficients than points.
			int N = 1 + letfLength + rightLength;
			if (maxPolynomialDegree + 1 > N)
			{
				ApplicationException err = new ApplicationException("maxPolynomialDegree too large");
				err.Source = "Math.SpecialFunction.SavitzkyGolay";
				throw err;
			}

			// Rows are indexed from −letfLength to rightLength, with A[i, deg] = i^deg. For
			// example, left 2, right 1 and degree 2 give the rows (1, −2, 4), (1, −1, 1), (1, 0,
			// 0) and (1, 1, 1).
			Matrix A = new Matrix(N, maxPolynomialDegree+1, -letfLength, 0);
			//calculate A
			for (int i=-letfLength; i<=rightLength; i++) A[i,0] = 1.0;
			for (int deg = 1; deg<=maxPolynomialDegree; deg++)
			{
				for (int i=-letfLength; i<=rightLength; i++)
					A[i,deg] = i * A[i,deg-1];
			}
			MatrixSymmetric ATA = MatrixSymmetric.NormMatrix(A);
			Vector v0 = new Vector(maxPolynomialDegree + 1);
			// derivativeDeg indexes a vector of maxPolynomialDegree + 1 entries, so it must lie in
			// 0..maxPolynomialDegree.
			v0[derivativeDeg] = 1.0;
			Vector vTmp = ATA.InverseDot(v0);

			double[] aCoef = new double[N];
			int iIndex = 0;
			// Each coefficient is row i of A dotted with vTmp; aCoef[0] belongs to the leftmost
			// point, i = −letfLength.
			for (int i=-letfLength; i<=rightLength; i++)
			{
				double v1 = 0.0;
				for (int deg=0; deg<=maxPolynomialDegree; deg++)
				{
					v1 += vTmp[deg] * A[i, deg];
				}
				aCoef[iIndex++] = v1;
			}
			return aCoef;
            
		}
		
		/// <summary>
		/// Incomplete beta function
		/// from <i>Numerical Recipes</i>
		/// </summary>
		public static float IncompleteBetaFunction(float fA, float fB, float fX)
		{
			if (fX < 0f || fX > 1f)
				throw new Exception("SpecialFunction.IncompleteBetaFunction: illegal input");
			double r;
			// r is x^a(1−x)^b divided by the beta function, built from log-gamma values. At x = 0
			// or 1 it is 0, so the result is 0 or 1.
			if (fX == 0f || fX == 1f)
				r = 0.0;
			else
				r = Math.Exp(LogGamma(fA+fB) - LogGamma(fA) - LogGamma(fB) +
					fA * Math.Log(fX) + fB * Math.Log(1.0 - fX));
			// Below (a+1)/(a+b+2) the continued fraction is applied directly. Above it, the
			// symmetry I_x(a,b) = 1 − I_(1−x)(b,a) is used instead, because the fraction converges
			// faster there.
			if (fX < (fA+1.0) /(fA+fB+2.0) )
				return (float)(r * BetaCF(fA,fB,fX)/fA);
			else
				return  (float)(1.0 - r * BetaCF(fB,fA, 1f-fX) / fB);
		}
		
		/// <summary>
		/// LogrGamma
		/// </summary>
		private static float LogGamma(float fX)
		{
			double[] aCoef = {
				 76.18009173
				,-86.50532033 
				, 24.01409822 
				, -1.231739516 
				,  0.00120858003 
				, -0.00000536382};
			// Uses a series with six fixed coefficients. x starts at fX − 1, so the loop divides
			// by fX, fX+1, …, fX+5; the result is returned in single precision.
			double x = fX  - 1.0;
			double tmp = x + 5.5;
			tmp = (x + 0.5 ) * Math.Log(tmp) - tmp;
			double s = 1.0;
			for (int i=0; i<6; i++)
			{
				x += 1.0;
				s += aCoef[i]/x;
			}
			return (float)(tmp + Math.Log(2.50662827465 * s));
		}
		
		private static float BetaCF(float fP, float fQ, float fX)
		{
			const double fEps = 3.0e-7;

			float fQab = fP + fQ;
			float fQap = fP + 1.0f;
			float fQam = fP - 1.0f;
			float fC = 1.0f;
			float fD = 1.0f;
			float fH = 1.0f;
			float fZ = 1.0f - fQab * fX / fQap;
    
            float P;
            float R;
            float S;
            float T;
            float V;
            float W;
            float Z = 0.0f;
			// Each pass applies an even step (P) and an odd step (R) of the continued fraction. It
			// stops once the estimate changes by less than 3e-7 relative to its size; the only cap
			// is int.MaxValue passes.
			for (int i=1; i<int.MaxValue; i++)
			{
				float m = i;
				float m2 = m+m;
				P = m*(fQ-m)*fX/((fQam+m2)*(fP+m2));
				S = fH + P * fD;
				T = fZ + P * fC;
				R = - (fP+m) * (fQab+m) * fX / ((fP+m2) * (fQap+m2));
				V = S + R * fH;
				W = T + R * fZ;
				Z = V / W;
				if (Math.Abs(Z-fH) < fEps * Math.Abs(Z) )
					break;
				// Dividing by W and resetting fZ to 1 rescales the running numerators and
				// denominators, which keeps them from overflowing while preserving the ratio Z.
				fD = S / W;
				fC = T / W;
				fZ = 1.0f;
				fH = Z;
			}
			return Z;
		}
	}
}
