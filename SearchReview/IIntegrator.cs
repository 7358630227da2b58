/*
 * Abstracts turning chromatogram points within an optional time window into peak values.
 */
using System.Collections.Generic;

namespace SearchReview
{
	public interface IIntegrator
	{
		List<PeakValues> Integrate(ChromatogramPoints chromatogramPoints, double startTime = double.MinValue, double endTime = double.MaxValue);
	}
}
