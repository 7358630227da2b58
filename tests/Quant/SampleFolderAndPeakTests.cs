/*
 * Tests the folder-probing and peak helpers on fake data. MakeSample lays out a .D folder whose
 * AcqData subfolder holds small device, contents, time-segment and sample-info XML files plus a
 * one-character MSPeak.bin. The probes run on that folder before and after it is deleted. Peak
 * lookups are checked against a mocked list of three chromatogram peaks. Background subtraction
 * and m/z step detection are checked against short arrays.
 */
using System.Collections.Generic;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Moq;
using Xunit;

namespace Tests.Quant
{
    public class SampleFolderAndPeakTests
    {
        static string MakeSample()
        {
            // A random name plus .D gives each run its own sample folder.
            string d = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".D");
            string acq = Path.Combine(d, "AcqData");
            Directory.CreateDirectory(acq);
            File.WriteAllText(Path.Combine(acq, "Devices.xml"),
                "<Devices><Device><Name>TandemQuadrupole</Name><ModelNumber>G6460A</ModelNumber></Device><Device><Name>Pump</Name><ModelNumber>G1312B</ModelNumber></Device></Devices>");
            File.WriteAllText(Path.Combine(acq, "Contents.xml"),
                "<Contents><InstrumentName>QQQ 1</InstrumentName><AcqStatus>2</AcqStatus></Contents>");
            File.WriteAllText(Path.Combine(acq, "MSTS.xml"),
                "<TimeSegments><TimeSegment><StartTime>0.5</StartTime><EndTime>4.25</EndTime></TimeSegment><TimeSegment><StartTime>4.25</StartTime><EndTime>9</EndTime></TimeSegment></TimeSegments>");
            File.WriteAllText(Path.Combine(acq, "sample_info.xml"),
                "<SampleInfo><Field><Name>OperatorName</Name><Value>Ann</Value></Field><Field><Name>Vial</Name><Value>3</Value></Field></SampleInfo>");
            // With only this file present, the asserts expect centroid data to be reported present
            // and profile data absent.
            File.WriteAllText(Path.Combine(acq, "MSPeak.bin"), "x");
            return d;
        }

        [Fact]
        public void SampleFolderIsProbed()
        {
            string d = MakeSample();
            Assert.Equal(ArcherUtil.QQQ_TOOL_TYPE, ArcherUtil.ReadInstrumentType(d));
            Assert.Equal("QQQ 1", ArcherUtil.ReadInstrumentName(d));
            Assert.Equal(ChromatographyType.LC, ArcherUtil.GetChromatographyType(d));   // G64xx module
            Assert.False(ArcherUtil.IsTofData(d));
            Assert.True(ArcherUtil.IsCentroidDataPresent(d));
            Assert.False(ArcherUtil.IsProfileDataPresent(d));
            Assert.True(ArcherUtil.IsSampleDataAcquisitionCompleted(d));
            Assert.Equal("Ann", ArcherUtil.ReadOperatorName(d));

            RangeCollection segments = ArcherUtil.ReadTimeSegments(d);
            Assert.Equal(2, segments.Count);
            // The full range runs from the first segment's start, 0.5, to the last segment's end,
            // 9.
            IRange full = ArcherUtil.GetFullChromatographicRange(segments);
            Assert.Equal(0.5, full.Start);
            Assert.Equal(9.0, full.End);
            // The fast reader returns only the segment start times. CacheTimeSegments stores the
            // same starts in the static PeakUtil.TimeSegments, which is read after the call.
            Assert.Equal(new List<double> { 0.5, 4.25 }, ArcherUtil.ReadTimeSegmentsFast(d));
            PeakUtil.CacheTimeSegments(d);
            Assert.Equal(new[] { 0.5, 4.25 }, PeakUtil.TimeSegments);

            string devices = Path.Combine(d, "AcqData", "Devices.xml");
            Assert.True(ArcherUtil.FileCompare(devices, Path.Combine(d, "AcqData", "Devices.xml")));
            Assert.False(ArcherUtil.FileCompare(devices, Path.Combine(d, "AcqData", "Contents.xml")));
            // Once the folder is gone, the probes return an unknown instrument type, GC and not
            // completed instead of throwing.
            Directory.Delete(d, true);

            Assert.Equal(ArcherUtil.UNKNOWN_TOOL_TYPE, ArcherUtil.ReadInstrumentType(d));
            Assert.Equal(ChromatographyType.GC, ArcherUtil.GetChromatographyType(d));
            Assert.False(ArcherUtil.IsSampleDataAcquisitionCompleted(d));
        }

