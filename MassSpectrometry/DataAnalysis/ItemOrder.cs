using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Relative order of two items
	/// </summary>
	public enum ItemOrder {
		/// <summary>
		/// Only Before is pinned to zero; After and Same follow as one and two.
		/// </summary>
		Before=0,
		After,
		Same
	}

}
