/*
 * Plot orientation choices: Rotate_90 is 0, Rotate is 1 and Rotate_90N is 2, then Unspecified is
 * set explicitly to 5, leaving 3 and 4 unnamed.
 */
using Agilent.MassSpectrometry.DataAnalysis;


namespace Agilent.MassSpectrometry.DataAnalysis
{
	#region Enumeration Orientation
	/// <summary>
	/// Specifies the orientation of the CBundleAnalysisGraph plots
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum Orientation	{
		[DisplayTextResourceAttribute("Orientation_Rotate_90")]
		Rotate_90 = 0,
		[DisplayTextResourceAttribute("Orientation_Rotate")]
		Rotate = 1,
		[DisplayTextResourceAttribute("Orientation_Rotate_90N")]
		Rotate_90N = 2,
		/// <summary>
		/// This member's resource key is the bare word Unspecified, without the Orientation_ prefix
		/// the other members use.
		/// </summary>
		[DisplayTextResourceAttribute("Unspecified")]
		Unspecified=5
	}
	#endregion

}
