namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.NLR
{
    using System;

	/// <summary>
	/// Root finding for a function that supplies both its value and its derivative.
	/// </summary>
	public class NewtonRaphson
	{
        // maximum number of allowable iterations
        private const int MAX_ITER = 20;

		/// <summary>
		/// Plain Newton iteration that starts at the midpoint of the bracket. It throws as soon as
		/// an iterate leaves [xLow, xHigh] and does not fall back to bisection.
		/// </summary>
		public static double FindRoot(INewtonRaphsonFunc func, double xLow, double xHigh, double xTolerance) 
		{
			const int MAX_ITERATIONS = MAX_ITER;

            // start with midpoint
            double dx = 0.5 * (xLow + xHigh);

			for (int i = 0; i < MAX_ITERATIONS; ++i) 
			{
				double fdx;
                // A zero derivative gives an infinite or NaN step; the range check below catches
                // an infinite result, but NaN passes it.
                double fx = func.ValueDF(dx, out fdx);
 
                // Newton step
                double dxn = fx / fdx;

				// update root
                dx = dx - dxn;

                // The check comes before the tolerance test, so a final step that leaves the
                // bracket throws rather than returning.
                if (dx < xLow || dx > xHigh)
				{
					throw new ApplicationException("NewtonRaphson.FindRoot: jumped out of bracket");
				}

				// The step size is tested, not the function value. With a tolerance of 1e-8, a
				// step of 1e-9 returns the updated point.
				if (Math.Abs(dxn) < xTolerance) 
				{
					return dx;
				}
			}

			throw new ApplicationException("NewtonRaphson.FindRoot: exceeded max number of iterations");
		}

        /// <summary>
        /// Return root of the NewtonRaphsonFunction
        /// note: have to hand in the lower and upper bound, so only use it when you know them!!!
        /// </summary>
        /// <param name="func">the function we got to find it's root</param>
        /// <param name="xLow">lower bound of the possible root</param>
        /// <param name="xHigh">upper bound of the possible root</param>
        /// <param name="xTolerance">minimum stepsize</param>
        /// <returns>the root</returns>
		public static double SafeFindRoot(INewtonRaphsonFunc func, double xLow, double xHigh, double xTolerance) 
		{
			// Safeguarded Newton: each step is either a Newton step that stays inside the bracket
			// or a bisection, so the bracket keeps containing the root.
			double fh = func.Value(xHigh);
			double fl = func.Value(xLow);

			// The ends must differ in sign or one must be zero; otherwise no root is known to lie
			// between them.
			if ((fh > 0.0 && fl > 0.0) || (fh < 0.0 && fl < 0.0))
			{
				throw new ApplicationException("Bad bracket in NewtonRaphson.SafeFindRoot");
			}

			// An exact zero at an end is returned at once.
			if (fl == 0.0) return xLow;
			if (fh == 0.0) return xHigh;

			// flip the interval if it is really the other way round
			if (fl > 0.0) 
			{
				// After the swap, f(xLow) < 0 < f(xHigh); the updates below rely on this.
				double xSwap = xLow;
				xLow = xHigh;
				xHigh = xSwap;
			}

			// start middle of the interval
			double xRoot = 0.5 * (xLow + xHigh);

			// step size given in last iteration
			double dxOld = Math.Abs(xHigh - xLow);

			// step size in current iteration
			double dx  = dxOld;

			// function value of root
			double f = func.ValueDF(xRoot, out fl);// find f of the root (current guess) and store derivative in fl

			// The first test rejects a Newton step that would land outside [xLow, xHigh]. The
			// second rejects one that would not at least halve the step taken before last.
			for (int i = 0; i < MAX_ITER; ++i) 
			{
                // divergence criterion: Is the NR out of the interval ?
                // or newton is not converging quick enough
				if (((xRoot - xHigh) * fl - f) * ((xRoot - xLow) * fl - f) > 0.0 || Math.Abs(2.0 * f) > Math.Abs(dxOld * fl))
				{
					// update old step size
                    dxOld = dx;

					// next iteration is bisection if outside of interval or convergence criteria
					dx = 0.5 * (xHigh - xLow);

					// increment is such that new root is midpoint
					xRoot = xLow + dx;

					// change in root is negligible
					if (xLow == xRoot) return xRoot;
				} 
				else 
				{
					// update step size
                    dxOld = dx;

					// perform Newton-Raphson method
					dx = f / fl;

					// update root
                    double xOld = xRoot;
                    // Comparing with the old value catches a step too small to change a double,
                    // which would otherwise repeat forever.
                    xRoot -= dx;

					// change in root is negligible
					if (xOld == xRoot) return xRoot;
				}

                // convergence criterion: is the stepsize below the limit?
				if (Math.Abs(dx) < xTolerance) 
				{
					// yes -> we have found the root
                    return xRoot;
				}

                // no -> continue our newton search by inc/decreasing the lower/upper boundary
                // also store the new function value, so we can apply convergence criteria in next iteration
                f = func.ValueDF(xRoot, out fl);
                // The iterate replaces the end whose sign it shares, so the bracket shrinks and
                // keeps the sign change. A value of exactly zero replaces xHigh.
                if (f < 0.0)
                {
                    xLow = xRoot;
                }
                else
                {
                    xHigh = xRoot;
                }
            }

            // This is thrown only here, so callers can tell a failure to converge from a bad
            // bracket, which throws ApplicationException.
            throw new NewtonRaphsonConvergenceException(
                string.Format("NewtonRaphson.SafeFindRoot failed: no convergence after {0} iterations", MAX_ITER));
		}
	}

	public class NewtonRaphsonConvergenceException : ApplicationException
	{
		public NewtonRaphsonConvergenceException() {} // empty constructor
		public NewtonRaphsonConvergenceException(string msg) : base(msg) {} //constructor storing string
	}
}
