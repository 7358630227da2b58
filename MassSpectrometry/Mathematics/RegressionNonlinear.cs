/*
 * Nonlinear least squares by damped Gauss–Newton (Marquardt-style) iteration starting from an
 * initial model vector. Each pass linearizes the model with PartialDerivatives, builds normal
 * equations on the current residuals, and adds damping. The damping also pulls the solution toward
 * the initial model, and only 0.7 of the solved step is applied. The model with the smallest
 * damped objective is kept. The loop stops when the relative change falls below 1% from the third
 * pass on, or when the objective reaches zero; it throws if it runs past 52 passes.
 */
using System;

namespace Mathematics
{
	public abstract class RegressionNonlinear : Regression
	{
		#region constructors

		public RegressionNonlinear(Vector initialMode, int maxIterationCount)
		{
			Initialize(initialMode, maxIterationCount);
		}

		public RegressionNonlinear(ModelSpec userSpe, Vector initialMode, int maxIterationCount) : base (userSpe)
		{
			Initialize(initialMode, maxIterationCount);
		}

		private void Initialize(Vector initialMode, int maxIterationCount)
		{
			m_initialMode = initialMode;
			m_coeff = m_initialMode.Clone();

			// Counts of 1 or less keep the default, leaving the 52-pass limit as the effective
			// bound.
			if(maxIterationCount > 1)
				m_maxIterationCount = maxIterationCount;
		}

		/// <summary>
		/// The coefficient count comes from the initial model, not from the spec.
		/// </summary>
		protected override void InitModelVector(ModelSpec userSpec) {}

		#endregion // constructor

		private const double STEP_DAMPING = 0.7;
		private int m_maxIterationCount = int.MaxValue;
        private Vector m_initialMode;

		#region implementation of abstract functions

		protected override double DoFit(double dampingParam)
		{

			double minMisfit = double.MaxValue;
			double oldMisfitLambda = -1;

			// record for the minimum misfit mode 
			Vector minimumModel = null;

			///////////////////////////////
			//// Marquardt algorithm //////
			///////////////////////////////

			Vector previousDeltaMode = m_coeff - m_initialMode;
			// On a first Fit, previousDeltaMode starts as zero because m_coeff was cloned from the
			// initial model.
			int modeCount = m_coeff.Size;

			for(int iIter = 0; iIter < m_maxIterationCount; iIter ++)
			{
				MatrixSymmetric N = new MatrixSymmetric(modeCount); // normal matrix
				Vector c = new Vector(modeCount);

				#region normal equation

				// normal equation
				foreach(XYPair xypair in m_data)
				{
					Vector A = xypair.m_w * PartialDerivatives(xypair.m_x);	// partial(j) of f(j) with m

					N = (MatrixSymmetric)(N + MatrixSymmetric.NormMatrix(A));

					// Right-hand side: root weight × residual × weighted gradient.
					c = c + xypair.m_w * (xypair.m_y - Prediction(xypair.m_x)) * A;
				}

				// statistics measure
				if(iIter == 0) dampingParam *= N.DiagonalRMS;
				
				#endregion // normal equation

				// The damping was scaled by the diagonal RMS only on the first pass and keeps that
				// value afterwards.
				for(int i = 0; i < modeCount; i ++)
					N[i,i] += dampingParam;

				// Solves (N + λI)·δ = c − λ(m − m0), the linearized minimum of misfit + λ|m −
				// m0|², then moves by 0.7·δ.
				m_coeff = m_coeff +  STEP_DAMPING * N.InverseDot(c - dampingParam * previousDeltaMode);

				previousDeltaMode = m_coeff - m_initialMode;

				// raw power = misfitPower
				double misfitPower = CalclateMisfitPower();
				m_rmsMisfit = Math.Sqrt(misfitPower / m_data.Count);

				// The objective compared across passes includes the penalty for distance from the
				// initial model.
				double currentMisfit = misfitPower + dampingParam * (previousDeltaMode * previousDeltaMode);

				// Tested before the best-model update, so a pass that ends the loop here is never
				// recorded as the best model.
				if(iIter >= 2)
				{
					// double check convergence
					double d = (currentMisfit - oldMisfitLambda)/oldMisfitLambda;
					if(Math.Abs(d) < 0.01f){ break; }
				}

				if( currentMisfit < minMisfit)
				{
					minMisfit = currentMisfit;
					minimumModel = m_coeff.Clone();
				}

				if(minMisfit == 0) {break;}

				oldMisfitLambda = currentMisfit;

				if(iIter > 50) {throw new ApplicationException("dead loop in nonlinear regression");}
			}

			// The coefficients revert to the best recorded model, while the returned RMS misfit
			// belongs to the last pass.
			m_coeff = minimumModel;

			return m_rmsMisfit;
		}

		// data portion with the given model
		protected abstract Vector PartialDerivatives(double x);

		#endregion
	}
}
