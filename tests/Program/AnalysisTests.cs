using System.Linq;
using SearchReview;
using Xunit;

namespace Tests.Program
{
    [Collection("WinForms")]
    public class AnalysisTests
    {
        public AnalysisTests() => ProgramFolder.Use();

        private static Peak[] Peaks(Batch batch, string sample, ChromatogramType type) =>
            batch.PeakList.Where(p => p.Chromatogram.Sample.FileNameWithoutExtension == sample && p.ChromatogramType == type).OrderBy(p => p.Rt).ToArray();

        [Fact]
        public void AddedSamplesAreIntegratedSearchedCorrelatedLinedUpAndGetFormulaValues()
        {
            var batch = DemoBatch.Get();
            Assert.Equal(new[] { "Alkanes", "Sample01", "Sample02" }, batch.SampleList.Select(s => s.FileNameWithoutExtension).ToArray());
            var tic = Peaks(batch, "Sample01", ChromatogramType.Tic);
            var fid = Peaks(batch, "Sample01", ChromatogramType.Fid);
            Assert.Equal(new[] { "Toluene", "Ethylbenzene", "p-Xylene", "Styrene", "alpha-Pinene", "Limonene", "Linalool", "Methyl octanoate",
                                 "Naphthalene", "Methyl salicylate", "Eugenol", "Caryophyllene" }, tic.Select(p => p.Name).ToArray());
            Assert.Equal(12, fid.Length);
            // Methyl octanoate C9H18O2 by the analyser's masses: 9 x 12.011 + 18 x 1.0076 + 2 x 15.9994 = 158.2346,
            // (2 x 9 + 2 - 18) / 2 = 1 double bond, RRF 1000 x 158.2346 / 158.24 / (-61.32 + 9 x 88.8 + 18 x 18.73 - 2 x 41.31) = 1.00762.
            var ester = tic[7];
            Assert.Equal(8.06, ester.Rt, 2);
            Assert.Equal(158.2346, ester.Mw, 4);
            Assert.Equal(1, ester.DegreeOfUnsaturation);
            Assert.Equal(1.00762, ester.CalculatedRrf, 5);
            // Toluene C7H8: (2 x 7 + 2 - 8) / 2 = 4.
            Assert.Equal(4, tic[0].DegreeOfUnsaturation);
            // The FID peak 0.02 min later is correlated with it.
            Assert.Equal(ester.Correlate.PrimaryIndex, fid[7].Correlate.PrimaryIndex);
            // Compounds found in both samples are lined up across them, from the first peak on.
            var tic2 = Peaks(batch, "Sample02", ChromatogramType.Tic);
            foreach (var name in new[] { "Toluene", "alpha-Pinene", "Linalool", "Methyl octanoate", "Methyl salicylate", "Eugenol", "Caryophyllene" })
                Assert.True(tic.Single(p => p.Name == name).Lineup.PrimaryIndex == tic2.Single(p => p.Name == name).Lineup.PrimaryIndex, name);
            // The line-up totals are worked out after the report flags: S FArea sums its peaks' FArea.
            var lineup = tic.Single(p => p.Name == "Linalool").Lineup;
            Assert.NotEqual(0, lineup.FidAreaSum);
            Assert.Equal(lineup.Peaks.Sum(p => p.FidArea), lineup.FidAreaSum, 6);
        }

        [Fact]
        public void DeconvolutionSplitsTheCoelutingPairThatIntegrationFindsAsOnePeak()
        {
            Assert.Single(Peaks(DemoBatch.Get(), "Sample01", ChromatogramType.Tic), p => p.Rt > 6.8 && p.Rt < 7.0);
            var batch = DemoBatch.Fresh(TicPeakFinder.Deconvolution);
            var pair = Peaks(batch, "Sample01", ChromatogramType.Tic).Where(p => p.Rt > 6.8 && p.Rt < 7.0).ToArray();
            Assert.Equal(new[] { "Limonene", "Eucalyptol" }, pair.Select(p => p.Name).ToArray());
            Assert.All(Peaks(batch, "Sample01", ChromatogramType.Tic), p => Assert.True(p.Deconvoluted));
            // The FID is integrated whichever TIC peak finder the method names.
            Assert.Equal(12, Peaks(batch, "Sample01", ChromatogramType.Fid).Length);
        }
    }
}
