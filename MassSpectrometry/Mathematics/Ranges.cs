/*
 * Immutable closed intervals of doubles and of ints, providing containment, equality, intersection
 * (&), union of overlapping ranges (|) and a covering hull (Expands). The constructors throw when
 * min > max. An empty intersection or a disjoint union returns the range (0,0), which cannot be
 * told apart from a genuine [0,0].
 */
using System;

namespace Mathematics
{
	#region ranges

	public struct RangeDouble		// this may cannot be inerited
	{
		private readonly double m_min;
		private readonly double m_max;

		public RangeDouble(double iMin, double iMax)
		{
			if (iMin > iMax){throw new Exception("min is larger than max");}

			m_min = iMin;
			m_max = iMax;
		}

		public bool Includes(RangeDouble r)
		{
			// Containment is inclusive at both ends; a range includes itself.
			return r.Min >= m_min && r.Max <= m_max ? true : false;
		}

		public bool Includes(double d)
		{
			return d >= m_min && d <= m_max ? true : false;
		}

		public static bool operator == (RangeDouble r1, RangeDouble r2)
		{
			return r1.m_min == r2.m_min && r1.m_max == r2.m_max;
		}

		public static bool operator != (RangeDouble r1, RangeDouble r2)
		{
			return !(r1 == r2);
		}

		public override bool Equals(object obj)
		{
			return this == (RangeDouble)(obj);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// The intersection runs from the larger min to the smaller max: [1,5] &amp; [3,8] = [3,5],
		/// while [1,2] &amp; [3,4] gives (0,0).
		/// </summary>
		public static RangeDouble operator & (RangeDouble r1, RangeDouble r2)
		{
			double min = r1.m_min >= r2.m_min ? r1.m_min : r2.m_min;
			double max = r1.m_max <= r2.m_max ? r1.m_max : r2.m_max;

			if(min <= max)
				return new RangeDouble(min, max);
			else
				return new RangeDouble(0, 0);
		}

		public static RangeDouble operator | (RangeDouble r1, RangeDouble r2)
		{
			// Ranges that only touch count as overlapping: [1,3] | [3,6] = [1,6].
			if (r1.m_max < r2.m_min || r1.m_min > r2.m_max )
			{
				return new RangeDouble(0, 0);
			}
			else
			{
				return Expands(r1, r2);
			}
		}

		/// <summary>
		/// Covers both ranges even across a gap: [1,2] and [5,6] give [1,6].
		/// </summary>
		public static RangeDouble Expands(RangeDouble r1, RangeDouble r2)
		{
			double min = r1.m_min <= r2.m_min ? r1.m_min : r2.m_min;
			double max = r1.m_max >= r2.m_max ? r1.m_max : r2.m_max;
			return new RangeDouble(min, max);
		}

		public double Span {get {return m_max - m_min;}}
		public double Min{ get{return m_min;}}
		public double Max{ get{return m_max;}}
		public double Mid{ get{return (m_min + m_max) / 2.0;}}
	}


	public struct RangeInt		// this may cannot be inerited
	{
		private readonly int m_min;
		private readonly int m_max;

		/// <summary>
		/// A sentinel range whose min and max are both int.MinValue.
		/// </summary>
		public static RangeInt InvalidValue{get{return new RangeInt(int.MinValue, int.MinValue);}}

		public RangeInt(int iMin, int iMax)
		{
			if (iMin > iMax){throw new Exception("min is larger than max");}

			m_min = iMin;
			m_max = iMax;
		}

		public bool Includes(RangeInt r)
		{
			return r.Min >= m_min && r.Max <= m_max ? true : false;
		}

		public bool Includes(int i)
		{
			return i >= m_min && i <= m_max ? true : false;
		}

		public static bool operator == (RangeInt r1, RangeInt r2)
		{
			return r1.m_min == r2.m_min && r1.m_max == r2.m_max;
		}

		public static bool operator != (RangeInt r1, RangeInt r2)
		{
			return !(r1 == r2);
		}

		public override bool Equals(object obj)
		{
			return this == (RangeInt)(obj);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static RangeInt operator & (RangeInt r1, RangeInt r2)
		{
			int min = r1.m_min >= r2.m_min ? r1.m_min : r2.m_min;
			int max = r1.m_max <= r2.m_max ? r1.m_max : r2.m_max;

			if(min <= max)
				return new RangeInt(min, max);
			else
				return new RangeInt(0, 0);
		}

		public static RangeInt operator | (RangeInt r1, RangeInt r2)
		{
			if (r1.m_max < r2.m_min || r1.m_min > r2.m_max )
			{
				return new RangeInt(0, 0);
			}
			else
			{
				return Expands(r1, r2);
			}
		}

		public static RangeInt Expands(RangeInt r1, RangeInt r2)
		{
			int min = r1.m_min <= r2.m_min ? r1.m_min : r2.m_min;
			int max = r1.m_max >= r2.m_max ? r1.m_max : r2.m_max;
			return new RangeInt(min, max);
		}

		/// <summary>
		/// Counts the integers in the range inclusively, so [3,5] has span 3, while the double
		/// range [3,5] has span 2.
		/// </summary>
		public int Span {get {return m_max - m_min + 1;}}
		public int Min{ get{return m_min;}}
		public int Max{ get{return m_max;}}
		/// <summary>
		/// Integer division truncates toward zero: [2,5] gives 3 and [−5,−2] gives −3.
		/// </summary>
		public int Mid{ get{return (m_min + m_max) / 2;}}
	}

	#endregion // ranges
}
