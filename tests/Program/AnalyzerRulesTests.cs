/*
 * Checks two analyser rules on the demo data. A deconvolution that throws on a sample with no
 * usable data must still leave Analyzer.Started true. The upper-quarter spectrum window must be
 * moved right so that it does not begin before the midpoint of the apex and the peak start.
 */
using System;
using System.IO;
using System.Linq;
using SearchReview;
using Xunit;

namespace Tests.Program
{
    [Collection("WinForms")]
    public class AnalyzerRulesTests
    {
        public AnalyzerRulesTests() => ProgramFolder.Use();

        [Fact]
        public void DeconvolutionThatFailsBeforeStartingDoesNotBlockTheNext()
        {
            var batch = new Batch();
            var sample = batch.SampleList.NewSample();
            sample.FileNameWithoutExtension = "None";
            // Any exception is accepted; only the state of Analyzer.Started afterwards is checked.
            Assert.ThrowsAny<Exception>(() => new Analyzer(sample).Deconvolute(0, 10));
            Assert.True(Analyzer.Started);
        }

        [Fact]
        public void UpperQuarterWindowIsShiftedRightNearTheStart()
        {
            var batch = DemoBatch.Fresh();
            // The spectrum choice is set on AppSettings.Instance and is not restored by this test.
            AppSettings.Instance.DefaultMethod.SpectrumExtraction.PeakSpectrum = PeakSpectrum.AverageUpper25Pct;
            var peak = batch.PeakList.First(p => p.ChromatogramType == ChromatogramType.Tic && p.Name == "Methyl octanoate");
            peak.Rt = 8; peak.Width = 2; peak.StartX = 7.6; peak.EndX = 10;
            // 8 ± 2/4 = 7.5-8.5 starts before (8 + 7.6) / 2 = 7.8, so it moves right by 0.3.
            new Analyzer(peak.Chromatogram.Sample).ExtractSpectraByMethod(peak);
            Assert.Equal("7.80-8.80", peak.PeakSpectrum.Title);
        }
    }
}
