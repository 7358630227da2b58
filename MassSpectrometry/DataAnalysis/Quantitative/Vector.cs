using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// The <c>Vector</c> class represents a one-dimensional numerical vector and
	/// supports mathematical operations typical for vectors.
	/// </summary>
	public class Vector
	{
		#region Fields

		private double[]	m_elements;

		#endregion

		#region Constructor(s)

		/// <summary>
		/// Creates a vector with initial elements set to 0.0.
		/// </summary>
		/// <param name="length"></param>
		public Vector(int length)
		{
			// Elements are zero-based, unlike the one-based Simplex tableau.
			m_elements = new double[length];
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="a"></param>
		public Vector(double[] a)
		{
			// Copies the array, so later changes to the caller's array do not affect this vector.
			m_elements = new double[a.Length];
			Array.Copy(a, m_elements, a.Length);
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="a"></param>
		public Vector(Vector a)
		{
			m_elements = new double[a.Length];
			Array.Copy(a.m_elements, m_elements, a.Length);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Vector length
		/// </summary>
		public int Length
		{
			get
			{
				return m_elements.Length;
			}
		}

		/// <summary>
		/// Indexer property maps directly onto the vector elements
		/// </summary>
		public double this[int index]
		{
			get
			{
				return m_elements[index];
			}
			set
			{
				m_elements[index] = value;
			}
		}

		#endregion

		#region Static methods

		/// <summary>
		/// Produces a vector of a given length, which has "1" at a given index
		/// and zeroes elsewhere.
		/// </summary>
		/// <param name="length">Vector length</param>
		/// <param name="index">Index of "1"</param>
		/// <returns></returns>
		public static Vector UnitVector(int length,int index)
		{
			Vector result = new Vector(length);
			result[index] = 1.0;
			return result;
		}

		#endregion

		#region Operators

		/// <summary>
		/// Vector sum
		/// </summary>
        public static Vector operator +(Vector a, Vector b)
		{
			ValidateEqualSize(a,b);
			Vector sum = new Vector(a.Length);
			for(int i=0;i<a.Length;i++)
			{
				sum[i] = a[i]+b[i];
			}
			return sum;
		}

		/// <summary>
		/// Vector difference
		/// </summary>
        public static Vector operator -(Vector a, Vector b)
		{
			ValidateEqualSize(a,b);
			Vector diff = new Vector(a.Length);
			for(int i=0;i<a.Length;i++)
			{
				diff[i] = a[i]-b[i];
			}
			return diff;
		}

		/// <summary>
		/// Vector dot product
		/// </summary>
        public static double operator *(Vector a, Vector b)
		{
			ValidateEqualSize(a,b);
			double sum = 0;
			for(int i=0;i<a.Length;i++)
			{
				sum+=a[i]*b[i];
			}
			return sum;
		}

		/// <summary>
		/// Multiply vector by a constant
		/// </summary>
        public static Vector operator *(double f, Vector a)
		{
			Vector ret = new Vector(a);
			for(int i=0;i<a.Length;i++)
			{
				// Works on a copy; the operand vector is never changed.
				ret[i]*=f;
			}
			return ret;
		}

		/// <summary>
		/// Multiply vector by a constant
		/// </summary>
        public static Vector operator *(Vector a, double f)
		{
			return f * a;
		}

		/// <summary>
		/// Divide vector by a constant
		/// </summary>
        public static Vector operator /(Vector a, double f)
		{
			Vector ret = new Vector(a);
			for(int i=0;i<a.Length;i++)
			{
				// Dividing by zero gives infinities or NaN rather than an exception.
				ret[i]/=f;
			}
			return ret;
		}

		#endregion

		#region Validation

		/// <summary>
		/// Validate that two vectors are of the same size
		/// </summary>
		/// <param name="a"></param>
		/// <param name="b"></param>
		private static void ValidateEqualSize(Vector a, Vector b)
		{
			// Throws a bare ArgumentException with no message when the lengths differ.
			if (a.Length != b.Length)
				throw new System.ArgumentException();
			return;
		}

		#endregion
	}
}
