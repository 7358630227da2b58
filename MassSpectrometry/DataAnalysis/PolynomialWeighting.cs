/*
 * Weighting choices implicitly numbered from NoWeighting 0 through InverseTimeSquared 6, with no
 * display attributes.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public enum PolynomialWeighting {
		NoWeighting,
		Mass,
		InverseMass,
		InverseMassSquared,
		Time,
		InverseTime,
		InverseTimeSquared
	}
}
