/*
 * Declares the settings for finding compounds by formula. Target formulas can come from a list of
 * strings, a FormulaSource choice or a CefPath string. The set also holds mass and retention time
 * tolerances, EIC and spectrum extraction and clipping options, MS/MS precursor tolerances, and
 * reject and warn thresholds for scores and single-ion hits. All are get/set properties, with a
 * typed Clone and Equals.
 */
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetFindCpdsFormula : IParameterSet
    {
        // In FindCpdsByFormula
        bool DoSamplePurity { get; set; }
        /// <summary>
        /// LimitEicExtractionRange is a plain switch, and no range property is declared for it in
        /// this interface.
        /// </summary>
        bool LimitEicExtractionRange { get; set; }
        bool ReturnCpdEic { get; set; }
        bool ReturnCpdSpectrum { get; set; }
        bool ReturnAllCpds { get; set; }
        double MinEicClusterCoverage { get; set; }
        long MaxHitsPerTarget { get; set; }
        long MaxEicClusterIons { get; set; }
        double MinRelativeAbundanceForMultipleHits { get; set; }
        /// <summary>
        /// This is a settable list of strings, and the contract does not say how an empty or null
        /// list is treated.
        /// </summary>
        ICoreList<string> SpecifiedFormulas { get; set; }
        FormulaSource FormulaSourceToConfirm { get; set; }
        CpdDbSearchFields SearchFields { get; set; }
        /// <summary>
        /// The bool sits next to both an absolute and a relative tolerance, and both values stay
        /// settable whatever the bool holds.
        /// </summary>
        bool UseAbsoluteMassTolerance { get; set; }
        double AbsoluteMassTolerance { get; set; }
        double RelativeMassTolerance { get; set; }
        double RetentionTimeTolerance { get; set; }
        SingleMzExpansionMode SingleMzExpansionMode { get; set; }
        double SingleMzWidth { get; set; }
        double SinglePpmWidth { get; set; }
        double AsymmetricMzWidthLow { get; set; }
        double AsymmetricMzWidthHigh { get; set; }
        double RetentionTimeExpansionWidth { get; set; }
        IonPolarity IonPolarityFilter { get; set; }
        string CefPath { get; set; }
        bool AutoIncrementIsomericMaxMatches { get; set; }
        /// <summary>
        /// Reject and warn each have a score pair and a single-ion pair, four switch-and-threshold
        /// pairs in all, and each threshold is a double.
        /// </summary>
        bool RejectOnLowScore { get; set; }
        double RejectScoreThreshold { get; set; }
        bool RejectOnSingleIon { get; set; }
        double RejectSingleIonThreshold { get; set; }
        bool WarnOnLowScore { get; set; }
        double WarnScoreThreshold { get; set; }
        bool WarnOnSingleIon { get; set; }
        double WarnSingleIonThreshold { get; set; }
        bool PreferProfileRawSpectra { get; set; }
        bool ClipRawSpectrum { get; set; }
        SingleMzExpansionMode ExtractedSpectrumMzExpansionMode { get; set; }
        /// <summary>
        /// The clipping widths have their own low, high and single values, apart from SingleMzWidth
        /// and the asymmetric widths above, and they go with ExtractedSpectrumMzExpansionMode.
        /// </summary>
        double ClipRawSpectrumAsymWidthLow { get; set; }
        double ClipRawSpectrumAsymWidthHigh { get; set; }
        double ClipRawSpectrumSingleMzWidth { get; set; }
        bool ExtractMsMsSpectrum { get; set; }
        bool AverageMsMsSpecForCe { get; set; }
        /// <summary>
        /// Precursor tolerance is kept both as ppm and as m/z, and PrecursorToleranceUnit of type
        /// ToleranceWindowMzPpm sits beside them, so both numbers are stored at once.
        /// </summary>
        double PrecursorTolerancePpm { get; set; }
        double PrecursorToleranceMz { get; set; }
        ToleranceWindowMzPpm PrecursorToleranceUnit { get; set; }
        bool DeisotopeMsMsSpectrum { get; set; }
        bool IncludeStructure { get; set; }
        bool SmoothEics { get; set; }
        bool ExtractEIC { get; set; }
        bool ExtractRawSpectrum { get; set; }
        bool ExtractCleanedSpectrum { get; set; }
        /// <summary>
        /// The low and high RT values are declared with ExtractedRtExpansionMode, in the same way
        /// the asymmetric m/z widths go with SingleMzExpansionMode.
        /// </summary>
        double AsymmetricRtExpansionLow { get; set; }
        double AsymmetricRtExpansionHigh { get; set; }
        RtExpansionMode ExtractedRtExpansionMode { get; set; }

        /// <summary>
        /// Creates a new <see cref="IPSetFindCpdsFormula"/> object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="IPSetFindCpdsFormula"/> object that is a copy of this instance.</returns>
        IPSetFindCpdsFormula Clone();
        /// <summary>
        /// This is typed to the interface, so it is an overload next to object.Equals rather than a
        /// replacement for it.
        /// </summary>
        bool Equals(IPSetFindCpdsFormula other);
    }
}
