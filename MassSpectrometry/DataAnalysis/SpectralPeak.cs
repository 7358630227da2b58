/*
 * Serializable value pairing a centroid m/z with a peak height.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	[Serializable]
	public struct SpectralPeak
	{
		public double CentroidMZ;
		public float Height;

		public SpectralPeak(double mz, float height)
		{
			CentroidMZ = mz;
			Height = height;
		}
	}
}
