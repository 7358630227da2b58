/*
 * Declares the settings for calculating formulas from an observed m/z. These cover charge state,
 * assumed charge carriers and species for each polarity, the nitrogen rule, mass and m/z error
 * limits, element limits, score, mass error and DBE filters, hit limits and scoring coefficients.
 * It also declares a typed Clone and Equals.
 */
using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Marking the interface not CLS-compliant tells CLS-only consumers they may not be able to use
    /// it.
    /// </summary>
    [CLSCompliantAttribute(false)]
    public interface IPSetFormulaCalculator : IParameterSet
    {

        #region IPSetFormulaCalculator Members
        double ObservedMz { get; set; }

        long ChargeState { get; set; }

        string PositiveAssumedChargeCarrier { get; set; }

        string NegativeAssumedChargeCarrier { get; set; }

        NitrogenRule NitrogenRule { get; set; }

        double MaximumMass { get; set; }

        double MaximumMzError { get; set; }

        /// <summary>
        /// The m/z error limit is a double with no unit, and its unit is held separately as this
        /// DataUnit.
        /// </summary>
        DataUnit MzErrorUnits { get; set; }

        double MinimumScore { get; set; }

        ICoreList<IElementLimit> ElementLimits { get; set; }

        bool FilterOnScore { get; set; }

        bool FilterOnMassError { get; set; }

        bool FilterOnDBE { get; set; }

        double MinimumDBE { get; set; }

        double MaximumDBE { get; set; }

        bool LimitNumberOfHits { get; set; }

        long MaxHits { get; set; }

        double MsMassCoeffMDa { get; set; }

        double MsMassCoeffPpm { get; set; }

        double MsMsMassCoeffMDa { get; set; }

        double MsMsMassCoeffPpm { get; set; }

        double MsAbundancePct { get; set; }

        FormulaGenerationRules FormulaGenerationRules { get; set; }

        string TargetFormula { get; set; }

        bool GroupHitsWithSameFormula { get; set; }

        ICoreList<ISpeciesDefinition> PositiveSpeciesCollection { get; set; }

        ICoreList<ISpeciesDefinition> NegativeSpeciesCollection { get; set; }

        /// <summary>
        /// Both carrier collections here are getter-only, unlike the species collections above, so
        /// a caller cannot assign a new list object through this interface.
        /// </summary>
        ICoreList<string> PositiveAssumedChargeCarrierCollection { get; }

        ICoreList<string> NegativeAssumedChargeCarrierCollection { get; }

        IPSetFormulaCalculator Clone();
        bool Equals(IPSetFormulaCalculator other);
        #endregion
    }
}
