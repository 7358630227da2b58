/*
 * Checks the system suitability figures that PeakUtilities derives from one peak of a faked
 * chromatogram, and that asking for a figure under a pharmacopoeia the code refuses for it throws.
 * Chromatogram chains the fakes: the data's ResultList yields an IPeakList, ID 17 finds the one
 * peak in it, and XYStore serves the points of Y raised by the baseline.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace Tests.Interface
{
    public class PeakUtilitiesTests
    {
        // A tailing peak at x = 0..8 over a baseline of 5, 100 high at x = 4.
        private static readonly double[] Y = { 0, 10, 40, 80, 100, 60, 30, 10, 0 };

        /// <summary>
        /// The store returns x = i and y = Y[i] + 5, so the raw points sit on the peak's
        /// BaselineYAtX of 5, and StartIndex 0 to EndIndex 8 covers all nine points.
        /// </summary>
        private static IFXData Chromatogram()
        {
            IChromPeak peak = Fake<IChromPeak>.Of(new Dictionary<string, Func<object[], object>>
            {
                { "StartIndex", a => 0 }, { "EndIndex", a => 8 },
                { "CenterX", a => 4.0 }, { "Height", a => 100.0 },
                { "BaselineYAtX", a => 5.0 },
            });
            // Only peak ID 17 resolves, to index 0; any other ID gives -1, and Item hands back the
            // one peak for any index.
            IPeakList peaks = Fake<IPeakList>.Of(new Dictionary<string, Func<object[], object>>
            {
                { "IndexFromID", a => (int)a[0] == 17 ? 0 : -1 },
                { "Item", a => peak },
            });
            IResultList results = Fake<IResultList>.Of(new Dictionary<string, Func<object[], object>>
            {
                { "ResultOfType", a => (Type)a[0] == typeof(IPeakList) ? peaks : null },
            });
            // GetPoint fills its out parameters through the argument array, x in a[1] and y in
            // a[2], and returns null since the call yields nothing itself.
            IFXStore points = Fake<IFXStore>.Of(new Dictionary<string, Func<object[], object>>
            {
                { "GetPoint", a => { int i = (int)a[0]; a[1] = (double)i; a[2] = Y[i] + 5; return null; } },
            });
            return Fake<IFXData>.Of(new Dictionary<string, Func<object[], object>>
            {
                { "ResultList", a => results },
                { "XYStore", a => points },
            });
        }

        [Fact]
        public void SystemSuitabilityFiguresOfAPeak()
        {
            IFXData data = Chromatogram();
            double front, tail;
            // Half height 50: nearest points are x = 2 (40) in front and x = 5 (60) behind.
            Assert.Equal(3.0, PeakUtilities.GetPeakWidthsAtPctHeight(data, 17, 50, out front, out tail));
            // Front width runs from x = 2 to the centre at 4, leaving 1 for the tail of the total
            // 3.
            Assert.Equal(2.0, front);
            // 5 %: x = 1 in front (width 3) and x = 8 behind (width 4), so 7 / (2 * 3).
            Assert.Equal(7.0 / 6.0, PeakUtilities.CalculateTailingFactor(data, 17, Pharmacopoeia.USP), 12);
            // EP plates: 5.54 * (4 / 3)^2 = 9.85.
            Assert.Equal(10, PeakUtilities.CalculatePlateNumber(data, 17, Pharmacopoeia.EP));
            // Dead time 2 and centre 4 give (4 - 2) / 2 = 1.
            Assert.Equal(1.0, PeakUtilities.CalculateCapacityfactor(data, 17, 2.0));
        }

        [Fact]
        public void FiguresOutsideTheirPharmacopoeiaAreRefused()
        {
            IFXData data = Chromatogram();
            Assert.Throws<ArgumentException>(() => PeakUtilities.CalculateTailingFactor(data, 17, Pharmacopoeia.EP));
            Assert.Throws<ArgumentException>(() => PeakUtilities.CalculateSymmetry(data, 17, Pharmacopoeia.BP));
        }
    }
}
