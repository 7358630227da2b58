/*
 * Restricts a polynomial to at most two coefficients, constant term first, and reports whether its
 * slope is positive.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class FunctionLinear : FunctionPolynomial
    {
        public FunctionLinear(IList<double> coefficients)
            : base(coefficients)
        {
            // The base constructor has already stored the list, so the count check runs on the
            // stored coefficients; three or more throws.
            if (coefficients.Count > 2)
            {
                throw new Exception();
            }
        }

        public bool IsStrictlyAsceding
        {
            get
            {
                double[] _c = this.Coefficients;
                if (_c.Length == 1)
                {
                    return false;
                }
                // Index 1 is the slope, because Y adds c[1]*x.
                return _c[1] > 0;
            }
        }
    }
}
