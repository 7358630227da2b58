using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Utilities for dealing with interesting numbers
	/// </summary>
	public class NumbersUtil
	{
		/// <summary>
		/// Find Greatest Common Divisor of two numbers. Euclid's algorithm.
		/// </summary>
		public static int FindGreatestCommonDivisor(int a, int b)
		{
			// Negating int.MinValue leaves it negative, so that input gives a negative or wrong
			// result.
			if (a < 0) a = -a;
			if (b < 0) b = -b;

			// The larger value is moved into a, so the zero check below only needs to look at b.
			// GCD(x, 0) is x, and GCD(0, 0) is 0.
			if (a < b)
			{
				int tmp = a;
				a = b;
				b = tmp;
			}

			if (b == 0)
			{
				return a;
			}

			int remainder;
			// Example: for 48 and 18, the remainders are 12, 6 and then 0, so the result is 6.
			while ((remainder = a % b) != 0)
			{
				a = b;
				b = remainder;
			}

			return b;
		}

		/// <summary>
		/// Find Greatest Common Divisor of two numbers. Stein's algorithm
		/// or the binary GCD algorithm
		/// </summary>
		public static int FindBinaryGreatestCommonDivisor(int a, int b)
		{
			// GCD(0, v) == v; GCD(u, 0) == u; GCD(0, 0) == 0 
			if (a < 0) a = -a;
			// int.MinValue stays negative after negation, the same as in the Euclid version.
			if (b < 0) b = -b;

			if (a == 0) return b;
			if (b == 0) return a;

			// total power of two in each factor
			int powerOfTwo = 0;

			// while a and b are both even
			while (((a | b) & 1) == 0)
			{
				a >>= 1;
				b >>= 1;

				++powerOfTwo;
			}

			while (a != b)
			{
				if ((a & 1) == 0)
				{
					// cast out remaining 2's in a
					a >>= 1;
				}
				else if ((b & 1) == 0)
				{
					// cast out remaining 2's in b
					b >>= 1;
				}
				// a and b are both odd, so their difference is even
				else if (a > b)
				{
					// The difference of two odd values is even, so halving it keeps the same odd
					// GCD.
					a = (a - b) >> 1;
				}
				else
				{
					b = (b - a) >> 1;
				} 
			}

			// restore common factors of 2
			return a << powerOfTwo;
		}

		/// <summary>
		/// Find the nearest rational number fraction p/q to a with
		/// p and q integers and a accurate to given precision
		/// </summary>
		public static double FindNearestRationalNumber(double a, double precision, out int p, out int q)
		{
			// A negative input is solved on its absolute value, and then the signs of p and the
			// result are flipped.
			if (a < 0.0)
			{
				double rval = FindNearestRationalNumber(-a, precision, out p, out q);
				p = -p;
				return -rval;
			}

			// Only the fractional part is searched; the integer part is added back into p. For
			// example, 2.5 gives 1/2, so p becomes 1 + 2*2 = 5, q is 2, and the result is 2.5.
			if (a > 1.0)
			{
				double d = Math.Floor(a);
				double r = a - d;	// offset smaller
				double remain = FindNearestRationalNumber(r, precision, out p, out q);
				p += (int)d * q;
				return d + remain;
			}

			// A value smaller than the precision rounds to 0/1.
			if (a < precision)
			{
				p = 0;
				q = 1;
				return 0;
			}

			p = 0;
			// Denominators are tried up to one past 1 / (2*precision). For example, precision
			// 0.01 tries q from 1 to 51. If none fits within the precision, the result
			// is p = q = 0 with a return of 0.
			int qLimit = (int)Math.Floor(1.0 / (2.0 * precision)) + 2;
			q = 1;
			while (q < qLimit)
			{
				p = (int)Math.Round(a * q);
				if (p > 0)
				{
					double test = (double)p / q;
					double rDiff = a - test;
					if (Math.Abs(rDiff) < precision)
					{
						return test;
					}
				}
				q++;
			}

			// not found
			p = q = 0;
			return 0;
		}

		/// <summary>
		/// Approximates a and b as fractions and returns the largest rational that divides both.
		/// For example, 0.5 and 0.75 give 1/2 and 3/4, and the result is 1/4.
		/// </summary>
		public static double FindRationalGCD(double a, double b, double precision,
											 out int p, out int q)
		{
			int aP, aQ, bP, bQ;
			double aQuot = FindNearestRationalNumber(a, precision, out aP, out aQ);
			double bQuot = FindNearestRationalNumber(b, precision, out bP, out bQ);
			// If either value cannot be approximated, p = q = 0 and the result is 0.
			if (aQ != 0 && bQ != 0)
			{
				// This cross-multiplies onto the common denominator aQ*bQ. The products can
				// overflow int when the denominators are large.
				p = FindGreatestCommonDivisor(aP * bQ, bP * aQ);
				q = aQ * bQ;
				int gcFactor = FindGreatestCommonDivisor(p, q);
				if (gcFactor > 1)
				{
					p = p / gcFactor;
					q = q / gcFactor;
				}
				return (double)p / q;
			}
			p = q = 0;
			return 0.0;
		}
	}
}
