using BasicTypes;

namespace IsotopePatternCalculator
{
	public abstract class CalculatorBase
	{
		/// <summary>
		/// Example with range 10 and width 0.1: 2*0.1 = 0.2 is below 10*0.15 = 1.5, so 1.5 is
		/// taken, then capped at 1.
		/// </summary>
		protected static double GetMargin(double massRange, double peakWidth)
		{
			// margin must be more than peak width
			double margin = 2 * peakWidth;

			// margin should be 15% of mass range.
			double maxMargin = massRange * 0.15f;
			margin = margin > maxMargin ? margin : maxMargin;
			// there is no need to get more than 1 amu away from the monoisotopic mz
			margin = margin < 1.0 ? margin : 1;
			return margin;
		}
	}
}
