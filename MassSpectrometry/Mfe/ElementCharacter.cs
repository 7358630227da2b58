using Agilent.MassSpectrometry.DataAnalysis;

namespace Mfe
{
	/// <summary>
	/// Atomic numbers of the elements that the averagine and glycan models count per mass.
	/// </summary>
	public static class ElementCharacter
	{
		public const byte Hydrogen = PeriodicTable.H;
		public const byte Carbon = PeriodicTable.C;
		public const byte Nitrogen = PeriodicTable.N;
		public const byte Oxygen = PeriodicTable.O;
		public const byte Sulfur = PeriodicTable.S;
	}
}
