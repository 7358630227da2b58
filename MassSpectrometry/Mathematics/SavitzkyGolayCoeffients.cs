/*
 * Computes Savitzky–Golay smoothing weights and caches them per (degree, left count, right count).
 * For a window at positions −nL..nR, a degree-M polynomial is fitted by least squares, and each
 * point's weight is its contribution to the fitted value at position 0. The cache is static and
 * guarded by a lock. Callers receive the cached array itself, so any change they make to it
 * carries into later calls with the same key.
 */
using System;
using System.Collections.Generic;

namespace Mathematics
{
	public class SavitzkyGolayCoeffients
	{
		#region nested type

		/// <summary>
		/// Dictionary key; equality compares all three fields, and the hash is their sum.
		/// </summary>
		private struct CoefficientID
		{
			private byte m_m;
			private short m_nL;
			private short m_nR;
			
			public CoefficientID(byte m, short nL, short nR)
			{
				m_m = m;	m_nL = nL;	m_nR = nR;
			}
			
			public override bool Equals(object obj)
			{
				if(!(obj is CoefficientID)) return false;

				return this.Equals((CoefficientID)obj);
			}

			public bool Equals(CoefficientID id)
			{
				return m_m == id.m_m && m_nL == id.m_nL && m_nR == id.m_nR;
			}
			
			public override int GetHashCode()
			{
				return m_m.GetHashCode() + m_nL.GetHashCode() + m_nR.GetHashCode();
			}
		}
	

		#endregion // nested type
	
		static Dictionary<CoefficientID, float []> m_table = new Dictionary<CoefficientID,float[]>();
		
		public static float [] GetCoefficients(byte polynomialDegree, short pointCountOnLeft, short pointCountOnRight)
		{
			// A degree-M fit needs at least M+1 points, which means nL + nR >= M.
			if(pointCountOnLeft + pointCountOnRight < polynomialDegree)
			{
				throw new Exception();
			}

			CoefficientID coeffID = new CoefficientID(polynomialDegree, pointCountOnLeft, pointCountOnRight);
			float [] ret = null;
			
			// The lock covers both the lookup and the insertion, so concurrent callers never add
			// the same key twice.
			lock(m_table)
			{
				if( m_table.ContainsKey(coeffID) )
				{
					ret = m_table[coeffID];
				}
				else
				{
					ret = CalculateCoefficients(polynomialDegree, pointCountOnLeft, pointCountOnRight);
					m_table.Add(coeffID, ret);
				}
			}
			
			return ret;
		}
		
		private static float [] CalculateCoefficients(byte M, short nL, short nR)	// low pass
		{
			// normal matrix
			MatrixSymmetric ACoefficients = new MatrixSymmetric(M + 1);
			
			int iNumOfPoints = nL + nR + 1;
			
			double [] xisToPowerOfJK = new double [iNumOfPoints];
			
			// initialize
			for(int iID = 0; iID < iNumOfPoints;	iID ++)
				xisToPowerOfJK[iID] = 1;
			
			// The normal-matrix entry (p,q) is Σz^(p+q) over the window, so each sum over z^k
			// fills all cells with p + q = k. Starting p at (k+1)/2 keeps p ≥ q. Example: M = 1
			// and nL = nR = 1 give [0,0] = 3, [1,0] = 0 and [1,1] = 2.
			for(int k = 0; k <= 2 * M; k ++)
			{
				double sum = 0;
				for(int iID = 0; iID < iNumOfPoints; iID ++)
				{
					sum += xisToPowerOfJK[iID];
				}
				
				int testBound = M <= k ? M : k;
				
				for(int p = (k + 1) / 2; p <= testBound; p ++)
				{
					ACoefficients[p,k - p] = sum;
				}
				
				// Stopping here skips computing powers beyond 2M.
				if( k == 2 * M) break;
				
				for(int iID = 0; iID < iNumOfPoints;iID ++)
				{
					// Entry iID holds z^k for window position z = iID − nL.
					xisToPowerOfJK[iID] *= iID - nL;
				}
			}
			

			// Row 0 of the inverse maps the sums Σz^j·y_z to the fitted constant term, which is
			// the smoothed value at z = 0.
			MatrixSquare ACoefficientsInv = !(MatrixSquare)ACoefficients;
			
			// extract a_i each
			double [] a_is = new double[M + 1];
			for(int i = 0; i <= M; i ++)
				a_is[i] = ACoefficientsInv[0,i];
			
			// calculate weight for each data point
			float [] weights = new float[iNumOfPoints];
			
			// Weight at z = Σ_j inv[0,j]·z^j. Continuing the example, row 0 is (1/3, 0), giving
			// weights (1/3, 1/3, 1/3).
			for(int z = - nL; z <= nR; z ++)
			{
				double sum = 0;
				double xToi = 1;
				for(int j = 0; j <= M; j ++)
				{
					sum += a_is[j] * xToi;
					
					xToi *= z;
				}
				
				// z is shifted by nL so the leftmost point lands at index 0.
				weights[z + nL] = (float)sum;
			}
			
			return weights;
		}
		
	}
}