        [Fact]
        public void PeaksAreFoundByTimeAndSize()
        {
            var peaks = new List<IPeak>();
            // Each triple is retention time, height and area. The middle peak is the tallest and
            // the last has the largest area, which the two GetLargestPeak checks rely on.
            foreach (double[] p in new[] { new[] { 1.0, 50, 500 }, new[] { 2.0, 80, 400 }, new[] { 3.5, 20, 900 } })
            {
                var m = new Mock<IChromPeak>();
                m.SetupProperty(q => q.CenterX, p[0]);
                m.SetupProperty(q => q.Height, p[1]);
                m.SetupProperty(q => q.Area, p[2]);
                peaks.Add(m.Object);
            }
            var list = new Mock<IChromPeakList>();
            // Returning a new enumerator on each call lets every PeakUtil method walk the list
            // from the start, since one shared enumerator would be used up after the first pass.
            list.As<IEnumerable<IPeak>>().Setup(l => l.GetEnumerator()).Returns(() => peaks.GetEnumerator());
            IChromPeakList pl = list.Object;

            // Both peaks at the range ends, 1.0 and 2.0, are counted, so both bounds are included.
            Assert.Equal(2, PeakUtil.GetPeaksInRange(pl, 1.0, 2.0).Count);
            // At 2.6 the distances are 0.6 to the peak at 2.0 and 0.9 to the peak at 3.5.
            Assert.Same(peaks[1], PeakUtil.GetNearestPeak(pl, 2.6));
            Assert.Same(peaks[0], PeakUtil.GetLeftNeighborPeak(pl, (IChromPeak)peaks[1]));
            Assert.Same(peaks[2], PeakUtil.GetRightNeighborPeak(pl, (IChromPeak)peaks[1]));
            Assert.Null(PeakUtil.GetRightNeighborPeak(pl, (IChromPeak)peaks[2]));
            // true picks by height, where 80 wins, and false picks by area, where 900 wins.
            Assert.Same(peaks[1], PeakUtil.GetLargestPeak(pl, true));
            Assert.Same(peaks[2], PeakUtil.GetLargestPeak(pl, false));
        }

        [Fact]
        public void BackgroundIsSubtractedOnAGrid()
        {
            var p = new SpectrumSubtractionParams();
            double[] m;
            float[] a;
            // The result keeps 100.0 at 50 - 20 = 30, because background at 100.01 lands in the
            // same bin. It drops 101.0, where 10 - 15 is below zero. The 102 bin has no background
            // and is left unchanged.
            SpectrumUtil.SubtractBackgroundSpectrum(
                new[] { 100.0, 101.0, 102.02, 102.04 }, new float[] { 50, 10, 30, 40 },
                new[] { 100.01, 101.0 }, new float[] { 20, 15 }, p, out m, out a);
            Assert.Equal(new[] { 100.0, 102.04 }, m);      // 102.02 and 102.04 share a 0.1 bin: the larger wins
            Assert.Equal(new float[] { 30, 40 }, a);

            p.ResolutionStrategy = MzCollisionResolutionStrategy.Sum;
            // With Sum, the two points in one bin add to 30 + 40 = 70, and the background at 50
            // has no sample bin to subtract from.
            SpectrumUtil.SubtractBackgroundSpectrum(new[] { 102.02, 102.04 }, new float[] { 30, 40 }, new[] { 50.0 }, new float[] { 1 }, p, out m, out a);
            Assert.Equal(new float[] { 70 }, a);
            // The input is unsorted. Sorted, its gaps are 0.25, 0.25 and 0.5, and 0.25 is the
            // expected step.
            Assert.Equal(0.25, SpectrumUtil.FindMzStepSize(new[] { 100.5, 100.0, 100.25, 101.0 }), 10);
        }
    }
}
