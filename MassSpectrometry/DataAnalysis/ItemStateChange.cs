/*
 * Mutable value type that pairs an item id with a boolean state.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public struct ItemStateChange {
		public int itemId;
		public bool newState;
	}

}
