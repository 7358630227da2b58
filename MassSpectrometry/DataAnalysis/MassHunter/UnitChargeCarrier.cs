/*
 * Immutable value holding a formula string and an anchor flag; a default instance has a null
 * formula and a false flag.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter
{
	public struct UnitChargeCarrier
	{
		private bool m_isAnchor;
		private string m_formula;

		public UnitChargeCarrier(string formula, bool isAnchor)
		{
			m_formula = formula;
			m_isAnchor = isAnchor;
		}

		public string Formula
		{
			get
			{
				return m_formula;
			}
		}

		public bool IsAnchor
		{
			get
			{
				return m_isAnchor;
			}
		}
	}
}
