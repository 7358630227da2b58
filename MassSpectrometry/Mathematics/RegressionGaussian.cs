/*
 * Gaussian peak model with four coefficients, y = a0·exp(−((x−a1)/a2)²) + a3, fitted by the
 * nonlinear base class. The initial model vector must therefore have four entries.
 * PartialDerivatives supplies the gradient with respect to each coefficient for the linearized
 * steps.
 */
using System;

namespace Mathematics
{
	/// <summary>
	/// y = a0 * exp(-(x - a1)^2/a2/a2) + a3
	/// </summary>
	public class RegressionGaussian : RegressionNonlinear
	{
		#region constructor

		// dynamic model specification
		public RegressionGaussian(ModelSpec userSpe, Vector initialMode, int maxIterationCount) : 
			base (userSpe, initialMode, maxIterationCount)
		{
		}

		// static model specificcation
		public RegressionGaussian(Vector initialMode, int maxIterationCount) : 
			base (initialMode, maxIterationCount)
		{
		}

		#endregion // constructor

		// model specification

		public static ModelSpec ModelSpecification
		{
			get
			{
				// The spec names no parameters; the coefficient count comes from the initial model
				// vector.
				ModelSpec ms = new ModelSpec();
				ms.equation = "y = a0*exp(-(x-a1)^2/a2/a2) + a3";

				return ms;
			}
		}

		#region implementation of abstract functions

		protected override double Prediction(double x)
		{
			// u = (x − a1)/a2, the offset from the peak centre in widths.
			double x_x0_r = (x - m_coeff[1]) / m_coeff[2];

			return m_coeff[0] * Math.Exp(- x_x0_r * x_x0_r) + m_coeff[3];
		}

		protected override Vector PartialDerivatives(double x)
		{
			double x_x0_r = (x - m_coeff[1]) / m_coeff[2];

			double xexp = Math.Exp(- x_x0_r * x_x0_r);

			Vector h = new Vector(4);

			h[0] = xexp;

			// ∂y/∂a1 = a0·e^(−u²)·2u/a2.
			h[1] = m_coeff[0] * xexp * 2 * x_x0_r / m_coeff[2];	// x0

			// ∂y/∂a2 = a0·e^(−u²)·2u²/a2, which is the a1 derivative times u.
			h[2] = h[1] * x_x0_r;

			// The offset a3 enters additively, so its derivative is 1.
			h[3] = 1;

			return h;
		}

		#endregion
	}
}
