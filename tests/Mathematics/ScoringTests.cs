/*
 * Checks the isotope pattern score and the accurate mass and retention time match scores against
 * synthetic peaks of C10H20O2 as the protonated ion, and charge state grouping of a small peak
 * list. Predicted produces those synthetic peaks; Calculated and XyData wrap them as a spectrum,
 * which Score passes with default parameters to the match calculator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;
using Xunit;

namespace Tests.Mathematics
{
    public class ScoringTests
    {
        /// <summary>
        /// A minimal spectrum holding only m/z and abundance arrays; calibration is ignored, and
        /// the m/z limits are computed from the array on each read.
        /// </summary>
        class XyData : IMsXyData
        {
            public void SetTofCalibration(ITofCal tofCal) { }
            public bool IsProfileData { get; set; }
            public double[] MzArray { get; set; }
            public float[] AbundArray { get; set; }
            public double CalA { get; set; } = double.NaN;
            public double CalTo { get; set; } = double.NaN;
            public double MinMz { get { return MzArray.Min(); } }
            public double MaxMz { get { return MzArray.Max(); } }
            public XSamplingType XSamplingType { get { return XSamplingType.Unspecified; } }
        }

        static readonly IModificationSpecies Protonated = new ModificationSpecies(IonSpeciesDetails.Parse("(M+H)+"));

        /// <summary>
        /// Copies the first count synthetic peaks, for charge 1 and the protonated species, into a
        /// list that the tests can edit.
        /// </summary>
        static List<SpectralPeak> Predicted(int count)
        {
            PeakList peaks = CommonAlgorithms.IsotopeScoreCalculator.CalculateSyntheticPeaks("C10H20O2", 1, Protonated, count, out _);
            return Enumerable.Range(0, peaks.Length).Select(i => new SpectralPeak(peaks.GetX(i), peaks.GetY(i))).ToList();
        }

        [Fact]
        public void IsotopePatternMatchScore()
        {
            List<SpectralPeak> observed = Predicted(3);
            float mz, intensity, spacing;
            // Observed peaks equal to the prediction give a perfect score of 1.
            float score = CommonAlgorithms.IsotopeScoreCalculator.GetScore("C10H20O2", observed, 3, false, Protonated, new double[] { 0.002, 5e-6 }, 0.1f, out mz, out intensity, out spacing);
            Assert.Equal(1f, score, 5);

            // A wrong M+1 height lowers only the intensity score.
            observed[1] = new SpectralPeak(observed[1].CentroidMZ, observed[1].Height * 2);
            score = CommonAlgorithms.IsotopeScoreCalculator.GetScore("C10H20O2", observed, 3, false, Protonated, new double[] { 0.002, 5e-6 }, 0.1f, out mz, out intensity, out spacing);
            Assert.Equal(1f, mz, 5);
            Assert.Equal(1f, spacing, 5);
            Assert.True(intensity < 0.9f);
            // With the m/z and spacing scores both at 1, the overall score equals the intensity
            // score.
            Assert.Equal(intensity, score, 5);
        }

        static XyData Calculated()
        {
            List<SpectralPeak> peaks = Predicted(2);
            // Abundances are scaled by 100 so that they are not left at relative heights.
            return new XyData { MzArray = peaks.Select(p => p.CentroidMZ).ToArray(), AbundArray = peaks.Select(p => p.Height * 100).ToArray() };
        }

        /// <summary>
        /// C10H21O2 is the neutral formula plus the proton, for charge 1.
        /// </summary>
        IAmrtMatch Score(IMsXyData observed, IMsXyData calculated)
        {
            return new AmrtScoreCalculator().CalculateAmMatchScores(observed, calculated, "C10H21O2", null, null, 1,
                new IonGroupingParameters(), new ExpectedDeviationParameters(), new ScoreWeightingParameters());
        }

        [Fact]
        public void AmrtMatchOfAClusterThatFitsThePrediction()
        {
            XyData calculated = Calculated();
            // Abundances 1000 times those calculated set the expected scale factor of 1000.
            XyData observed = new XyData { MzArray = calculated.MzArray, AbundArray = calculated.AbundArray.Select(a => a * 1000).ToArray() };
            IAmrtMatch match = Score(observed, calculated);
            Assert.Equal(2, match.Count);
            Assert.Equal(100, match.MassScore, 6);
            // Spacing scores are averaged: the second isotope spacing that a two-peak cluster
            // lacks counts 0.
            Assert.Equal(50, match.IonSpacingScore, 3);
            Assert.Equal(1000, match.AbundanceScaleFactor, 3);
            Assert.Equal(calculated.MzArray[1], match[1].MzObs, 9);

            // The same cluster as a profile spectrum goes through the peak finder first.
            List<double> mz = new List<double>();
            List<float> abundance = new List<float>();
            // Two Gaussians of width 0.02, sampled every 0.004 from 1 below the first peak to 1
            // above the second.
            for (double x = calculated.MzArray[0] - 1; x < calculated.MzArray[1] + 1; x += 0.004)
            {
                mz.Add(x);
                abundance.Add((float)(observed.AbundArray[0] * Math.Exp(-Math.Pow((x - observed.MzArray[0]) / 0.02, 2))
                    + observed.AbundArray[1] * Math.Exp(-Math.Pow((x - observed.MzArray[1]) / 0.02, 2))));
            }
            // Scores from the found peaks are checked only to one decimal.
            match = Score(new XyData { IsProfileData = true, MzArray = mz.ToArray(), AbundArray = abundance.ToArray() }, calculated);
            Assert.Equal(100, match.MassScore, 1);
            Assert.Equal(50, match.IonSpacingScore, 1);
        }

        [Fact]
        public void AmrtFindsNoClusterWhenTheKeyPeakIsOutsideFiveTimesTheExpectedDeviation()
        {
            // 5 x (5 mDa + 10 ppm of m/z 173) = 0.034 Da; the observed cluster sits 0.1 Da higher.
            XyData calculated = Calculated();
            // Shifting every m/z by 0.1 leaves the key peak outside the 0.034 window, so no match
            // is returned.
            XyData observed = new XyData { MzArray = calculated.MzArray.Select(x => x + 0.1).ToArray(), AbundArray = calculated.AbundArray.Select(a => a * 1000).ToArray() };
            Assert.Null(Score(observed, calculated));
        }

        static LwMsPeakList Peaks(bool xIsMz)
        {
            LwMsPeakList list = new LwMsPeakList();
            // The peaks near 500 are about 0.5017 apart, a charge 2 spacing; 600 and 601.0034 are
            // a charge 1 pair; 700 stands alone.
            foreach (double[] p in new[] { new[] { 600.0, 1000 }, new[] { 500.0, 800 }, new[] { 500.5017, 400 }, new[] { 501.0033, 100 }, new[] { 601.0034, 300 }, new[] { 700.0, 50 } })
                list.Add(new LwMsPeak { CenterX = p[0], Height = p[1], XIsMz = xIsMz });
            return list;
        }

        [Fact]
        public void IsotopeGroupingAssignsChargeAndCluster()
        {
            LwIsotopeGrouper grouper = new LwIsotopeGrouper();
            ILwMsPeakList grouped = grouper.AssignChargeStates(Peaks(true), 1, 3, false);
            // The output is in ascending m/z, with cluster ids from 1 and 0 for a lone peak of
            // unknown charge.
            Assert.Equal(new short[] { 2, 2, 2, 1, 1, 0 }, grouped.Peaks.Select(p => p.Z).ToArray());
            Assert.Equal(new short[] { 1, 1, 1, 2, 2, 0 }, grouped.Peaks.Select(p => p.ClusterId).ToArray());

            // Deisotoped: each cluster is one peak carrying the summed height.
            ILwMsPeakList deisotoped = new LwIsotopeGrouper().AssignChargeStates(Peaks(true), 1, 3, true);
            Assert.Equal(new[] { 500.0, 600.0, 700.0 }, deisotoped.Peaks.Select(p => p.CenterX).ToArray());
            // Summed heights: 800 + 400 + 100 = 1300, 1000 + 300 = 1300, and 50.
            Assert.Equal(new[] { 1300.0, 1300.0, 50.0 }, deisotoped.Peaks.Select(p => p.Height).ToArray());

            // Peaks whose x is not m/z are refused.
            Assert.Throws<InvalidOperationException>(() => grouper.AssignChargeStates(Peaks(false), 1, 3, false));
        }
    }
}
