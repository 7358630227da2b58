/*
 * Checks that the quantitative parameter sets clone and compare by value. A chromatogram
 * extraction set, a spectrum extraction set, a chromatogram peak filter and a signal-to-noise set
 * are each cloned and compared with Equals. Then one side is changed, to show that the copy is
 * independent and that Equals sees the change. Range collections inside a set are copied rather
 * than shared.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes;
using Xunit;

namespace Tests.Quant
{
    public class ParameterSetTests
    {
        [Fact]
        public void ExtractChromCloneIsEqualAndIndependent()
        {
            IPSetExtractChrom chrom = new QuantPSetExtractChrom();
            chrom.ChromatogramType = ChromType.ExtractedIon;
            chrom.IonPolarityFilter = IonPolarity.Negative;
            chrom.SingleMzWidth = 0.25;
            chrom.MzOfInterestFilter.Add(new MinMaxRange(195.0, 196.0));
            // Fields not set before the clone carry their defaults into the copy, as the manual
            // m/z expansion mode and the signal wavelength range show.
            IPSetExtractChrom copy = chrom.Clone();
            Assert.True(chrom.Equals(copy));
            Assert.Equal(ChromType.ExtractedIon, copy.ChromatogramType);
            Assert.Equal(0.25, copy.SingleMzWidth);
            Assert.Equal(SingleMzExpansionMode.Manual, copy.SingleMzExpansionMode);
            Assert.Equal(230.0, copy.SignalWavelength.Start);   // 250 +- 40/2
            Assert.Equal(270.0, copy.SignalWavelength.End);

            // Editing a range in the copy leaves the original at 196, so the ranges are copied,
            // not shared. Equals also compares range ends.
            copy.MzOfInterestFilter[0].End = 197.0;
            Assert.Equal(196.0, chrom.MzOfInterestFilter[0].End);
            Assert.False(chrom.Equals(copy));
            copy.MzOfInterestFilter[0].End = 196.0;
            // The range is put back first, so this inequality comes from SinglePpmWidth alone.
            copy.SinglePpmWidth = 5;
            Assert.False(chrom.Equals(copy));
            // Cloning through the untyped IParameter interface also gives an equal object once it
            // is cast back to the typed interface.
            Assert.True(((IPSetExtractChrom)((IParameter)chrom).Clone()).Equals(chrom));
        }

        [Fact]
        public void ExtractSpectrumPeakFilterAndNoiseSets()
        {
            IPSetExtractSpectrum spectrum = new QuantPSetExtractSpectrum();
            Assert.True(spectrum.Equals(new QuantPSetExtractSpectrum()));   // unset ranges are null on both
            spectrum.MSScanTypeFilter = MSScanType.ProductIon;
            spectrum.ScanRange = new RangeCollection();
            spectrum.ScanRange.Add(new MinMaxRange(1.0, 2.0));
            IPSetExtractSpectrum sCopy = spectrum.Clone();
            Assert.Equal(MSScanType.ProductIon, sCopy.MSScanTypeFilter);
            // NotSame shows the clone builds a new ScanRange collection instead of reusing the
            // original one.
            Assert.NotSame(spectrum.ScanRange, sCopy.ScanRange);
            Assert.Equal(2.0, sCopy.ScanRange[0].End);

            IPSetPeakFilter filter = new QuantPSetChromPeakFilter();
            Assert.Equal(PeakFilterType.Unspecified, filter.PeakFilter);
            // A new peak filter has no filter type set and no limit on the peak count.
            Assert.Equal(int.MaxValue, filter.MaximumPeakCount);
            filter.PeakFilter = PeakFilterType.MaximumCount | PeakFilterType.PeakHeightPctThreshold;
            filter.MaximumPeakCount = 20;
            filter.PeakHeightPctThreshold = 5;
            IPSetPeakFilter fCopy = filter.Clone();
            Assert.True(filter.Equals(fCopy));
            fCopy.PeakHeightPctThreshold = 6;
            Assert.False(filter.Equals(fCopy));

            IPSetSignalToNoise noise = new QuantPSetSignalToNoise();
            noise.NoiseTypeDefinition = NoiseType.RMS;
            noise.NoiseMultiplier = 3;
            Assert.False(noise.AutoNoiseRangeSelection);
            IPSetSignalToNoise nCopy = noise.Clone();
            Assert.True(noise.Equals(nCopy));
            nCopy.NoiseMultiplier = 5;
            Assert.False(noise.Equals(nCopy));
        }
    }
}
