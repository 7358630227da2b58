/*
 * Maps flight time to m/z with a polynomial in time, and maps m/z back to time by Newton
 * iteration. Inside the calibrated time window the full coefficients apply. Below or above it, a
 * quadratic made of the first three coefficients is used, with its constant term shifted in Create
 * so that it matches the full polynomial at that window edge. GetMZ and Derivative choose the
 * coefficient set by time, while GetTime chooses it by the m/z values of the window edges.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Mathematics;

namespace BasicTypes
{
    public class TOFCalib
    {
        public static RangeDouble GetCalibreatedRange(SpectrumSetMetadata metadata)
        {
            // A non-positive maximum means no upper limit; Create treats any maximum of 1e12 or
            // more as unbounded.
            double maxTime = metadata.MaxCalibratedTimeRangeInNS > 0 ? metadata.MaxCalibratedTimeRangeInNS : float.MaxValue;
            return new RangeDouble(metadata.MinCalibratedTimeRangeInNS, maxTime);
        }

        public TOFCalib(double[] polynomialCoeff, double minCalibratedTime, double maxCalibratedTime)
        {
            Create(polynomialCoeff, minCalibratedTime, maxCalibratedTime);
        }

        public TOFCalib Clone()
        {
            // The coefficient array is copied, so the clone shares no state; its edge quadratics
            // are rebuilt by the constructor.
            double[] coeff = (double[])m_polynomialCoeff.Clone();
            TOFCalib c = new TOFCalib(coeff, m_minCalibratedTime, m_maxCalibratedTime);
            return c;
        }

        public double GetMZ(double t)
        {
            double[] coeff = GetCoeffForTime(t);
            return GetMZ(t, coeff);
        }

        /// <summary>
        /// coeff[i] multiplies t to the power i. Example: {1, 2, 3} at t = 2 gives 3, then 3*2+2 =
        /// 8, then 8*2+1 = 17.
        /// </summary>
        private static double GetMZ(double t, double[] coeff)
        {
            int numCoeffs = coeff.Length;
            double mz = 0;
            for (int ord = numCoeffs - 1; ord >= 0; ord--) // Horner's method of polynomial evaluation
            {
                mz = mz * t + coeff[ord];
            }
            return mz;
        }

        public double[] Coeffiecients
        {
            get { return m_polynomialCoeff; }
        }

        /// <summary>
        /// Inverts the calibration by Newton iteration from a quadratic root guess, stopping when
        /// the relative m/z error is below 1e-6. Without convergence within 100 steps, as for zero
        /// m/z or a negative discriminant, the time is NaN.
        /// </summary>
        public double GetTime(double mz)
        {
            // simple quadratic formula to find the time
            double[] poly = m_polynomialCoeff;
            // The starting guess uses the quadratic that holds in the region where this m/z falls.
            if (mz < _minCalibratedMZ)
            {
                poly = _polynomialCoeffBeforeMin;
            }
            else if (mz > _maxCalibratedMZ) 
            {
                poly = _polynomialCoeffAfterMax;
            }

            double a = poly[2];
            double b = poly[1];
            double c = poly[0] - mz;

            const double nsMultiplier = 1.0;
            // Positive root of a*t*t + b*t + (c0 - mz) = 0; for a = 1, b = 0, c0 = 0 and mz = 16,
            // the guess is 4.
            double t = ((Math.Sqrt(b * b - 4* a * c) - b) / (2 * a)); // guess where we are about to break into a + root
            const double tolerancePpm = 1e-6;
            for (int iteration = 0; ; iteration++)
            {
                double mzAtT = GetMZ(t);
                double dmzPpm = mzAtT - mz;
                if (Math.Abs(dmzPpm / mz) < tolerancePpm) // search in ppm tolerance
                {
                    break;
                }
                if (iteration == 100)
                {
                    return double.NaN;
                }

                // Newton step. Derivative picks its coefficients by t, so a step across a window
                // edge switches to that edge's quadratic.
                t = t - dmzPpm / Derivative(t);
            }


            return t * nsMultiplier;
        }

        private void Create(double[] polynomialCoeff, double minCalibratedTime, double maxCalibratedTime)
        {
            this.m_polynomialCoeff = polynomialCoeff;
            this.m_minCalibratedTime = minCalibratedTime;
            this.m_maxCalibratedTime = maxCalibratedTime;

            this._minCalibratedMZ = GetMZ(this.m_minCalibratedTime, this.m_polynomialCoeff);
            // At 1e12 or beyond, the maximum m/z becomes double.MaxValue, so GetTime never chooses
            // the after-max quadratic.
            if (this.m_maxCalibratedTime < 1e12)
            {
                this._maxCalibratedMZ = GetMZ(this.m_maxCalibratedTime, this.m_polynomialCoeff);
            }
            else
            {
                this._maxCalibratedMZ = double.MaxValue;
            }

            int count = this.m_polynomialCoeff.Length;
            double tn1 = 1, tn2 = 1;
            int ord;
            // Needs at least three coefficients. After this loop, tn1 and tn2 hold the edge times
            // cubed, ready for the terms above degree two.
            for (ord = 0; ord <= BasicMaxDegree; ord++)
            {
                this._polynomialCoeffBeforeMin[ord] = this.m_polynomialCoeff[ord];
                this._polynomialCoeffAfterMax[ord] = this.m_polynomialCoeff[ord];
                tn1 *= this.m_minCalibratedTime;
                tn2 *= this.m_maxCalibratedTime;
            }
            double pre = 0, post = 0;
            for (int i = ord; i < count; i++)
            {
                pre += tn1 * this.m_polynomialCoeff[i];
                post += tn2 * this.m_polynomialCoeff[i];
                tn1 *= this.m_minCalibratedTime;
                tn2 *= this.m_maxCalibratedTime;
            }
            // Folding the higher terms, evaluated at the edge, into the constant keeps both curves
            // equal there: {1, 2, 3, 4} with minimum time 1 gives {5, 2, 3}, and both give 10 at t
            // = 1.
            this._polynomialCoeffBeforeMin[0] += pre;
            this._polynomialCoeffAfterMax[0] += post;
        }

        private double[] _polynomialCoeffBeforeMin = new double[3];
        private double[] _polynomialCoeffAfterMax = new double[3];
        private const int BasicMaxDegree = 2;
        protected double[] m_polynomialCoeff; // for time to mz function
        protected double m_minCalibratedTime;
        protected double m_maxCalibratedTime;

        private double _minCalibratedMZ, _maxCalibratedMZ;

        private double[] GetCoeffForTime(double t)
        {
            double[] poly = this.m_polynomialCoeff;
            if (t < this.m_minCalibratedTime)
            {
                poly = this._polynomialCoeffBeforeMin;
            }
            else if (t > this.m_maxCalibratedTime)
            {
                poly = this._polynomialCoeffAfterMax;
            }
            return poly;
        }
        /// <summary>
        /// Sums i * coeff[i] * t^(i-1); for {1, 2, 3} at t = 2 that is 2 + 2*3*2 = 14.
        /// </summary>
        public double Derivative(double t)
        {
            double[] poly = GetCoeffForTime(t);
            int count = poly.Length;
            double d = poly[1];
            double tn1 = t;
            for (int ord = 2; ord < count; ord++)
            {
                d += tn1 * poly[ord] * ord;
                tn1 *= t;
            }
            return d;
        }
    }
}
