using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public class MassDefectModel
	{
		/// <summary>
		/// Tolerance intercepts and slopes are the base constants plus the caller's mass accuracy
		/// terms, and the target defect is zero.
		/// </summary>
		public static MassDefectModel CreatePermissiveModel( bool coverBoronHydrogenCompounds, double massAccuracyIntercept, double massAccuracySlope )
		{
			// hydrogen deficiency is quantified accurately by this linear regression formula to mass
			// offset by constants at integer masses (mostly boron compounds), and also more permissive
			if ( coverBoronHydrogenCompounds ) return new MassDefectModel(
				0,			0,		// mass defect vs mass
				0.039	+massAccuracyIntercept,		0.001997+massAccuracySlope,		// tolerance interval for positive mass deviation
				0		+massAccuracyIntercept,		0.001134+massAccuracySlope);	// tolerance interval for negative mass deviation
			return new MassDefectModel(
				0,			0,		// mass defect vs mass
				0.0569	+massAccuracyIntercept,		0.001530+massAccuracySlope,		// tolerance interval for positive mass deviation
				0		+massAccuracyIntercept,		0.001134+massAccuracySlope);	// tolerance interval for negative mass deviation
		}
		/// <summary>
		/// The two variants differ only in the negative deviation slope, 0.000630 when A2isLow and
		/// 0.000850 otherwise.
		/// </summary>
		public static MassDefectModel CreateCommonOrganicModel( bool A2isLow, double massAccuracyIntercept, double massAccuracySlope )
		{
			if ( A2isLow ) return new MassDefectModel(
				0,			0,		// mass defect vs mass
				0.016	+massAccuracyIntercept,		0.001120+massAccuracySlope,		// tolerance interval for positive mass deviation
				0.016	+massAccuracyIntercept,		0.000630+massAccuracySlope );	// tolerance interval for negative mass deviation
			return new MassDefectModel(
				0,			0,		// mass defect vs mass
				0.016	+massAccuracyIntercept,		0.001120+massAccuracySlope,		// tolerance interval for positive mass deviation
				0.016	+massAccuracyIntercept,		0.000850+massAccuracySlope );	// tolerance interval for negative mass deviation
		}

		private IFunction	m_toleranceForPositiveDeviation;
		private IFunction	m_toleranceForNegativeDeviation;
		private IFunction	m_targetMassDefect;

		/// <summary>
		/// Take care that the tolerance IFunction is called will in ascending order of mass.
		/// </summary>
		public MassDefectModel(
			double targetDefectIntercept,				double targetDefectSlope,
			double toleranceInterceptForPositiveDeviation,	double toleranceSlopeForPositiveDeviation,
			double toleranceInterceptForNegativeDeviation,	double toleranceSlopeForNegativeDeviation
			)
		{
			// Each polynomial is built from intercept then slope, so Y(mass) is intercept plus
			// slope times mass.
			m_targetMassDefect = new FunctionPolynomial( new double[] { targetDefectIntercept, targetDefectSlope } );
			m_toleranceForPositiveDeviation = new FunctionPolynomial( new double[] { toleranceInterceptForPositiveDeviation, toleranceSlopeForPositiveDeviation } );
			m_toleranceForNegativeDeviation = new FunctionPolynomial( new double[] { toleranceInterceptForNegativeDeviation, toleranceSlopeForNegativeDeviation } );
		}

		// we design this to be called in ascending order of mass because the defect models are a bit expensive
		public bool AllowsMass( double mass, out double defectDeviationFromTarget )
		{
			// Nonpositive masses are always accepted with zero deviation.
			if ( mass <= 0 )
			{
				defectDeviationFromTarget = 0;
				return true;
			}
			// we want target defect to always be set to zero: we estimate that by subtracting out the residue mass
			// we can estimate the residue mass from the acutal integer mass of the residue (at least for protein)
			// but we should at least attempt to make it smaller than the target in peptides...
			double targetDefect = m_targetMassDefect.Y(mass);
			double defectFromTarget = mass - targetDefect;
			// The fractional part of the mass above the target, always in [0, 1); for 300.12 with
			// zero target it is 0.12, leaving 0.88 below the next integer.
			double positiveDefectDeviationFromTarget = defectFromTarget - Math.Floor(defectFromTarget);
			double negativeDefectDeviationFromTarget = 1.0 - positiveDefectDeviationFromTarget;

			double positiveDeviationTolerance = m_toleranceForPositiveDeviation.Y(mass);
			double negativeDeviationTolerance = m_toleranceForNegativeDeviation.Y(mass);
			// Tolerances must stay nonnegative at every mass; negative intercepts or slopes in the
			// factories can trigger this exception.
			if ( positiveDeviationTolerance < 0 || negativeDeviationTolerance < 0 )
				throw new Exception( "tolerance cannot have negative value" );

			double positiveDiff = positiveDefectDeviationFromTarget-positiveDeviationTolerance;
			double negativeDiff = negativeDefectDeviationFromTarget-negativeDeviationTolerance;
			// The reported deviation has the sign of whichever side has the smaller surplus over
			// its tolerance, with ties going positive.
			defectDeviationFromTarget = (positiveDiff<=negativeDiff)?(+positiveDefectDeviationFromTarget):(-negativeDefectDeviationFromTarget);
			// The mass passes when either the upward or the downward distance lies within its
			// tolerance.
			return positiveDefectDeviationFromTarget <= positiveDeviationTolerance || negativeDefectDeviationFromTarget <= negativeDeviationTolerance;
		}
	}
}
