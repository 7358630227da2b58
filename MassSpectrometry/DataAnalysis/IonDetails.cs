/*
 * Declares numbered codes for failed atom subtraction and a contract describing an ion species by
 * base, modifier, neutral-loss and electron counts.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
	public enum BaseMsUtilsMessage
	{
		NotEnoughAtomsToSubtract = 1,
		NotEnoughArtificialAtomsToSubtract = 2,
	}
	public interface IIonSpeciesDetails
	{
		int BaseCount { get; set; }
		string ModifierFormula { get; set; }
		int ModifierCount { get; set; }
		string NeutralLoss { get; set; }
		int ElectronCount { get; set; }
		string ShorthandSpeciesFormula { get; }
	}
}
