/*
 * Tests the retention-index calibration, which converts retention time to index by straight lines
 * between alkane points. It checks that the end lines are extended past the first and last points,
 * that unusable point sets give -1, and that a calibration survives a round trip through the
 * kovats.mac file.
 */
using System;
using System.IO;
using System.Linq;
using SearchReview;
using Xunit;

namespace Tests.Program
{
    public class RiCalTests
    {
        /// <summary>
        /// Builds a calibration with no folder and loads it from strings. In these tests each
        /// string holds a name, an empty field, the index and the time in minutes.
        /// </summary>
        private static RiCal Calibration(ChromatogramType type, params string[] lines)
        {
            var calibration = new RiCal(null, type);
            calibration.FromStrings(lines);
            return calibration;
        }

        [Fact]
        public void RiFromRtInsideAndOutsideTheAlkaneRange()
        {
            var calibration = Calibration(ChromatogramType.Tic, "C8,,800,4.000", "C9,,900,5.000", "C10,,1000,6.000");
            // 4.5 min lies halfway between C8 at 4.0 and C9 at 5.0, so the index is 800 + 0.5 ×
            // 100 = 850. The last argument compares to six decimals.
            Assert.Equal(850, calibration.GetRiFromRt(4.5), 6);
            // Before the first and after the last alkane the end segments are extended.
            Assert.Equal(750, calibration.GetRiFromRt(3.5), 6);
            // 7.0 min is one minute past C10 at 6.0, and the last segment rises 100 per minute, so
            // 1000 + 100 = 1100; the next line checks the inverse.
            Assert.Equal(1100, calibration.GetRiFromRt(7.0), 6);
            Assert.Equal(7.0, calibration.GetRtFromRi(1100), 6);
            // One point, or a time that does not rise with the index, gives no calibration.
            Assert.Equal(-1, Calibration(ChromatogramType.Tic, "C8,,800,4.000").GetRiFromRt(4));
            Assert.Equal(-1, Calibration(ChromatogramType.Tic, "C8,,800,5.000", "C9,,900,4.000").GetRiFromRt(4));
        }

        [Fact]
        public void KovatsFileIsReadBack()
        {
            // A folder with a unique name keeps runs apart, and the finally block removes it.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "kovats-" + Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                // The point named X at 850 gets no RCT line and is not read back, so only the C8
                // and C9 points reach the file.
                Calibration(ChromatogramType.Tic, "C8,,800,4.000", "X,,850,4.500", "C9,,900,5.000").WriteLegacyKovatsFile(folder, ColumnPhaseType.NonPolar);
                var text = File.ReadAllLines(Path.Combine(folder, "kovats.mac"));
                // IK and maxC hold the first and last carbon numbers, and RCT[n] holds each
                // alkane's time to four decimals.
                Assert.Equal(new[] { "Name Kovats", "IK = 8", "maxC = 9", "RCT[8] = 4.0000", "RCT[9] = 5.0000" }, text.Take(5));

                var read = new RiCal(folder, ChromatogramType.Tic);
                read.ReadFromFile_WithKovats();
                Assert.True(read.IsValid);
                Assert.Equal(new[] { (800d, 4.0), (900d, 5.0) }, read.CalPoints.Select(p => (p.Ri, p.Rt)));
                // With only C8 and C9 read back, 4.5 min still interpolates to 850.
                Assert.Equal(850, read.GetRiFromRt(4.5), 6);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
