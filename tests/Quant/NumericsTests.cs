/*
 * Checks the numeric routines against problems with known answers. These are a Levenberg-Marquardt
 * fit of an exponential, Newton-Raphson roots of x^2 - 2, a 2x2 matrix inverse, and a small linear
 * program solved by the simplex routine. Statistics is checked for t values, average and standard
 * error, quartiles, and a least-squares fit with one coefficient held. Each result is compared to
 * the exact value within a set number of decimal places.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.NLR;
using Xunit;

namespace Tests.Quant
{
    public class NumericsTests
    {
        /// <summary>
        /// x^2 - 2 has its positive root, sqrt(2), inside the bracket 0 to 3, and ValueDF returns
        /// the derivative 2x through its out parameter.
        /// </summary>
        class Sqrt2 : INewtonRaphsonFunc
        {
            public double Value(double x) { return x * x - 2; }
            public double ValueDF(double x, out double dfdx) { dfdx = 2 * x; return x * x - 2; }
        }

        [Fact]
        public void LevenbergMarquardtFitsAnExponential()
        {
            double[] x = { 0, 1, 2, 3, 4 };
            double[] y = new double[5];
            for (int i = 0; i < 5; i++) y[i] = 2.0 * Math.Exp(-0.5 * x[i]);
            // For the model y = a0 exp(a1 x), dyda receives the partial derivatives: exp(a1 x) for
            // a0 and a0 x exp(a1 x) for a1.
            Funcs f = (xi, a, dyda) =>
            {
                double e = Math.Exp(a[1] * xi);
                dyda[0] = e;
                dyda[1] = a[0] * xi * e;
                return a[0] * e;
            };
            // The data come from a0 = 2 and a1 = -0.5 with no noise, and the fit starts from 1 and
            // -1. The fitted values should therefore match to four places and chi-square should be
            // near zero.
            var lm = new LevenbergMarquardt(x, y, null, new[] { 1.0, -1.0 }, f, 1e-10);
            lm.Fit();
            Assert.Equal(2.0, lm.FitParams[0], 4);
            Assert.Equal(-0.5, lm.FitParams[1], 4);
            Assert.True(lm.ChiSquare < 1e-8);
        }

        [Fact]
        public void NewtonRaphsonFindsTheRoot()
        {
            Assert.Equal(Math.Sqrt(2), NewtonRaphson.FindRoot(new Sqrt2(), 0, 3, 1e-10), 9);
            Assert.Equal(Math.Sqrt(2), NewtonRaphson.SafeFindRoot(new Sqrt2(), 0, 3, 1e-10), 9);
        }

        [Fact]
        public void MatrixInverseAndProduct()
        {
            // The determinant is 4*6 - 7*2 = 10, so the inverse is {6, -7; -2, 4} / 10. The second
            // matrix has determinant 1*4 - 2*2 = 0, and Inverse throws ArgumentException for it.
            var m = new Matrix(new double[,] { { 4, 7 }, { 2, 6 } });
            Matrix inv = m.Inverse();
            Assert.Equal(0.6, inv[0, 0], 12);
            Assert.Equal(-0.7, inv[0, 1], 12);
            Assert.Equal(-0.2, inv[1, 0], 12);
            Assert.Equal(0.4, inv[1, 1], 12);
            Assert.True((m * inv).IsUnitMatrix(1e-12));
            Assert.Throws<ArgumentException>(() => new Matrix(new double[,] { { 1, 2 }, { 2, 4 } }).Inverse());
        }

        [Fact]
        public void SimplexMaximizesUnderConstraints()
        {
            // maximize x1 + x2 with x1 + 2 x2 <= 4 and 3 x1 + x2 <= 6: x1 = 1.6, x2 = 1.2, z = 2.8
            double[][] a =
            {
                new double[4],
                new double[] { 0, 0, 1, 1 },
                new double[] { 0, 4, -1, -2 },
                new double[] { 0, 6, -3, -1 },
                new double[4],
            };
            int[] izrov, iposv;
            // The expected status is 0. Afterwards a[1][1] holds the optimum, and iposv[i] names
            // the variable whose value is in column 1 of row i + 1. Only indexes up to n = 2 are
            // copied, because only x1 and x2 are wanted.
            Assert.Equal(0, new Simplex().RunSimplexMethod(a, 2, 2, 0, 0, 2, out izrov, out iposv));
            Assert.Equal(2.8, a[1][1], 10);
            double[] solution = new double[3];
            for (int i = 1; i <= 2; i++)
                if (iposv[i] <= 2) solution[iposv[i]] = a[i + 1][1];
            Assert.Equal(1.6, solution[1], 10);
            Assert.Equal(1.2, solution[2], 10);

            // the same two <= rows (m1 = 2) and x1 + x2 >= 1 (m2 = 1) keep the optimum 2.8
            double[][] b = { new double[4], new double[] { 0, 0, 1, 1 }, new double[] { 0, 4, -1, -2 },
                new double[] { 0, 6, -3, -1 }, new double[] { 0, 1, -1, -1 }, new double[4] };
            // b adds x1 + x2 >= 1 as a fourth row, stored as bound 1 followed by -1, -1. The point
            // (1.6, 1.2) already meets that row, so the optimum stays 2.8.
            Assert.Equal(0, new Simplex().RunSimplexMethod(b, 2, 3, 2, 1, 0, out izrov, out iposv));
            Assert.Equal(2.8, b[1][1], 10);
        }

        [Fact]
        public void StatisticsTValueAndStandardError()
        {
            // With 10 degrees of freedom the 95% value is 2.228139 and the 99% value about 3.169.
            // At 100 degrees of freedom the expected result is 1.96 to five places.
            Assert.Equal(2.228139, Statistics.GetTValue(0.95, 10), 5);
            Assert.Equal(3.169, Statistics.GetTValue(0.99, 10), 2);
            Assert.Equal(1.96, Statistics.GetTValue(0.95, 100), 5);
            double average, stdErr;
            Statistics.GetAverageAndStandardError(new double[] { 1, 2, 3, 4, 5 }, out average, out stdErr);
            Assert.Equal(3.0, average, 12);
            // For 1 to 5 the sample variance is 10 / 4 = 2.5, using n - 1 as the divisor, so the
            // standard error is sqrt(2.5) / sqrt(5).
            Assert.Equal(Math.Sqrt(2.5) / Math.Sqrt(5), stdErr, 12);

            double q1, median, q3;   // n = 9: Q1 mirrors Q3 (0.25 and 0.75 of positions 6 and 7)
            Statistics.GetMedianAndQuartiles(new double[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, out q1, out median, out q3);
            Assert.Equal(8 - q3, q1, 12);

            // y = 1 + 2x + 3x^2 with the x coefficient held at 2: the other two are fitted
            double[] x = { 0, 1, 2, 3, 4, 5 }, y = { 1, 6, 17, 34, 57, 86 }, a = { 0, 2, 0 };
            double[][] covar;
            // The callback fills the basis functions 1, x and x^2 for each x. a goes in with the x
            // coefficient 2 and comes out with the constant and the x^2 coefficient fitted to 1
            // and 3.
            Statistics.LinearLeastSquaresFit(x, y, null, a, new[] { 0, 2, 0 }, 2, out covar, (v, f) => { f[0] = 1; f[1] = v; f[2] = v * v; });
            Assert.Equal(1.0, a[0], 9);
            Assert.Equal(3.0, a[2], 9);
        }
    }
}
