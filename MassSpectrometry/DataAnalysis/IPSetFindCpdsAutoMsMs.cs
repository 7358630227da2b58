/*
 * Declares settings for finding compounds in MS/MS data. These cover a retention time window,
 * separate positive and negative abundance thresholds, an m/z tolerance, background source and
 * limits, which chromatograms and spectra to generate, EIC width and integration, a compound
 * limit, fragment and neutral-loss mass lists, and m/z width expansion. Clone returns a typed
 * copy.
 */
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetFindCpdsAutoMsMs : IParameterSet
    {
        double RetentionTimeWindow { get; set; }
        /// <summary>
        /// The thresholds are split by polarity into two doubles, so no single property holds a
        /// threshold for both.
        /// </summary>
        double AbundanceThresholdPositive { get; set; }
        double AbundanceThresholdNegative { get; set; }
        double MzTolerance { get; set; }


        BackgroundSourceType BackgroundSource { get; set; }
        bool GenerateMsChrom { get; set; }
        bool GenerateMsMsChrom { get; set; }
        bool GenerateMsSpectra { get; set; }
        bool GenerateMsMsSpectra { get; set; }
        double MinimumEicWidth { get; set; }
        double EicMzExpansion { get; set; }
        bool IntegrateEic { get; set; }
        long MaxBackgroundCount { get; set; }
        double BackgroundThresholdMultiplier { get; set; }
        bool LimitCompounds { get; set; }
        long MaxCompounds { get; set; }
        bool UseFragmentMass { get; set; }
        /// <summary>
        /// FragmentMass and NeutralLoss are separate ICoreList&lt;double&gt; lists with setters, so
        /// either list object can be replaced as a whole.
        /// </summary>
        ICoreList<double> FragmentMass { get; set; }
        ICoreList<double> NeutralLoss { get; set; }
        bool MatchAllFragments { get; set; }
        MassFilterType MassFilter { get; set; }
        double SingleMzWidth { get; set; }
        double SinglePpmWidth { get; set; }
        double AsymmetricMzWidthLow { get; set; }
        double AsymmetricMzWidthHigh { get; set; }
        SingleMzExpansionMode SingleMzExpansionMode { get; set; }
        bool ExtractMsMsSpectrumPerCE { get; set; }


        /// <summary>
        /// Creates a new <see cref="IPSetFindCpdsAutoMsMs"/> object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="IPSetFindCpdsAutoMsMs"/> object that is a copy of this instance.</returns>
        IPSetFindCpdsAutoMsMs Clone();
        /// <summary>
        /// Equals takes this interface type, so in an implementing class it is an overload next to
        /// object.Equals, not an override of it.
        /// </summary>
        bool Equals(IPSetFindCpdsAutoMsMs other);
    }
}
