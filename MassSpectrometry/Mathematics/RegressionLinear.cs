/*
 * Least squares for models that are linear in their coefficients. A subclass supplies a basis
 * vector for each x, and the prediction is that vector's dot product with the coefficients. DoFit
 * accumulates the weighted normal matrix and right-hand side, adds diagonal damping, and solves
 * with the Cholesky-based InverseDot. RegressionPolynomial uses the powers x^N1 through x^N2.
 * RegressionLegPoly uses Legendre polynomials of x mapped onto [−1,1] from the observed x range.
 */
using System;

namespace Mathematics
{
	public abstract class RegressionLinear : Regression
	{
		#region ctor

		public RegressionLinear(){}
		public RegressionLinear(ModelSpec userSpec) : base(userSpec) {}

		#endregion // ctor

		protected override double DoFit(double dampingParam)
		{
			int modeCount = m_coeff.Size;
			MatrixSymmetric N = new MatrixSymmetric(modeCount);
			Vector C = new Vector(modeCount);

			// normal equation
			foreach(XYPair xypair in m_data)
			{
				// A is the basis scaled by the root weight, so N gains weight·basis·basisᵀ and C
				// gains weight·y·basis.
				Vector A = xypair.m_w * this.Basis(xypair.m_x);

				N = (MatrixSymmetric)(N + MatrixSymmetric.NormMatrix(A));

				C += xypair.m_w * xypair.m_y * A;
			}

			// damping
			dampingParam *= N.DiagonalRMS;
			// The ridge term is scaled by the diagonal's RMS, so a damping of 0 gives plain least
			// squares. If N is not positive definite, InverseDot returns null and m_coeff becomes
			// null.
			for(int i = 0; i < modeCount; i ++)
				N[i,i] += dampingParam;

			// solution
			m_coeff = N.InverseDot(C);

			// calculate misfit
			return CalculateRMSMisfit();
		}

		protected override double Prediction(double x)
		{
			// Dot product of the coefficient vector and the basis at x.
			return m_coeff * (Basis(x));
		}

		protected abstract Vector Basis(double x);
	}

	public class RegressionPolynomial : RegressionLinear
	{
		#region model spec

	    public static ModelSpec ModelSpecification
		{
			get
			{
				ModelSpec ms = new ModelSpec();
				ms.equation = "y = sum(i:N1, N2)Ci*x**i)";
				ms.spec.Add("min degree N1", null);
				ms.spec.Add("max degree N2", null);
				return ms;
			}
		}

		#endregion // model spec
		
		private int m_minDegree = -1;
		private int m_maxDegree = -1;


		#region ctor

		public RegressionPolynomial(ModelSpec userSpec) : base(userSpec) { }

		public RegressionPolynomial(int minDegree, int maxDegree)
		{
			m_minDegree = minDegree;
			m_maxDegree = maxDegree;
			if(m_minDegree > m_maxDegree)
				throw new ApplicationException("Math.RegressionPolynomial.InitModelVector: min deg is larger than max deg");

			m_coeff = new Vector(m_maxDegree - m_minDegree + 1);
		}
		#endregion // ctor

		protected override Vector Basis(double x)
		{
			// Starts at x^N1 and multiplies by x for each higher power; N1 = 1, N2 = 3 and x = 2
			// give (2,4,8).
			double x_i = Math.Pow(x, m_minDegree);

			Vector v = new Vector(m_maxDegree - m_minDegree + 1);
			for(int iPower = m_minDegree; iPower <= m_maxDegree; iPower ++)
			{
				v[iPower - m_minDegree] = x_i;
				x_i *= x;
			}

			return v;
		}

	    protected override void InitModelVector(ModelSpec userSpec)
	    {
			// The spec values must be boxed ints; ModelSpecification leaves them null, so the
			// caller has to set them first.
			m_minDegree = (int)userSpec.spec["min degree N1"];
			m_maxDegree = (int)userSpec.spec["max degree N2"];
			if(m_minDegree > m_maxDegree)
				throw new ApplicationException("Math.RegressionPolynomial.InitModelVector: min deg is larger than max deg");

			m_coeff = new Vector(m_maxDegree - m_minDegree + 1);
		}
	}

	public class RegressionLegPoly : RegressionLinear
	{
		#region model spec

		public static ModelSpec ModelSpecification
		{
			get
			{
				ModelSpec ms = new ModelSpec();

				ms.equation = "y = sum(i:0, N)Ci*P(x)";
				ms.spec.Add("max degree", null);

				return ms;
			}
		}
		#endregion // model spec
				
		private int m_maxDegree = -1;

		#region ctor

		public RegressionLegPoly(ModelSpec userSpec) : base(userSpec) { }

		public RegressionLegPoly(int maxDegree)
		{
			m_maxDegree = maxDegree;

			m_coeff = new Vector(m_maxDegree + 1);
		}

		#endregion // ctor

		protected override Vector Basis(double x)
		{
			// Maps [minX,maxX] onto [−1,1]; with minX = 10 and maxX = 20, x = 15 maps to 0. The
			// mapping uses the range of the observations present at the time of the call.
			double xFitting = -1 + 2 * (x - m_minX) / (m_maxX - m_minX);

			// N+1 entries, for degrees 0 through N.
			Vector v = new Vector(m_maxDegree + 1); // with 0
			for(int i = 0; i <= m_maxDegree; i ++)
			{
				v[i] = SpecialFunction.LegendrePolynomial(i, xFitting);
			}
			
			return v;
		}

		protected override void InitModelVector(ModelSpec userSpec)
		{
			m_maxDegree = (int)userSpec.spec["max degree"];

			m_coeff = new Vector(m_maxDegree + 1);
		}
	}
}
