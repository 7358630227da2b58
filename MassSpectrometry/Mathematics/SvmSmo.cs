using System;
using System.Collections.Generic;
using System.Linq;

namespace Mathematics
{
	/// <summary>
	/// SVM classifier -- a two-class SVM classifier 
	/// trained with SMO (sequential minimal optimization) algorithm
	/// </summary>
    internal class SvmSmo : SVM
	{
        #region Member Variables
		private double[] m_aAlpha;
		private double[] m_aError;
        private Random m_random;
       
        private double m_dC;
		private double m_dPrecision;
        private double m_normalizationFactor;

        #endregion

        #region Construction and Initialization
		/// <summary>
		/// dPrecision serves both as the KKT tolerance and as the minimum alpha change accepted.
		/// </summary>
		internal SvmSmo(ISVMKernelProvider kp, double dPrecision) : base(kp)
		{
			m_dPrecision = dPrecision;
		}
		public override void Initialize(int iDimension, int iNumVectors)
		{
			base.Initialize(iDimension, iNumVectors);
			m_aAlpha = new double[iNumVectors];
			m_aError = new double[iNumVectors];
		}
		#endregion

        #region IClassifier Members
		public override Classifier2 Clone()
		{
			return new SvmSmo(m_kernel, m_dPrecision);
		}
        #endregion

