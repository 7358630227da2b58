/*
 * Checks rules of the batch file, the library search, data loading, line-ups and spectrum
 * arithmetic on the demo data. A batch is written and read under a German culture. A library
 * missing from disk is listed and must not change the search. A data folder without a scans file
 * is analysed. Peaks are shifted across a line-up bucket border. Spectra are summed, and a hit
 * with no library index is scored.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using SearchReview;
using Xunit;

namespace Tests.Program
{
    [Collection("WinForms")]
    public class BatchRulesTests
    {
        public BatchRulesTests() => ProgramFolder.Use();

        [Fact]
        public void BatchFileKeepsItsValuesInAGermanCulture()
        {
            var batch = DemoBatch.Fresh();
            var culture = Thread.CurrentThread.CurrentCulture;
            // Setting both the thread culture and the default for new threads makes code on any
            // thread parse and format with a decimal comma.
            Thread.CurrentThread.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
            try
            {
                // The user writes the amount with a decimal comma; tab and line break become spaces.
                batch.SampleList[1].Comment = "AMT=2,5 first\tsecond\nthird";
                batch.SampleList[1].Volume = 0.75;
                // The test expects Amount to follow the AMT= value of the comment, so "2,5" must
                // parse as 2.5 in this culture.
                Assert.Equal(2.5, batch.SampleList[1].Amount);
                var log = batch.NewLog();
                log.Time = new DateTime(2026, 12, 14, 9, 30, 15);
                log.Comment = "saved";
                BatchPersisterService.WriteToFile(batch, batch.DataPath, "german");

                var opened = new Batch();
                BatchPersisterService.ReadFromFile(opened, batch.DataPath, "german");
                var sample = opened.SampleList[1];
                Assert.Equal("AMT=2,5 first second third", sample.Comment);
                Assert.Equal((2.5, 0.75), (sample.Amount, sample.Volume));
                Assert.Equal(log.Time, opened.LogList.GetLogs().Single().Time);
                // Numbers are stored with 15 digits.
                string Values(Peak p) => $"{p.Name} {p.Rt:G14} {p.Area:G14} {p.Ri:G14} {p.Width:G14} {p.Match}";
                // Comparing at G14, one digit fewer than is stored, allows the round trip to
                // differ in the last stored digit.
                Assert.Equal(batch.PeakList.Select(Values), opened.PeakList.Select(Values));
                Assert.Equal(batch.LibEntryList.Select(e => e.SpectrumBase64), opened.LibEntryList.Select(e => e.SpectrumBase64));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                // A null default returns new threads to the system culture.
                CultureInfo.DefaultThreadCurrentCulture = null;
                BatchUndoService.ClearUndo();
            }
        }

        [Fact]
        public void LibraryMissingFromDiskIsLeftOutOfTheSearch()
        {
            var peak = DemoBatch.Get().PeakList.First(p => p.Name == "Linalool" && p.ChromatogramType == ChromatogramType.Tic);
            // Hits found with the unchanged library list are the reference once a missing library
            // is added.
            var hits = new SpectrumSearch().DoSearch(ColumnPhaseType.NonPolar, peak.Spectrum.SpectrumPoints).Select(h => (h.CompoundName, h.Match)).ToArray();
            var list = LibraryDefinitionList.FromFile();
            var gone = list.AddNewItem();
            gone.FileName = Path.Combine(ProgramFolder.Root, "Gone.L");
            gone.LibraryFileType = LibraryFileType.DotL;
            list.WriteToFile();
            LibraryDefinitionList.RefreshCache();
            // These are the enabled libraries other than the missing one; they are disabled below
            // and re-enabled in finally.
            var others = list.Where(l => l != gone && l.Enabled).ToList();
            try
            {
                Assert.Equal(hits, new SpectrumSearch().DoSearch(ColumnPhaseType.NonPolar, peak.Spectrum.SpectrumPoints).Select(h => (h.CompoundName, h.Match)).ToArray());
                others.ForEach(l => l.Enabled = false);
                list.WriteToFile();
                LibraryDefinitionList.RefreshCache();
                var search = new SpectrumSearch();
                // With only the missing library enabled, the search gives no hits and explains
                // this in ExecutionMessage.
                Assert.Empty(search.DoSearch(ColumnPhaseType.NonPolar, peak.Spectrum.SpectrumPoints));
                Assert.Equal("No enabled, existing or valid libraries found", search.ExecutionMessage);
            }
            finally
            {
                // Restoring the list file matters because it is shared with later tests.
                list.Remove(gone);
                others.ForEach(l => l.Enabled = true);
                list.WriteToFile();
                LibraryDefinitionList.RefreshCache();
            }
        }

        [Fact]
        public void DataFolderWithoutScansGivesASampleWithoutTic()
        {
            var root = Path.Combine(ProgramFolder.Root, "notic-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            foreach (var name in new[] { "NoTic", "Sample01" })
            {
                var acq = Directory.CreateDirectory(Path.Combine(root, name + ".D", "AcqData")).FullName;
                // NoTic gets every AcqData file of Sample01 except MSScans.txt; Sample01 gets all
                // of them.
                foreach (var file in Directory.GetFiles(Path.Combine(DemoBatch.Source, "Sample01.D", "AcqData")).Where(f => name == "Sample01" || !f.EndsWith("MSScans.txt")))
                    File.Copy(file, Path.Combine(acq, Path.GetFileName(file)));
            }
            DemoBatch.Get(); // the demo library in the list
            // Sorting puts NoTic first, so samples[0] is the sample without scans.
            var files = Directory.GetDirectories(root).OrderBy(d => d).Select(d => new DataFileInfo { FileName = d }).ToArray();
            var batch = new Batch { DataPath = root };
            var samples = FormAnalyzeProgress.AnalyzeDataFiles(null, batch, files);
            // The FID is still integrated; the other sample is analysed in full.
            Assert.Null(samples[0].Tic);
            Assert.Equal(12, samples[0].Fid.Peaks.Count);
            // Twelve named TIC peaks with a positive Mw show that Sample01 was searched as well as
            // integrated.
            Assert.Equal(12, samples[1].Tic.Peaks.Count(p => p.Name != null && p.Mw > 0));
        }

        [Fact]
        public void LinerComparesLineupsAcrossEveryBucketBorder()
        {
            var batch = DemoBatch.Fresh();
            // Without RI the liner buckets line-ups by 1 min from the first of each: 8.068-9.068 holds
            // Sample01's Methyl salicylate moved to 9.061, Sample02's at 9.071 opens the next one.
            var peaks = batch.PeakList.Where(p => p.Correlate.Peaks.Any(c => c.Name == "Methyl salicylate")).ToList();
            // Start and end move with Rt, so each peak keeps its shape and is only shifted by 0.16
            // min.
            peaks.ForEach(p => { p.Rt += 0.16; p.StartX += 0.16; p.EndX += 0.16; });
            // Reset builds the line-ups again; the moved peaks, now on both sides of a bucket
            // border, must still end up in one line-up.
            Liner.Reset(null, batch);
            Assert.Single(peaks.Select(p => p.Lineup).Distinct());
        }

        [Fact]
        public void SpectraAddOnTheirAbsoluteScaleAndAHitWithoutIndexScoresZero()
        {
            var tall = new SpectrumPoints(new[] { 50.0 }, new[] { 100.0 }, 10);
            var low = new SpectrumPoints(new[] { 60.0 }, new[] { 10.0 }, 10);
            var sum = SpectrumPoints.Sum(new[] { tall, low }, 10);
            // Summing keeps absolute intensities: the height stays 100, and on the 1000 scale the
            // low spectrum's 10 becomes 100.
            Assert.Equal(100, sum.Height);
            Assert.Equal(new[] { 1000, 100 }, sum.NormPoints.Select(p => (int)p.Y));
            // Averaging a spectrum with its own clone leaves its height at 100.
            Assert.Equal(100, tall.Average((SpectrumPoints)tall.Clone()).Height);

            // A library entry with LibRi 0 must give a RiMatch of 0 rather than a score.
            Assert.Equal(0, new Hit { LibEntry = new LibEntry { LibRi = 0 } }.RiMatch);
        }
    }
}
