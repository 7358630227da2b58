/*
 * Builds normalized cosine weights over irregularly spaced sample positions, for convolving data
 * around a chosen sample. The constructor fixes the window half-width and derives the largest
 * possible window length from the smallest sample spacing. GetTaper scans outward from a centre
 * index and keeps the samples strictly inside the window. samplingX is expected in ascending
 * order.
 */
using System;

namespace Mathematics
{
	/// <summary>
	/// Use a cos function to weigh data (taper may not be periodic)
	/// </summary>
	public class Taper
	{
		private readonly float[] m_samplingX;
		private readonly float m_halfTaperSpan;
		private readonly double m_factor;
		private readonly int m_maxLength;
		
		public Taper(float[] samplingX, float halfTaperSpan)
		{
			m_samplingX = samplingX;
			m_halfTaperSpan = halfTaperSpan;
			m_factor = 0.5 * Math.PI/halfTaperSpan;
            int n = samplingX.Length;
            float m = float.MaxValue;
			for (int i=1; i<n; i++)
			{
				float delta = samplingX[i] - samplingX[i-1];
				m = m <= delta ? m : delta;
			}
			// For example, a half-width of 1 and a smallest spacing of 0.3 give 1 + 2·3 = 7
			// points.
			m_maxLength = 1 + 2 * (int)((halfTaperSpan/m) - float.Epsilon);
		}

		public int MaxTaperLength { get{ return m_maxLength; } }

		/// <summary>
		/// Get taper coefficient for convolution
		/// </summary>
		public float[] GetTaper(int centerIndex, out int taperStartIndex)
		{
			if (m_halfTaperSpan == 0)
			{
				taperStartIndex = centerIndex;
				return new float[]{1f};
			}
			int iMax = m_samplingX.Length-1;
			if (centerIndex < 0 || centerIndex > iMax)
				throw new Exception();
			float fX = m_samplingX[centerIndex];
			float fLow = fX - m_halfTaperSpan;
			int iStart = centerIndex;
			for (; iStart>0; iStart--)
			{
				if (m_samplingX[iStart-1] <= fLow)
					break;
			}
			taperStartIndex = iStart;
			float fHigh = fX + m_halfTaperSpan;
			int iEnd = centerIndex;
			for (; iEnd<iMax; iEnd++)
			{
				if (m_samplingX[iEnd+1] >= fHigh)
					break;
			}
			int iLength = iEnd - iStart + 1;
			float[] aTaper = new float[iLength];
			float fSum = 0f;
			for (int i=iStart; i<=iEnd; i++)
			{
				double v = (m_samplingX[i]-fX) * m_factor;
				float f = (float)Math.Cos(v);
				fSum += f;
				aTaper[i-iStart] = f;
			}
			// Worked example: samples at 0, 0.5, 1, 1.5 and 2, with centre 1 and half-width 1,
			// keep only 0.5, 1 and 1.5, because the end samples lie on the window edges. Their
			// cosines are 0.707, 1 and 0.707, which normalize to about 0.29, 0.41 and 0.29.
			for (int i=0; i<iLength; i++)
				aTaper[i] /= fSum;
			return aTaper;
			
		}

	}
	
}
