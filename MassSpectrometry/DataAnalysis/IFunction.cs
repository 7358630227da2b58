namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// a generalized fitting function
	/// </summary>
	public interface IFunction
	{
		/// <summary>
		/// Value of the function at x.
		/// </summary>
		double Y(double x);
		/// <summary>
		/// True when Y returns the same value for every x.
		/// </summary>
		bool IsConstant { get;}
	}
}
