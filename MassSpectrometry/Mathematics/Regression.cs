/*
 * Abstract base for weighted one-dimensional curve fitting. Callers add observations, each stored
 * with the square root of its weight while the x range is tracked. They then call Fit and query
 * predictions through the indexer, which throws until a fit has succeeded. Fit rescales the
 * weights to mean 1, records the weighted RMS of y, and delegates to the subclass's DoFit, which
 * sets m_coeff and returns the RMS misfit. Subclasses supply InitModelVector, DoFit and
 * Prediction.
 */
using System;
using System.Collections.Generic;

namespace Mathematics
{
	public abstract class Regression
	{
		#region structs

		public struct Observation
		{
			public double X;
			public double Y;
			public float Weight;

			public Observation(double x, double y, float weight)
			{
				X = x;
				Y = y;
				Weight = weight;
			}
		}

		/// <summary>
		/// m_w holds the square root of the weight, so squaring a weighted residual applies the
		/// weight exactly once.
		/// </summary>
		protected struct XYPair
		{
			public double m_x;
			public double m_y;
			public double m_w;	// weight

			public XYPair(double x, double y, double w)
			{
				m_x = x;
				m_y = y;
				m_w = w;
			}
		}

		#endregion

		#region constructors

		public Regression()
		{
			Clear();
		}

		/// <summary>
		/// InitModelVector runs inside the base constructor. Derived field initializers have
		/// already run by then, but derived constructor bodies have not.
		/// </summary>
		public Regression(ModelSpec userSpec)
		{
			Clear();
			InitModelVector(userSpec);
		}

		#endregion // constructors

		#region input 

		protected List<XYPair> m_data = new List<XYPair>();

		#endregion // input 

		#region model

		protected Vector m_coeff = null;
		protected double m_minX = double.MaxValue;
		protected double m_maxX = double.MinValue;
		protected ModelSpec m_userSpec = null;
		
		private bool _modeled = false;

		#endregion // model
		
		#region output

		protected double m_rmsMisfit = -1;
		protected double m_rmsData = -1;
		#endregion // output

		#region public properties and methods

		/// <summary>
		/// A model with y = 0.0
		/// </summary>
		public static Regression ConstantZeroModel
		{
			get
			{
				// A degree 0..0 polynomial with a one-element coefficient vector. Its x range
				// spans all doubles and it is marked as modeled, so the indexer works without Fit.
				ModelSpec spec = RegressionPolynomial.ModelSpecification;
				spec.spec["min degree N1"] = 0;
				spec.spec["max degree N2"] = 0;

				Regression r = new RegressionPolynomial(spec);

				r.m_coeff = new Vector(1);

				r.m_minX = Double.MinValue;
				r.m_maxX = Double.MaxValue;
				r._modeled = true;

				return r;
			}
		}

		/// <summary>
		/// Clear the previous calculations.
		/// </summary>
		public void Clear()
		{
			m_data.Clear();
			m_minX = double.MaxValue;
			m_maxX = double.MinValue;
			m_rmsMisfit = -1.0;
			m_rmsData = -1.0;
			_modeled = false;
		}

		public Vector Result { get { return m_coeff; } }

		public void AddObservation(double x, double y)
		{
			AddObservation(x, y, 1.0);
		}

		public void AddObservation(double x, double y, double wieght)
		{
			// Example: weight 4 is stored as 2.
			this.m_data.Add(new XYPair(x, y, Math.Sqrt(wieght)));

			// The x range is only ever widened here; Clear resets it.
			this.m_minX = m_minX <= x ? m_minX : x;
			this.m_maxX = m_maxX >= x ? m_maxX : x;
		}

		public double this[double x]
		{
			get
			{
				if(!_modeled)
				{
					ApplicationException e = new ApplicationException("Regression has not been done yet");
					e.Source = "Math.Regression";
					throw e;
				}

				return Prediction(x);
			}
		}

		#endregion // public properties and methods

		#region misfit function

		protected double CalculateRMSMisfit()
		{
			double power = CalclateMisfitPower();

			// sqrt(Σ weight·residual² / count); with no observations this is 0/0 and yields NaN.
			return Math.Sqrt(power / m_data.Count);
		}

		protected double CalclateMisfitPower()
		{
			double misfitPower = 0;

			for(int iObservationID = 0, iObservationCount = m_data.Count; iObservationID < iObservationCount; iObservationID ++)
			{
				Regression.XYPair xypair = m_data[iObservationID];

				double v = (xypair.m_y - Prediction(xypair.m_x)) * xypair.m_w;

				misfitPower += v * v;
			}

			return misfitPower;
		}

		public int ObservationCount{get{return m_data.Count;}}

		#endregion // misfit 

		#region abstract functions

		protected abstract void InitModelVector(Regression.ModelSpec userSpec);
		protected abstract double DoFit(double dampingParam);
		protected abstract double Prediction(double x);

		#endregion // abstract functions

		#region fit

		/// <summary>
		/// The damping parameter is passed to DoFit, which scales it to the normal matrix.
		/// </summary>
		public void Fit(double dampingParam)
		{
			if(dampingParam < 0)
			{
				ApplicationException e = new ApplicationException("damping parameter cannot be negative");
				e.Source = "Math.Regression.Fit";
				throw e;
			}

			if(m_data == null || m_data.Count == 0)
			{
				ApplicationException e = new ApplicationException("No observation has been collected yet");
				e.Source = "Math.Regression.Fit";
				throw e;
			}

			int iObservationCount = m_data.Count;

			// normalize weight
			double meanWeight = 0;
			// Divides the stored root weights by their mean, so they average 1. Stored values
			// (1,3) have mean 2 and become (0.5,1.5); a second Fit leaves them unchanged.
			for(int i = 0; i < iObservationCount; i ++)
				meanWeight += m_data[i].m_w;
			meanWeight /= iObservationCount;

			for(int i = 0; i < iObservationCount; i ++)
			{
				XYPair xy = m_data[i];
				xy.m_w /= meanWeight;
				m_data[i] = xy;
			}

			// measure data rms
			m_rmsData = 0;
			// Weighted RMS of the y values, computed with the normalized root weights.
			for(int i = 0; i < iObservationCount; i ++)
			{
				XYPair xy = m_data[i];
				double temp = xy.m_w * xy.m_y;
				m_rmsData += temp * temp;
			}
			m_rmsData = Math.Sqrt(m_rmsData / iObservationCount);

			// fit
			m_rmsMisfit = DoFit(dampingParam);

			// Set only after DoFit returns, so an exception from the fit leaves the model unusable
			// through the indexer.
			_modeled = true;
		}
		#endregion // fit
		
		#region specification of user and output

		/// <summary>
		/// Holds the equation text and the named parameters whose string keys each subclass reads
		/// in InitModelVector.
		/// </summary>
		public class ModelSpec
		{
			public string equation;
			public Dictionary<string, object> spec = new Dictionary<string,object>();
		}

		#endregion
	}
}
