/*
 * Runs the system-suitability calculations on a synthetic chromatogram of two identical peaks and
 * on a mocked list of two peaks. The mocked centres, start and end times and heights match that
 * chromatogram. Each expected value is worked out by hand from the peak shape described above Y.
 * The checks cover resolution, plate numbers, symmetry, tailing and capacity factor under
 * different pharmacopoeia methods.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes;
using Moq;
using Xunit;

namespace Tests.Quant
{
    public class SystemSuitabilityTests
    {
        // Two equal peaks at x = 4 and x = 14 on a zero baseline, one point per x unit.
        // Half-height widths are 4; the inflection samples lie 2 either side of each apex, so sigma is 2.
        static readonly float[] Y = { 0, 10, 40, 80, 100, 80, 40, 10, 0, 0, 0, 10, 40, 80, 100, 80, 40, 10, 0 };

        static IFXData Chromatogram()
        {
            var x = new double[Y.Length];
            for (int i = 0; i < x.Length; i++) x[i] = i;
            return new QuantChromatogram(new ChromSpecData(x, Y), "S1.D", new QuantPSetExtractChrom());
        }

        static IPeakList Peaks()
        {
            var list = new Mock<IPeakList>();
            list.Setup(l => l.Count).Returns(2);
            for (int i = 0; i < 2; i++)
            {
                var p = new Mock<IChromPeak>();
                // Peak i has its centre at 4 + 10i, starts at 10i and ends at 8 + 10i, so peak 0
                // spans 0 to 8 and peak 1 spans 10 to 18.
                p.SetupProperty(q => q.CenterX, 4.0 + 10 * i);
                p.SetupProperty(q => q.StartX, 10.0 * i);
                p.SetupProperty(q => q.EndX, 8.0 + 10 * i);
                p.SetupProperty(q => q.Height, 100.0);
                // k holds a copy of i for each pass, so each indexer setup matches its own index.
                // The for-loop variable is shared, and the lambda would otherwise see its final
                // value.
                int k = i;
                list.Setup(l => l[k]).Returns(p.Object);
            }
            return list.Object;
        }

        [Fact]
        public void ResolutionPlatesSymmetryTailingAndCapacity()
        {
            IFXData data = Chromatogram();
            IPeakList peaks = Peaks();
            Assert.Equal(4.0, SystemSuitability.GetPeakWidthsAtPctHeight(data, peaks, 1, 50), 12);
            Assert.Equal(2.0, SystemSuitability.GetSigma(data, peaks, 1), 12);

            // The Japanese half-height resolution is 1.18 times the apex gap of 10, divided by the
            // summed widths 4 + 4 = 8. The European value expected is 10 / (2 (2 + 2)) = 1.25,
            // using both sigmas.
            Assert.Equal(1.18 * 10 / 8, SystemSuitability.CalculatePeakResolution(data, peaks, 1, Pharmacopoeia.JapanesePharmacopoeiaHalfHeightCalc), 12);
            Assert.Equal(10.0 / (2 * (2 + 2)), SystemSuitability.CalculatePeakResolution(data, peaks, 1, Pharmacopoeia.EuropeanPharmacopoeiaHalfHeightCalc), 12);

            Assert.Equal(67, SystemSuitability.CalculatePlateNumber(data, peaks, 1, Pharmacopoeia.JapanesePharmacopoeiaHalfHeightCalc));   // 5.54 (14/4)^2
            Assert.Equal(49, SystemSuitability.CalculatePlateNumber(data, peaks, 1, Pharmacopoeia.EuropeanPharmacopoeiaHalfHeightCalc));   // (14/2)^2
            // The tangent method is expected to give int.MinValue here instead of a plate count.
            Assert.Equal(int.MinValue, SystemSuitability.CalculatePlateNumber(data, peaks, 1, Pharmacopoeia.EuropeanPharmacopoeiaTangentCalc));
            // 6700 is the 67 plates scaled by 100 for a length argument of 1.0.
            Assert.Equal(6700.0, SystemSuitability.CalculatePlatesPerMeter(data, peaks, 1, Pharmacopoeia.JapanesePharmacopoeiaHalfHeightCalc, 1.0), 12);

            // Peak 0 is symmetric, so USP symmetry is 1. Asking for symmetry with the European
            // half-height method throws ArgumentException.
            Assert.Equal(1.0, SystemSuitability.CalculateSymmetry(data, peaks, 0, Pharmacopoeia.USP), 12);
            Assert.Throws<System.ArgumentException>(() => SystemSuitability.CalculateSymmetry(data, peaks, 0, Pharmacopoeia.EuropeanPharmacopoeiaHalfHeightCalc));
            Assert.Equal(7.0 / 6.0, SystemSuitability.CalculateTailingFactor(data, peaks, 0, Pharmacopoeia.USP), 12);
            // The capacity factor is (14 - 2) / 2 = 6 with a dead time of 2. A dead time of 0
            // gives double.MinValue instead of a division by zero.
            Assert.Equal(6.0, SystemSuitability.CalculateCapacityFactor(peaks, 1, 2.0), 12);
            Assert.Equal(double.MinValue, SystemSuitability.CalculateCapacityFactor(peaks, 1, 0.0));
        }
    }
}
