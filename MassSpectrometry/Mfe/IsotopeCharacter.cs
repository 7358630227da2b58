using Agilent.MassSpectrometry.DataAnalysis;

namespace Mfe
{
	/// <summary>
	/// Specifies what kinds of atoms to consider in isotope model generation
	/// </summary>
	public enum IsotopeCharacter
	{
		/// <summary>
		/// only take C, H, N, O, P, and S
		/// </summary>
		Averagine = 0,
		/// <summary>
		/// all the normal atoms for organic compounds including Deuterated Hydrogen, Halogen, and Natural Occuring Lithium
		/// </summary>
		C_Halogen,
		/// <summary>
		/// the same with C_Halogen, but with the C13 atom count restricted to 1
		/// </summary>
		C_OneLi,
		/// <summary>
		/// all atoms up to Uranium(92)
		/// </summary>
		AllElements,
		/// <summary>
		/// H, C, N, S, and Phosphous only
		/// </summary>
		Glycan,
		/// <summary>
		/// a customized set of isotopes for metabolom
		/// </summary>
		Biological,
	}
}
