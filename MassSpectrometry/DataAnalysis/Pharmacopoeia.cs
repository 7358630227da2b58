/*
 * Lists the pharmacopoeia choices as an enum, tagging every member except Unspecified with a
 * resource key for its display text.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// The resource keys on the members are paired with the resource set named here.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum Pharmacopoeia
	{
		/// <summary>
		/// Unspecified has no display text and is distinct from None, which is one.
		/// </summary>
		Unspecified=0,
		[DisplayTextResourceAttribute("Pharmacopoeia_None")]
		None = 1,
		[DisplayTextResourceAttribute("Pharmacopoeia_USP")]
		USP = 2,
		[DisplayTextResourceAttribute("Pharmacopoeia_BP")]
		BP = 3,
		[DisplayTextResourceAttribute("Pharmacopoeia_DAB")]
		DAB = 4,
		[DisplayTextResourceAttribute("Pharmacopoeia_EP")]
		EP = 5,
		[DisplayTextResourceAttribute("Pharmacopoeia_JP")]
		JP = 6,
		/// <summary>
		/// The European, Japanese and Chinese entries come in half-height and tangent pairs, each
		/// with its own value and key.
		/// </summary>
		[DisplayTextResourceAttribute("Pharmacopoeia_EuropeanPharmacopoeiaHalfHeightCalc")]
		EuropeanPharmacopoeiaHalfHeightCalc = 7,
		[DisplayTextResourceAttribute("Pharmacopoeia_EuropeanPharmacopoeiaTangentCalc")]
		EuropeanPharmacopoeiaTangentCalc = 8,
		[DisplayTextResourceAttribute("Pharmacopoeia_JapanesePharmacopoeiaHalfHeightCalc")]
		JapanesePharmacopoeiaHalfHeightCalc = 9,
		[DisplayTextResourceAttribute("Pharmacopoeia_JapanesePharmacopoeiaTangentCalc")]
		JapanesePharmacopoeiaTangentCalc = 10,
		[DisplayTextResourceAttribute("Pharmacopoeia_ChinesePharmacopoeiaHalfHeightCalc")]
		ChinesePharmacopoeiaHalfHeightCalc = 11,
		[DisplayTextResourceAttribute("Pharmacopoeia_ChinesePharmacopoeiaTangentCalc")]
		ChinesePharmacopoeiaTangentCalc = 12
	};
}
