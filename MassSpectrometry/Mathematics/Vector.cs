/*
 * Holds a dense double array addressed through an offset index, so element i lives at _data[i -
 * IndexStart], and provides arithmetic on it. The dot product, addition, subtraction, division,
 * correlation and distance first require both vectors to share IndexStart and Size through
 * IsInSameSpace, and throw ApplicationException otherwise. Every operation that returns a Vector
 * creates a new one in the input's index space, so callers' operands are left unchanged.
 */
using System;

namespace Mathematics
{
	public sealed class Vector
	{
		private double[] _data;
		/// <summary>
		/// Offset subtracted from every public index; the single-argument constructor leaves it 0.
		/// For new Vector(3, 5) the valid indices are 5, 6 and 7.
		/// </summary>
		private int _indexStart;

		public Vector(int size)
		{
			_data = new double[size];
		}
		public Vector(int size, int indexStart)
		{
			_data = new double[size];
			_indexStart = indexStart;
		}
		public int IndexStart { get { return _indexStart; } }
		public int Size { get { return _data.Length; } }
		public double this[int index]
		{
			get { return _data[index - _indexStart]; }
			set { _data[index - _indexStart] = value; }
		}
		/// <summary>
		/// Write-only: assigning a value fills every element with it.
		/// </summary>
		public double AllElements { set { for (int i = _data.Length, j = 0; j < i; j++) { _data[j] = value; } } }

		public Vector Clone()
		{
			Vector ret = new Vector(_data.Length, _indexStart);
			for (int i = 0; i < _data.Length; i++)
				ret._data[i] = _data[i];
			return ret;
		}
		/// <summary>
		/// Scales to unit Euclidean length in place: for [3, 4] the norm is 5, giving [0.6, 0.8].
		/// </summary>
		public void Normalize()
		{
			double sumOfSquare = 0;
			foreach (double d in _data)
			{
				double x = (double) d;
				sumOfSquare += x * x;
			}
			sumOfSquare = Math.Sqrt(sumOfSquare);
			for (int i = _data.Length, j = 0; j < i; j++)
			{
				_data[j] /= sumOfSquare;
			}
		}
		public static Vector operator *(double factor, Vector v0)
		{
			Vector ret = new Vector(v0.Size, v0.IndexStart);
			int end = v0.IndexStart + v0.Size - 1;
			for (int i = v0.IndexStart; i <= end; i++)
			{
				ret[i] = v0[i] * factor;
			}
			return ret;
		}
		public bool IsInSameSpace(Vector v)
		{
			return (_indexStart == v._indexStart && this.Size == v.Size);
		}
		/// <summary>
		/// Dot product: the sum of products of the elements sharing an index.
		/// </summary>
		public static double operator *(Vector v1, Vector v2)
		{
			if (!v1.IsInSameSpace(v2)) throw new ApplicationException("incompatible vectors can not be multilied");
			double ret = 0;
			int end = v1.IndexStart + v1.Size - 1;
			for (int i = v1.IndexStart; i <= end; i++)
			{
				ret += v1[i] * v2[i];
			}
			return ret;
		}
		/// <summary>
		/// Dot product divided by the product of both norms, without subtracting means, so it is
		/// the cosine of the angle between the vectors; for [1, 0] and [1, 1] it is 1/√2 ≈ 0.707.
		/// Returns 0 when either vector is all zero.
		/// </summary>
		public double CorelationCoefficient(Vector v)
		{
			if (!IsInSameSpace(v)) throw new ApplicationException("incompatible vectors");
			double sumOfSquare1 = 0, sumOfSquare2 = 0;
			double ret = 0;
			int end = v.IndexStart + v.Size - 1;
			for (int i = v.IndexStart; i <= end; i++)
			{
				double value1 = this[i], value2 = v[i];
				sumOfSquare1 += value1 * value1;
				sumOfSquare2 += value2 * value2;
				ret += value1 * value2;
			}
			if (sumOfSquare1 == 0 || sumOfSquare2 == 0) return 0;
			return ret / Math.Sqrt(sumOfSquare1 * sumOfSquare2);
		}
		public static Vector operator +(Vector v1, Vector v2)
		{
			if (!v1.IsInSameSpace(v2)) throw new ApplicationException("incompatible vectors can not be added");
			Vector ret = new Vector(v1.Size, v1.IndexStart);
			int end = v1.Size - 1 + v1.IndexStart;
			for (int i = v1.IndexStart; i <= end; i++)
			{
				ret[i] = v1[i] + v2[i];
			}
			return ret;
		}
		public static Vector operator -(Vector v1, Vector v2)
		{
			if (!v1.IsInSameSpace(v2)) throw new ApplicationException("incompatible vectors can not be added");
			Vector ret = new Vector(v1.Size, v1.IndexStart);
			int end = v1.Size - 1 + v1.IndexStart;
			for (int i = v1.IndexStart; i <= end; i++)
			{
				ret[i] = v1[i] - v2[i];
			}
			return ret;
		}
		public static Vector MemberwiseDivide(Vector v1, Vector v2)
		{
			if (!v1.IsInSameSpace(v2))
			{
				throw new ApplicationException("incompitable vectors");
			}
			Vector ret = new Vector(v1.Size, v1.IndexStart);
			int end = v1.Size - 1 + v1.IndexStart;
			for (int i = v1.IndexStart; i <= end; i++)
			{
				ret[i] = v1[i] / v2[i];
			}
			return ret;
		}
		/// <summary>
		/// Euclidean distance: from [0, 0] to [3, 4] it is 5.
		/// </summary>
		public static double Distance(Vector v1, Vector v2)
		{
			if (!v1.IsInSameSpace(v2)) throw new ApplicationException("incompatible vectors");
			double ret = 0;
			int end = v1.Size - 1 + v1.IndexStart;
			for (int i = v1.IndexStart; i <= end; i++)
			{
				double temp = v1[i] - v2[i];
				ret += temp * temp;
			}
			return Math.Sqrt(ret);
		}
		/// <summary>
		/// Applies mapper[i] to the i-th stored element, pairing functions with positions counted
		/// from zero whatever IndexStart is; the mapper count must equal Size or a plain Exception
		/// is thrown.
		/// </summary>
		public static Vector Mapping(Vector input, Agilent.MassSpectrometry.DataAnalysis.IFunction[] mapper)
		{
			int dimNum = input.Size;
			if (dimNum != mapper.Length)
				throw new Exception("Vector.Mapping: wrong parameters");

			Vector ret = new Vector(dimNum, input.IndexStart);
			for (int i = 0; i < dimNum; i++)
			{
				ret._data[i] = (double)mapper[i].Y(input._data[i]);
			}
			return ret;
		}
	}
}
