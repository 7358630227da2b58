/*
 * Evaluates a polynomial whose coefficient list runs from the constant term upward, and scales,
 * compares and hashes such polynomials by their coefficients. The constructors keep the list they
 * are given, so when it is a double[] the Coefficients property returns that same array and edits
 * through either side show in the other. Scaling builds a new array, so the original is left
 * untouched.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class FunctionPolynomial : IFunction
    {
        private IList<double> _coeff;

        public FunctionPolynomial(IList<double> coeff)
        {
            _coeff = coeff;
        }

        public FunctionPolynomial(double[] coeff)
        {
            _coeff = coeff;
        }

        // 
        // IFunction interface
        // 
        
        public double Y(double x)
        {
            // The power of x is carried along instead of recomputed; for coefficients {1, 2, 3} at
            // x = 2 the terms are 1*1 + 2*2 + 3*4 = 17, and an empty list gives 0.
            double result = 0;
            double powerof = 1.0;
            foreach (double coevalue in _coeff)
            {
                result += coevalue * powerof;
                powerof *= x;
            }
            return result;
        }

        public bool IsConstant
        {
            // Only exactly one coefficient counts as constant; an empty list reports false.
            get {return (_coeff.Count == 1);}
        }

        /// <summary>
        /// Only the scalar-on-the-left form exists, and the result is a plain FunctionPolynomial
        /// even when func is a FunctionLinear.
        /// </summary>
        public static FunctionPolynomial operator *(double multiplier, FunctionPolynomial func)
        {
            int count = func._coeff.Count;
            double[] newCoeff = new double[count];
            for (int i=0; i<count; i++)
            {
                newCoeff[i] = multiplier * func._coeff[i];
            }
            return new FunctionPolynomial(newCoeff);
        }

        public double[] Coefficients
        {
            get
            {
                if (_coeff == null)
                {
                    return null;
                }
                // An array is returned as is, so writes by the caller change this function; any
                // other list type is copied.
                if (_coeff is double[])
                {
                    return (double[])_coeff;
                }
                else
                {
                    double[] a = new double[_coeff.Count];
                    _coeff.CopyTo(a,0);
                    return a;
                }
            }
        }

        /// <summary>
        /// Equal is compared just by point-by-point relative difference --- function values are ignored.
        /// Floating point error, 10^{-9} accuracy
        /// All NaN are compared as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            FunctionPolynomial f1 = obj as FunctionPolynomial;
            return Equals(f1);
        }
        public bool Equals(FunctionPolynomial other)
        {
            if(ReferenceEquals(this, other))
            {
                return true;
            }
            if((object)other ==null)
            {
                return false;
            }
            // A null list is treated as length 0, so null and empty coefficient lists compare
            // equal.
            int c1 = _coeff == null ? 0 : _coeff.Count;
            int c2 = other._coeff == null ? 0 : other._coeff.Count;
            if (c1 != c2)
            {
                return false;
            }
            bool equal = true;
            double dMax;
            for (int i = 0; i < c2; i++)
            {
                // The exact check comes first so that two zero coefficients never reach the
                // division by dMax. Relative example: 1.0 against 1.0000000005 differs by about
                // 5e-10 relative, which is under 1e-9, so the coefficients match.
                if (_coeff[i] != other._coeff[i])
                {
                    dMax = Math.Max(Math.Abs(_coeff[i]), Math.Abs(other._coeff[i]));
                    if (Math.Abs(_coeff[i] - other._coeff[i]) / dMax > 0.000000001)
                    {
                        equal = false;
                        break;
                    }
                }
            }
            return equal;
        }

        public static bool operator == (FunctionPolynomial p1, FunctionPolynomial p2)
        {
            // ReferenceEquals also covers both operands being null, which then compare equal.
            if(ReferenceEquals(p1, p2))
            {
                return true;
            }
            if((object)p1==null || (object)p2 ==null)
            {
                return false;
            }
            return p1.Equals(p2);
        }

        public static bool operator != (FunctionPolynomial p1, FunctionPolynomial p2)
        {
            return !(p1 == p2);
        }

        /// <summary>
        /// Sums the coefficient hashes; a null or empty list falls back to the object's identity
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            if(_coeff==null || _coeff.Count ==0)
            {
                return base.GetHashCode();
            }
            int result=0;
            foreach(double coeff in _coeff)
            {
                result += coeff.GetHashCode();
            }
            return result;
        }
    }

}
