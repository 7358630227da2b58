namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Describes IAminoAcid which Possible amino acid properties.
    /// </summary>
    public interface IAminoAcid
    {
        /// <summary>
        /// Gets and sets amoni acid formula.
        /// </summary>
        string AminoAcidFormula { get; set; }

        /// <summary>
        /// Gets and sets amoni acid name.
        /// </summary>
        string AminoAcidName { get; set; }

        /// <summary>
        /// Amino acid single letter symbol.
        /// </summary>
        string AminoAcidSingleLetterSymbol { get; set; }

        /// <summary>
        /// Amino acid three letter symbol.
        /// </summary>
        string AminoAcidThreeLetterSymbol { get; set; }

        /// <summary>
        /// Gets and sets item type.
        /// </summary>
        E_ITEMTYPE AminoAcidType { get; set; }
    }
}
