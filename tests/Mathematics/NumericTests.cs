/*
 * Tests the numeric library on small inputs whose answers can be worked by hand: TOF calibration,
 * matrix inversion, regression, polynomial XML, Savitzky-Golay weights, FFT low pass, statistics,
 * PCA, spanning-tree clustering, a two-class SVM, Huffman codecs, peak lists and binary search.
 * Each test builds its own inputs, so no test depends on another or on shared state. Results are
 * compared to a fixed number of decimal places, chosen per check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;
using Mathematics;
using Xunit;

namespace Tests.Mathematics
{
    public class NumericTests
    {
        /// <summary>
        /// Copies the values into a new Vector of the same length, one index at a time, so the PCA
        /// and SVM tests can write points inline.
        /// </summary>
        static Vector V(params double[] values)
        {
            Vector v = new Vector(values.Length);
            for (int i = 0; i < values.Length; i++)
                v[i] = values[i];
            return v;
        }

        [Fact]
        public void TofCalibrationBothWays()
        {
            // m/z = 1e-6 t^2: t = 10000 gives 100, dm/dt = 2e-6 t = 0.02.
            TOFCalib calibration = new TOFCalib(new double[] { 0, 0, 1e-6 }, 0, 1e13);
            Assert.Equal(100, calibration.GetMZ(10000), 9);
            // The inverse is checked to only 3 decimal places, looser than the forward value.
            Assert.Equal(10000, calibration.GetTime(100), 3);
            Assert.Equal(0.02, calibration.Derivative(10000), 9);
            // An m/z below the curve has no time: NaN comes back instead of an endless search.
            Task<double> unreachable = Task.Run(() => calibration.GetTime(-5));
            Assert.True(unreachable.Wait(5000));
            Assert.True(double.IsNaN(unreachable.Result));
        }

        [Fact]
        public void MatricesRegressionAndPolynomialXml()
        {
            MatrixSquare m = new MatrixSquare(2);
            m[0, 0] = 4; m[0, 1] = 7; m[1, 0] = 2; m[1, 1] = 6;
            // The `!` operator yields the inverse; the determinant is 4 x 6 - 7 x 2 = 10.
            MatrixSquare inverse = !m;
            // 1/10 * [6 -7; -2 4]
            Assert.Equal(0.6, inverse[0, 0], 9);
            Assert.Equal(-0.7, inverse[0, 1], 9);
            Assert.Equal(-0.2, inverse[1, 0], 9);
            Assert.Equal(0.4, inverse[1, 1], 9);

            RegressionPolynomial line = new RegressionPolynomial(0, 1);
            line.AddObservation(0, 1);
            line.AddObservation(1, 3);
            line.AddObservation(2, 5);
            // The three points lie exactly on y = 1 + 2x, so the fit is exact and the value at 3
            // is 1 + 6 = 7.
            line.Fit(0);
            Assert.Equal(7, line[3], 9);
            // Reading a value from a polynomial that has no fitted observations must throw
            // ApplicationException.
            Assert.Throws<ApplicationException>(() => new RegressionPolynomial(0, 1)[1]);

            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("root");
            doc.AppendChild(root);
            // The polynomial 1 + 2x is stored under the name "width"; its x coefficient goes into
            // the attribute spelled "Coefficent_1", as the code spells it.
            root.AppendChild(FunctionXml.ToXml(doc, new FunctionPolynomial(new double[] { 1, 2 }), "width"));
            Assert.Equal("2", root.FirstChild.Attributes["Coefficent_1"].Value);
            // Reading back by the same name rebuilds 1 + 2x, so the value at 3 is 7; an unknown
            // name gives null.
            Assert.Equal(7, FunctionXml.FromXml(root.ChildNodes, "width").Y(3), 9);
            Assert.Null(FunctionXml.FromXml(root.ChildNodes, "other"));
        }

        [Fact]
        public void SmoothingAndFftFiltering()
        {
            // Quadratic, 5 points: (-3, 12, 17, 12, -3) / 35.
            float[] coefficients = SavitzkyGolayCoeffients.GetCoefficients(2, 2, 2);
            // The weights sum to -3 + 12 + 17 + 12 - 3 = 35, so the normalised coefficients sum to
            // 1 and a constant signal passes unchanged.
            double[] expected = { -3, 12, 17, 12, -3 };
            for (int i = 0; i < 5; i++)
                Assert.Equal(expected[i] / 35, coefficients[i], 6);

            // A period-16 wave plus a period-2 wave; the low pass keeps only the first.
            double[] series = new double[16];
            for (int i = 0; i < 16; i++)
                series[i] = Math.Cos(2 * Math.PI * i / 16) + Math.Cos(Math.PI * i);
            FFTSpectrum spectrum = new FFTSpectrum(series);
            spectrum.LowPass(3, 4);
            double[] filtered = spectrum.GetTimeSeries();
            for (int i = 0; i < 16; i++)
                Assert.Equal(Math.Cos(2 * Math.PI * i / 16), filtered[i], 6);
            // Equal corner periods give a sharp cut, not NaN.
            spectrum = new FFTSpectrum(series);
            spectrum.LowPass(4, 4);
            filtered = spectrum.GetTimeSeries();
            for (int i = 0; i < 16; i++)
                Assert.Equal(Math.Cos(2 * Math.PI * i / 16), filtered[i], 6);
        }

        [Fact]
        public void StatisticsAndSpecialFunctions()
        {
            // Pooled variance 1, t = 3 / sqrt(2/3) = 3.674 with 4 degrees of freedom: p = 0.0213.
            Assert.Equal(0.0213, Statistics.StudentTTest(new float[] { 1, 2, 3 }, new float[] { 4, 5, 6 }), 4);
            Assert.Equal(2.5, SpecialFunction.Gauss(1, 2, 1, 1, 0.5), 9);
            // I_x(1, 1) = x.
            Assert.Equal(0.3, SpecialFunction.IncompleteBetaFunction(1, 1, 0.3f), 6);
        }

        [Fact]
        public void PrincipalComponents()
        {
            // All points on the diagonal, mean zero: one component of length sqrt(2 (1+4+9+36)) = 10.
            PrincipalComponentAnalysis pca = new PrincipalComponentAnalysis(new List<Vector> { V(1, 1), V(2, 2), V(3, 3), V(-6, -6) });
            pca.Run();
            Assert.Equal(10, pca.SingularValues.Max(), 9);
            // The loading vector of the diagonal is (1, 1)/sqrt 2; the sign of a singular vector
            // is arbitrary, so only its size is checked.
            Assert.Equal(Math.Sqrt(0.5), Math.Abs(pca.GetLoadingVector(0)[0]), 9);
            // The first point (1, 1) projected on the unit diagonal gives 2/sqrt 2 = sqrt 2.
            Assert.Equal(Math.Sqrt(2), Math.Abs(pca.GetScores(0)[0]), 9);
        }

        [Fact]
        public void ClusteringByMinimumSpanningTree()
        {
            double[] x = { 0, 0.1, 0.2, 5, 5.1, 5.2 };
            // Within each group the points are 0.1 apart and the groups are 4.8 apart, so the two
            // largest spanning-tree edges split them.
            MatrixSymmetric distances = new MatrixSymmetric(6);
            for (int i = 0; i < 6; i++)
                for (int j = 0; j < 6; j++)
                    distances[i, j] = Math.Abs(x[i] - x[j]);
            ClusteringMinSpanningTree clustering = new ClusteringMinSpanningTree(distances);
            clustering.Run(2, 1);
            Assert.Equal(2, clustering.NumClusters);
            // The numbering of clusters and the order of members inside one are not fixed, so each
            // is sorted and the clusters are ordered by their first member before comparing.
            List<int[]> clusters = Enumerable.Range(0, 2).Select(c => clustering.GetCluster(c).OrderBy(i => i).ToArray()).OrderBy(c => c[0]).ToList();
            Assert.Equal(new[] { 0, 1, 2 }, clusters[0]);
            Assert.Equal(new[] { 3, 4, 5 }, clusters[1]);
            // A third cluster of 3 cannot be cut off: the run stops at two.
            clustering.Run(3, 3);
            Assert.Equal(2, clustering.NumClusters);
        }

        [Fact]
        public void SvmSeparatesTwoClasses()
        {
            SVMTwoClass svm = new SVMTwoClass(new[] { V(0, 0), V(0, 1), V(1, 0) }, new[] { V(3, 3), V(3, 4), V(4, 3) });
            Assert.True(svm.Train(1));
            float score;
            // Test returns 0 for a point among the first group and 1 for a point among the second;
            // the score is not checked.
            Assert.Equal(0, svm.Test(V(0.5, 0.5), out score));
            Assert.Equal(1, svm.Test(V(3.5, 3.5), out score));
        }

        /// <summary>
        /// Each char is cut to one byte, which holds only for chars below 256, as in the test text.
        /// </summary>
        static byte[] PackChars(char[] symbols) { return symbols.Select(c => (byte)c).ToArray(); }

        /// <summary>
        /// Reads exactly five bytes from offset and moves offset past them, so decoding of the
        /// coded data can go on after the symbols.
        /// </summary>
        static char[] UnpackChars(byte[] data, ref int offset)
        {
            // "abracadabra" has five distinct symbols.
            char[] symbols = data.Skip(offset).Take(5).Select(b => (char)b).ToArray();
            offset += 5;
            return symbols;
        }

        [Fact]
        public void HuffmanCodecsRoundTrip()
        {
            char[] text = "abracadabra".ToCharArray();
            byte[] packed = new HuffmanCompressedData<char>(text).GetCompressedData(PackChars);
            Assert.Equal("abracadabra", new string(new HuffmanCompressedData<char>(packed, UnpackChars).RetrieveOriginalData()));

            byte[] packed2 = new HuffmanCompressor<char>().GetCompressedData(text, PackChars);
            int offset = 0;
            Assert.Equal("abracadabra", new string(new HuffmanCompressor<char>().GetUncompressedData(packed2, ref offset, UnpackChars)));
            // An empty sequence ahead of another one in the same buffer.
            HuffmanCompressor<char>.UnpackSymbols none = (byte[] data, ref int at) => new char[0];
            byte[] buffer = new HuffmanCompressor<char>().GetCompressedData(new char[0], PackChars).Concat(packed2).ToArray();
            offset = 0;
            // This call must move offset past the empty block, or the next call would not start at
            // the second encoding.
            Assert.Empty(new HuffmanCompressor<char>().GetUncompressedData(buffer, ref offset, none));
            Assert.Equal("abracadabra", new string(new HuffmanCompressor<char>().GetUncompressedData(buffer, ref offset, UnpackChars)));

            // Assert.Throws matches the exact type, so the corrupted data has to raise a plain
            // Exception, not a subclass.
            packed[packed.Length - 1] ^= 0xFF;
            Assert.Throws<Exception>(() => new HuffmanCompressedData<char>(packed, UnpackChars));

            // Fibonacci frequencies give codes up to 39 bits long.
            Dictionary<int, int> fibonacci = new Dictionary<int, int>();
            // Each step sets b to a + b and then a to the old b, so a runs 1, 1, 2, 3, 5, ...; the
            // 40th term, 102334155, still fits an int.
            for (int i = 0, a = 1, b = 1; i < 40; i++, b = a + b, a = b - a)
                fibonacci[i] = a;
            int[] symbols = Enumerable.Range(0, 40).ToArray();
            offset = 0;
            // Both compressors are built from the same frequency table, so coder and decoder agree
            // on the codes.
            Assert.Equal(symbols, new ListCompressor<int>(fibonacci).GetUncompressedData(new ListCompressor<int>(fibonacci).GetCompressedData(symbols), ref offset));
        }

        [Fact]
        public void PeakListsAndBinarySearch()
        {
            // The peaks are given out of order; GetX(0) being 100 shows the list sorts them by x.
            PeakList peaks = new PeakList(new List<SpectralPeak> { new SpectralPeak(300, 5), new SpectralPeak(100, 10), new SpectralPeak(200, 20) });
            Assert.Equal(100, peaks.GetX(0));
            // 190 is 10 from 200 and 90 from 100, so the nearest is index 1.
            Assert.Equal(1, peaks.GetNearestIndex(190));
            Assert.Equal(1, peaks.GetIndexLeftOf(250));
            int start = 0;
            // The range 150 to 350 holds the peaks at 200 and 300: 20 + 5 = 25.
            Assert.Equal(25, peaks.SumIntensity(new RangeDouble(150, 350), ref start));

            List<double> sorted = new List<double> { 1, 3, 5, 7 };
            // The index of the last value strictly below the target: 3 at index 1 for 4, and -1
            // when nothing lies below 1.
            Assert.Equal(1, BinarySearch.GetIndexLeftOf(sorted, 4.0));
            Assert.Equal(-1, BinarySearch.GetIndexLeftOf(sorted, 1.0));
            Assert.Equal(3, BinarySearch.GetIndexLeftOf(sorted, 9.0));
            // An empty list gives int.MinValue, not -1.
            Assert.Equal(int.MinValue, BinarySearch.GetIndexLeftOf(new List<double>(), 1.0));
            // With a run of equal values the result is the last index strictly below the run, 0,
            // never an index inside it; the PeakList on the next line follows the same rule.
            Assert.Equal(0, BinarySearch.GetIndexLeftOf(new List<double> { 1, 3, 3, 3, 3, 5, 7 }, 3.0));
            Assert.Equal(0, new PeakList(new[] { 1, 3, 3, 3, 3, 5, 7 }.Select(x => new SpectralPeak(x, 1)).ToList()).GetIndexLeftOf(3));
        }
    }
}