        #region Train and its helper functions
        public override bool Train(List<double> lstUserParameter)
		{
			// C scales inversely with the training count; for example, fitting degree 1 with 200
			// vectors gives C = 0.5.
			m_dC = 100.0 * lstUserParameter[0] / m_iNumVectors;

			PreMaximizationInitialize();

			bool bConverged = true; // whether the optimization is successfully converged

			int numChanged = 0; 
			for (int outerLoop=0; ; outerLoop ++)
			{
				numChanged = 0; //<-- will change when "TryThisAsFirst" return 1
				for (int i=0; i<m_iNumVectors; i++)
					numChanged += TryThisAsFirst(i);
				if (numChanged == 0) break;
				// Gives up after more than max(5n, 1000) outer sweeps, reporting non-convergence
				// and leaving training scores unset.
				if (outerLoop > 5 * m_iNumVectors && outerLoop > 1000)
				{
					bConverged = false;
					break;
				}
				
				//the following part is not mentioned in the paper.
				//The algorithm will be very inefficient (and wrong) if this part is missing.
				//(When the algorithm cannot succeed in identifying α1 and α2 as described
				//in the paper. Instead of repeat "the First Choice (page 98, left column)",
				//try thebelow pieces of codes. SMO paper didn't mentioned this point. )
				int innerLoop = 0;
				// Repeats over non-bound alphas until none change before returning to a full
				// sweep.
				do
				{
					numChanged = 0;
					for (int i=0; i<m_iNumVectors; i++)
					{
						if (VectorAtBound(i))
							continue;
						numChanged += TryThisAsFirst(i);
					}
					innerLoop ++;
				}while (numChanged != 0);
			}

			if (bConverged)
				// Calculate scores for training vectors
				for (int i = 0; i<m_iNumVectors; i++)
					m_aTrainingScores[i] = m_aVectorClassID[i] + (float)E(i);
			
			
			return bConverged;
		}
		protected override double NormalizationFactor
		{
			get { return m_normalizationFactor; }
		}
        protected virtual double CalculateE(int iIndex)
        {
            CheckKernel();
            // Direct Calculation of the function output
            Vector scaledVector = m_normalizationFactor * m_aTrainingVectors[iIndex];
            // Computes E = w·x - b - y directly from the explicit w, which works only for a linear
            // kernel.
            double dOutput = -m_hyperplane.b - m_aVectorClassID[iIndex];
            for (int i = 0; i < m_iDimension; ++i)
                dOutput += m_hyperplane.w[i] * scaledVector[i];
            return dOutput;
        }
        protected virtual void UpdateW(int i1, int i2, double dYDA2)
        {
            CheckKernel();
            for (int i = 0; i < m_iDimension; ++i)
                m_hyperplane.w[i] += m_normalizationFactor * dYDA2 * (m_aTrainingVectors[i2][i] - m_aTrainingVectors[i1][i]);
        }
        private void CheckKernel()
        {
            // The explicit-w updates assume the inner-product kernel, so any other provider is
            // rejected.
            if (Type.GetType("Mathematics.SVMInnerProductKernel") != m_kernel.GetType())
                throw new Exception("SMO.CalculateE: using wrong kernel provider");
        }
        private int TryThisAsFirst(int iIndex)
        {
            double r1 = m_aVectorClassID[iIndex];
            double a1 = m_aAlpha[iIndex];
            double dE1 = E(iIndex);
            double r1E1 = dE1 * r1;
            // KKT check with tolerance: alpha at C needs y·E >= 0, alpha at 0 needs y·E <= 0, and
            // otherwise y·E must be about 0; a vector that satisfies its condition is skipped.
            if (a1 == m_dC)
            {
                if (r1E1 < m_dPrecision)
                    return 0;
            }
            else if (a1 == 0.0)
            {
                if (r1E1 > -m_dPrecision)
                    return 0;
            }
            else
            {
                if (r1E1 > -m_dPrecision && r1E1 < m_dPrecision)
                    return 0;
            }

            double dE2;
            // Second-choice heuristic: chooses the cached error farthest from E1 to maximize the
            // step, then falls back to scans from a random start.
            int I2 = FoundBestPair(iIndex, dE1, out dE2);
            if (I2 >= 0 && Progress(iIndex, dE1, I2, dE2))
                return 1;
            
			// make a random selection

			int iRandom = m_random.Next(m_iNumVectors);
			
			// Scan over all non-boundary vectors, starting at the random selection
			for (int i = iRandom; i < m_iNumVectors; i++)
			{
				if (i == iIndex || VectorAtBound(i))
					continue;
				if (Progress(iIndex, dE1, i, E(i)))
					return 1;
			}
			// Scan over all non-boundary vectors, before the random selection
			for (int i=0; i < iRandom; i++)
			{
				if (i == iIndex || VectorAtBound(i))
					continue;
				if (Progress(iIndex, dE1, i, E(i)))
					return 1;
			}
			// Scan over all boundary vectors, starting at the random selection
			for (int i = iRandom; i < m_iNumVectors; i++)
			{
				if (i == iIndex || !VectorAtBound(i))
					continue;
				if (Progress(iIndex, dE1, i, E(i)))
					return 1;
			}
			// Scan over all boundary vectors, before the random selection
			for (int i=0; i < iRandom; i++)
			{
				if (i == iIndex || !VectorAtBound(i))
					continue;
				if (Progress(iIndex, dE1, i, E(i)))
					return 1;
			}
			return 0;
		}
		private bool Progress(int i1, double dE1, int i2, double dE2)
		{
			double a1 = m_aAlpha[i1];
			double a2 = m_aAlpha[i2];
			double r1 = m_aVectorClassID[i1];
			double r2 = m_aVectorClassID[i2];
			double s = r1 * r2;
			double L, H;
			// Box bounds for a2 along the constraint line y1·a1 + y2·a2 = const, clipped to [0,
			// C].
			if (s < 0.0)
			{
				L = a2 - a1;
				H = m_dC + L;
			}
			else
			{
				H = a2+a1;
				L = H-m_dC;
			}
			L = L>=0.0? L : 0.0;
			H = H<=m_dC ? H : m_dC;
			if (L==H) return false;
			
			//****************begining of the expensive calculation******************
			// calculate a2 so that it has the maximum Lagragngian Wolfe dual
			// (i.e. the maximum allways for α2)
			double eta = 2.0* m_kernel.K(i1, i2) - m_kernel.K(i1, i1) - m_kernel.K(i2, i2);
			double factor = a2 * eta - r2 * (dE1 - dE2);
			double a2New;
			if (eta < 0.0)
			{ // <-- "Kij>Kii will make |D|=0."
				a2New = factor / eta;
				if (a2New < L)
					a2New = L;
				else if (a2New > H)
					a2New = H;
			}
			else
			{
				double Lobj = 0.5 * eta;
				double Lmax = (-factor + Lobj * L) * L;
				double Hobj = 0.5 * eta;
				double Hmax = (-factor + Hobj * H) * H;
				if (Lmax > Hmax + m_dPrecision)
					a2New = L;
				else if (Hmax > Lmax + m_dPrecision)
					a2New = H;
				else
					return false;
			}
			//*************** end of the expensive calculation ************************

			double deltaA2 = a2New - a2;
			// Rejects relative changes too small to count as progress, which prevents endless tiny
			// updates.
			if (Math.Abs(deltaA2) < m_dPrecision * (a2 + a2New + m_dPrecision))
				return false;

			
			//added after "three weeks of frustration". I 
			// dont know the mathmatical reason yet. but it
			// won't converge if there is not the following three lines. 
			
			if (a2 < m_dPrecision && a2New < m_dPrecision)
				return false;

			double a1New = a1 - s * deltaA2;

            // the original adjustment for $a_i$
            double Eps = m_dPrecision * (a1 + a1New + m_dPrecision);
            // Snaps a1 to 0 or C when it is within tolerance, so VectorAtBound's exact equality
            // tests see it as bound.
            if (a1New < Eps)
                a1New = 0.0;
            else if (a1New > m_dC - Eps)
                a1New = m_dC;
        

			double dYDA2 = r2 * deltaA2;

			double newB;
			// b is taken from whichever new alpha is non-bound, where E must become 0; when both
			// are bound the two estimates are averaged.
			if (a1New > 0.0 && a1New < m_dC)
				newB = dE1 - dYDA2 * (m_kernel.K(i1, i1) - m_kernel.K(i1, i2));
			else if (a2New > 0.0 && a2New < m_dC)
				newB = dE2 - dYDA2 * (m_kernel.K(i1, i2) - m_kernel.K(i2, i2));
			else
				newB = 0.5 * (dE1 + dE2 - dYDA2 * (m_kernel.K(i1, i1) - m_kernel.K(i2, i2)));
			
			m_hyperplane.b += newB;

			if (a1New > 0.0 && a1New < m_dC)
				m_aError[i1] = 0.0;

			if (a2New > 0.0 && a2New < m_dC)
				m_aError[i2] = 0.0;
			
			/*
				- Update the error cache using the new α1 and α2 values:

				- Update the error cache for the other vectors in the training
				  set not at the bound.
			*/
			for (int i=0; i<m_iNumVectors; i++)
			{
				if (i==i1 || i==i2 || VectorAtBound(i))
					continue;
				// Only non-bound errors are cached; bound vectors get E recomputed directly in
				// E().
				m_aError[i] += - dYDA2 * (m_kernel.K(i1, i) - m_kernel.K(i2, i)) - newB;
			}

			UpdateW(i1, i2, dYDA2);

			// (We write a little bit different from the paper but mathmatically the same
			// the paper modified after accepting further change. We write in the style
			// consistant with the paper.)
			m_aAlpha[i1] = a1New; // enhanced readability, might be slower :(
			m_aAlpha[i2] = a2New;

			return true;
		}
		private int FoundBestPair(int i1, double dE1, out double dE2)
		{
			int i2 = -1;
			dE2 = dE1;
			if (dE1 > 0.0)
			{
				// find minimum a(I2)
				for (int i = 0; i < m_iNumVectors; i++)
				{
					if (VectorAtBound(i))
						continue;
					if (dE2 > m_aError[i])
					{
						i2 = i;
						dE2 = m_aError[i];
					}
				}
			}
			else
			{
				// find maximum a(I2)
				for (int i = 0; i < m_iNumVectors; i++)
				{
					if (VectorAtBound(i))
						continue;
					if (dE2 < m_aError[i])
					{
						i2 = i;
						dE2 = m_aError[i];
					}
				}
			}
			return i2;
		}
		
		private double E(int iIndex)
		{
			if (VectorAtBound(iIndex))
				return CalculateE(iIndex);
			return  m_aError[iIndex];
		}
		private bool VectorAtBound(int i)
		{
			return m_aAlpha[i] == 0.0 || m_aAlpha[i] == m_dC;
		}
        private void PreMaximizationInitialize()
        {
            m_kernel.Initialize(m_aTrainingVectors);
            m_normalizationFactor = m_kernel.NormalizationFactor;
            m_hyperplane.Initialize();
            // Fixed seed so the random scan start, and therefore the training result, is
            // reproducible.
            m_random = new Random(0); // this constant seed is for debuging purpose
            int N = m_aAlpha.Length;
            for (int i = 0; i < N; ++i)
            {
                m_aAlpha[i] = 0.0;
                m_aError[i] = 0.0;
            }
        }
		#endregion
	}
}
