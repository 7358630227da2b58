using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	#region chemical modifications
	/// <summary>
	/// Tells whether the chemical modifications of a species are additions, removals or both.
	/// </summary>
	public enum AdductDeductStatus
	{
		/// <summary>
		/// available only with PSM, when there is not enough information to 
		/// deduce what modifications have been made
		/// </summary>
		None,
		/// <summary>
		/// all the mods are adductions
		/// </summary>
		Adduct,
		/// <summary>
		/// all the mods are taken off
		/// </summary>
		Deduct,
		/// <summary>
		/// there is both adduction and deduction
		/// </summary>
		Mixed,
	};
	#endregion
}
