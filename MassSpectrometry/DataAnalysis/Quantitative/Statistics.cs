using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Utility methods for statistical calculations.
    /// </summary>
    public class Statistics
    {
        #region Linear Least Squares fit
        /// <summary>
        /// Fills fitValues with each basis function evaluated at x, one slot per coefficient in a.
        /// </summary>
        public delegate void FitFunctions(double x, double[] fitValues);
        #endregion // Linear least squares fit

        #region t95 table for computing confidence intervals
        // Array of t95 values for first 30 values of degrees of freedom. 
        private static readonly double[] T95 = {
                                            double.PositiveInfinity,
                                            12.70620473,
                                            4.30265273,
                                            3.182446305,
                                            2.776445105,
                                            2.570581835,
                                            2.446911846,
                                            2.364624251,
                                            2.306004133,
                                            2.262157158,
                                            2.228138842,
                                            2.200985159,
                                            2.178812827,
                                            2.160368652,
                                            2.144786681,
                                            2.131449536,
                                            2.119905285,
                                            2.109815559,
                                            2.100922037,
                                            2.09302405,
                                            2.085963441,
                                            2.079613837,
                                            2.073873058,
                                            2.068657599,
                                            2.063898547,
                                            2.059538536,
                                            2.055529418,
                                            2.051830493,
                                            2.048407115,
                                            2.045229611
                                        };
        /// <summary>
        /// Degrees of freedom past the table use the normal-distribution value.
        /// </summary>
        private const double T95_Limit = 1.96; // should be sufficient approximation for df > 30
        #endregion

        #region random number generation for the Normal Distribution
        /// <summary>
        /// Shared static generator; the class holds no lock around it.
        /// </summary>
        static Random s_random = new Random();
        #endregion

        /// <summary>
        /// Two-sided t value for a confidence given as a fraction; 0.95 comes from the table. df 0
        /// gives infinity and a negative df throws.
        /// </summary>
        public static double GetTValue(double confidence, int df)
        {
            double tValue = df < T95.Length ? T95[df] : T95_Limit;
            if (confidence != 0.95 && df > 0)
            {
                // Solve I(df/(df+t^2); df/2, 1/2) = 1 - confidence for t by bisection.
                double lo = 0.0, hi = 1.0e6;
                for (int i = 0; i < 200; i++)
                {
                    tValue = 0.5 * (lo + hi);
                    if (global::Mathematics.SpecialFunction.IncompleteBetaFunction(0.5f * df, 0.5f, (float)(df / (df + tValue * tValue))) > 1.0 - confidence)
                        lo = tValue;
                    else
                        hi = tValue;
                }
            }

            return tValue;
        }

        #region random sampling 

        public static void SetRandomSeed(int seed)
        {
            // Replaces the generator so that later samples can be reproduced. A stored spare
            // sample from the old generator is still returned first.
            s_random = new Random(seed);
        }

        // Random value from the standard normal distribution (polar Box-Muller method).
        public static double SampleGaussian()
        {
            // Use previous value, or store and get extra value calculated without overhead
            if (s_gotRand)
            {
                // Each Box-Muller round makes two independent deviates; the second is kept for the
                // next call.
                s_gotRand = false;
                return s_rand;
            }

            double u, v, r;

            // Get x,y in box 2x2 centered on (0,0) with r^2 <= 1 (inside unit circle) as test
            do
            {
                u = 2.0 * s_random.NextDouble() - 1.0;     // random number in [-1, 1)
                v = 2.0 * s_random.NextDouble() - 1.0;
                // r = 0 would break the log; it is not excluded, but NextDouble makes it very
                // unlikely.
                r = u * u + v * v;
            } while (r > 1.0);
            // if x,y outside unit circle, try again

            // Apply magic transform
            double magic = Math.Sqrt(-2.0 * Math.Log(r) / r);
            // u and v scaled by the same factor give two independent standard normal values.
            s_rand = u * magic;
            s_gotRand = true;

            return v * magic;
        }

        // static vars
        static double s_rand = 0.0;
        static bool s_gotRand = false;

        #endregion
        #region linear least squares fitting
        // General purpose fitting function
        // x0    - input independent variable columns
        // y0    - input 'experimentally determined' dependent variable
        // sig   - array of std deviations in experiment x,y
        // a     - array of coefficients to be fitted
        // lista - pointer to array of indexes of coefficients to be fitted from array a
        // mfit  - number of coefficients in lista to fit
        // covar - covariance matrix of fit
        // funcs - delegate that implements fitting - gets called for every data point
        // returns chiSquared
        public static double LinearLeastSquaresFit(double[] x, double[] y, double[] sig,
                                        double[] a, int[] lista, int mfit, out double[][] covar,
                                        FitFunctions fitFunctions)
        {
            // check data is consistent
            Debug.Assert(x.Length == y.Length); 

            // test inputs
            // check that arrays
            Debug.Assert(a.Length > 0);
            Debug.Assert(x.Length == y.Length);
            Debug.Assert(sig == null || sig.Length == y.Length);
            // check that lista is only referenced once

            int ma = a.Length;
            // By default all coefficients are fitted. With a caller list, the first mfit entries
            // are fitted and the fixed indices are appended after them.
            if (lista == null)
            {
                lista = new int[ma];
                for (int i = 0; i < ma; ++i)
                {
                    lista[i] = i;
                }
            }
            else
            {
                // Each index not among the fitted ones is added to the array after the first mfit
                // entries, so lista must have room for all ma indices.
                int j = mfit;
                for (int l = 0; l < ma; ++l)
                {
                    int ok = 0;
                    for (int k = 0; k < mfit; ++k)
                    {
                        if (lista[k] == l)
                        {
                            ok++;
                        }
                    }
                    if (ok == 0)
                    {
                        lista[j++] = l;
                    }
                    else if (ok > 1)
                    {
                        // An index listed more than once among the fitted coefficients is
                        // rejected.
                        throw new ArgumentException("Duplicate value in coefficient index array", "lista");
                    }
                }
                if (j != ma)
                {
                    // Fails when the list cannot be completed to a permutation of 0 to ma-1.
                    throw new ArgumentException("Invalid coefficient index array", "lista");
                }
            }

            // initialize matrix to zero
            covar = new double[ma][];
            // Right-hand side in the n-by-1 form that GaussJordan takes.
            double[][] beta = new double[ma][];
            for (int i = 0; i < ma; ++i)
            {
                covar[i] = new double[ma];
                for (int j = 0; j < ma; ++j)
                {
                    covar[i][j] = 0.0;
                }
                beta[i] = new double[1];
                beta[i][0] = 0.0;
            }

            // define sig if not defined
            int ndata = x.Length;
            if (sig == null)
            {
                sig = new double[ndata];
                for (int i = 0; i < ndata; ++i)
                {
                   // Unit deviations make the weights 1, giving an ordinary unweighted fit.
                   sig[i] = 1.0;
                }
            }
            else
            {
                for (int i = 0; i < ndata; ++i)
                {
                    // Each point is weighted by 1/sig squared, so a zero deviation would divide by
                    // zero.
                    if (sig[i] == 0)
                    {
                        throw new ArgumentException("Zero standard deviations not allowed; index = " + i);
                    }
                }
            }

            double[] afunc = new double[ma];

            for(int i = 0; i < ndata; ++i)
            {
                fitFunctions(x[i], afunc);
                double ym = y[i];
                // extra parameters for reduced chisqr fit (LIMFIT)
                if (mfit < ma)
                {
                    for (int j = mfit; j < ma; ++j) // mfit should be < ma
                    {
                        // Subtracts what the fixed coefficients contribute, leaving only the
                        // fitted ones to explain the residual.
                        ym -= a[lista[j]] * afunc[lista[j]];
                    }
                }
                // summation loop to accumulate covariance matrix
                double sig2i = 1.0 / (sig[i] * sig[i]);
                for (int j = 0; j < mfit; ++j) // mfit should be < ma
                {
                    double wt = afunc[lista[j]] * sig2i;
                    for (int k = 0; k <= j; ++k)
                    {
                        // Only the lower triangle is accumulated; it is mirrored below.
                        covar[j][k] += wt * afunc[lista[k]];
                    }
                    beta[j][0] += wt * ym;
                }
            }//next data point

            // matrix is symmetric, so mirror in another triangle
            if (mfit > 1)
            {
                for (int j = 1; j < mfit; ++j)
                {
                    for (int k = 0; k < j; ++k)
                    {
                        covar[k][j] = covar[j][k];
                    }
                }
            }
            // Invert covariance matrix (only the mfit-by-mfit block of fitted coefficients)
            double[][] subCovar = new double[mfit][];
            double[][] subBeta = new double[mfit][];
            for (int j = 0; j < mfit; ++j)
            {
                subCovar[j] = new double[mfit];
                Array.Copy(covar[j], subCovar[j], mfit);
                subBeta[j] = new double[1];
                subBeta[j][0] = beta[j][0];
            }
            MatrixAlgorithms.GaussJordan(subCovar, subBeta);
            for (int j = 0; j < mfit; ++j)
            {
                Array.Copy(subCovar[j], covar[j], mfit);
                beta[j][0] = subBeta[j][0];
            }
            
            for (int j = 0; j < mfit; ++j)
            {
                a[lista[j]] = beta[j][0];
            }

            // calculate chi squared
            double chi2 = 0.0;
            for (int i = 0; i < ndata; ++i)
            {
                // Chi-squared uses every coefficient, fixed and fitted, in the residuals.
                fitFunctions(x[i], afunc);
                double sum = 0.0;
                for (int j = 0; j < ma; ++j)
                {
                    sum += a[j] * afunc[j];
                }
                double tmp = (y[i] - sum) / sig[i];
                chi2 += tmp * tmp;
            }

            CovarianceSort(covar, ma, lista, mfit);

            return chi2;
        }

        /// <summary>
        /// Spreads the mfit-by-mfit result back to the original coefficient positions. Rows and
        /// columns of fixed coefficients end up zero.
        /// </summary>
        private static void CovarianceSort(double[][] covar, int ma, int[] lista, int mfit)
        {
            // covariance matrix only depends on lista values, so we now sort whole matrix
            for (int i = 0; i < ma; ++i)
            {
                for (int j = i + 1; j < ma; ++j)
                {
                    // Clears the lower triangle, which then receives the entries moved to their
                    // original indices.
                    covar[j][i] = 0.0;
                }
            }
            for (int i = 0; i < mfit; ++i)
            {
                for (int j = i + 1; j < mfit; ++j)
                {
                    if (lista[j] > lista[i])
                    {
                        covar[lista[j]][lista[i]] = covar[i][j];
                    }
                    else
                    {
                        covar[lista[i]][lista[j]] = covar[i][j];
                    }
                }
            }
            // The diagonal is staged through row 0, so covar[0][0] must be saved before that row
            // is overwritten.
            double swap = covar[0][0];
            for (int j = 0; j < ma; ++j)
            {
                covar[0][j] = covar[j][j];   
                covar[j][j] = 0.0;
            }
            covar[lista[0]][lista[0]] = swap;

            for (int j = 1; j < mfit; ++j)
            {
                covar[lista[j]][lista[j]] = covar[0][j];
            }
            // symmetrize
            for (int j = 1; j < ma; ++j)
            {
                for (int i = 0; i < j; ++i)
                {
                    covar[i][j] = covar[j][i];
                }
            }
        }

        #endregion // end of general fit functions
        #region Statistics functions
        public static double GetAverage(double[] values)
        {
            int count = values.Length;

            // An empty array gives 0 rather than NaN.
            if (count == 0)
            {
                return 0.0;
            }

            double average = 0.0;
            foreach (double d in values)
            {
                average += d;
            }
            average /= (double) count;
            return average;
        }

        /// <summary>
        /// Get the mean average and standard error for supplied values.
        /// Standard error only valid for count > 1.
        /// </summary>
        public static void GetAverageAndStandardError(double[] values, out double average, out double stdErr)
        {
            // Both outputs stay 0 for empty input, and stdErr stays 0 when there is one value.
            average = stdErr = 0.0;

            int count = values.Length;

            if (count == 0)
            {
                return;
            }

            average = 0.0;
            foreach (double d in values)
            {
                average += d;
            }
            average /= (double) count;

            // Standard error only valid for more than one value
            if (count > 1)
            {
                double deviation;
                double sigma = 0.0;
                foreach (double x in values)
                {
                    deviation = x - average;
                    sigma += deviation * deviation;
                }
                // Sample standard deviation with the count-1 divisor, over the square root of count.
                stdErr = Math.Sqrt(sigma / (double)(count - 1)) / Math.Sqrt(count);
            }
        }

        /// <summary>
        /// Get statistical median value of values in list.
        /// List is sorted in the process.
        /// </summary>
        public static int GetMedian (int[] values)
        {
            int n = values.Length;
            // Sorts the caller's array in place. An empty array throws at the index below.
            Array.Sort(values);
            int mid = (n >> 1);

            int med;
            if ((n & 0x1) == 0) // even
            {
                // The sum is done in int and can overflow for large values. Halves are rounded to
                // even, so 2 and 5 give 4.
                med = (int)Math.Round(0.5 * (values[mid - 1] + values[mid]));
            }
            else // odd
            {
                med = values[mid];
            }

            return med;
        }
        /// <summary>
        /// Get statistical median value of values in list.
        /// List is sorted in the process.
        /// </summary>
        public static int GetMedian(List<int> values)
        {
            int n = values.Count;
            values.Sort();
            int mid = (n >> 1);

            int med;
            if ((n & 0x1) == 0) // even
            {
                med = (int)Math.Round(0.5 * (values[mid - 1] + values[mid]));
            }
            else // odd
            {
                med = values[mid];
            }

            return med;
        }
        /// <summary>
        /// Get statistical median value of values in list.
        /// List is sorted in the process.
        /// </summary>
        public static double GetMedian(double[] values)
        {
            int n = values.Length;
            Array.Sort(values);
            int mid = (n >> 1);

            double med;
            if ((n & 0x1) == 0) // even
            {
                med = 0.5 * (values[mid-1] + values[mid]);
            }
            else // odd
            {
                med = values[mid];
            }

            return med;
        }
        /// <summary>
        /// Get statistical median value of values in list.
        /// List is sorted in the process.
        /// </summary>
        public static double GetMedian(List<double> values)
        {
            int n = values.Count;
            values.Sort();
            int mid = (n >> 1);

            double med;
            if ((n & 0x1) == 0) // even
            {
                med = 0.5 * (values[mid - 1] + values[mid]);
            }
            else // odd
            {
                med = values[mid];
            }

            return med;
        }
        /// <summary>
        /// Get statistical median, and upper and lower quartile values of values in list.
        /// List is sorted in the process.
        /// </summary>
        public static void GetMedianAndQuartiles(double[] values, out double firstQuartile, out double median, out double thirdQuartile)
        {
            int n = values.Length;
            Array.Sort(values);
            int mid = (n >> 1);
            // The quartiles interpolate around positions n/4 and 3n/4. Empty input throws, and
            // sizes 1 and 2 may index out of range.
            int half = mid >> 1;
            int mid2 = mid + half;

            if ((n & 0x1) == 0) // even
            {
                median = 0.5 * (values[mid-1] + values[mid]);
                if ((mid & 0x1) == 0) // mid is even
                {
                    firstQuartile = 0.5 * (values[half-1] + values[half]);
                    thirdQuartile = 0.5 * (values[mid2-1] + values[mid2]);
                }
                else // mid is odd
                {
                    firstQuartile = values[half];
                    thirdQuartile = values[mid2];
                }
            }
            else // odd
            {
                median = values[mid];
                if ((mid & 0x1) == 0) // mid even
                {
                    // With n = 9, half is 2, so Q1 is 0.25 of the second value plus 0.75 of the
                    // third.
                    firstQuartile = 0.25 * values[half-1] + 0.75 * values[half];
                    thirdQuartile = 0.75 * values[mid2] + 0.25 * values[mid2 + 1];
                }
                else // mid odd
                {
                    firstQuartile = 0.75 * values[half] + 0.25 * values[half + 1];
                    thirdQuartile = 0.25 * values[mid2] + 0.75 * values[mid2 + 1];
                }
            }
        }
        /// <summary>
        /// Get statistical median, and upper and lower quartile values of values in list.
        /// List is sorted in the process.
        /// </summary>
        public static void GetMedianAndQuartiles(List<double> values, out double firstQuartile, out double median, out double thirdQuartile)
        {
            int n = values.Count;
            values.Sort();
            int mid = (n >> 1);
            int half = mid >> 1;
            int mid2 = mid + half;

            if ((n & 0x1) == 0) // even
            {
                median = 0.5 * (values[mid - 1] + values[mid]);
                if ((mid & 0x1) == 0) // mid is even
                {
                    firstQuartile = 0.5 * (values[half - 1] + values[half]);
                    thirdQuartile = 0.5 * (values[mid2 - 1] + values[mid2]);
                }
                else // mid is odd
                {
                    firstQuartile = values[half];
                    thirdQuartile = values[mid2];
                }
            }
            else // odd
            {
                median = values[mid];
                if ((mid & 0x1) == 0) // mid even
                {
                    firstQuartile = 0.25 * values[half - 1] + 0.75 * values[half];
                    thirdQuartile = 0.75 * values[mid2] + 0.25 * values[mid2 + 1];
                }
                else // mid odd
                {
                    firstQuartile = 0.75 * values[half] + 0.25 * values[half + 1];
                    thirdQuartile = 0.25 * values[mid2] + 0.75 * values[mid2 + 1];
                }
            }
        }
        /// <summary>
        /// Get statistical median value of values in list.
        /// List is sorted in the process.
        /// </summary>
        public static Single GetMedian (float[] values)
        {
            int n = values.Length;
            Array.Sort(values);
            int mid = (n >> 1);

            float med;
            if ((n & 0x1) == 0) // even
            {
                med = 0.5f * (values[mid - 1] + values[mid]);
            }
            else // odd
            {
                med = values[mid];
            }

            return med;
        }
        /// <summary>
        /// Get statistical median value of values in list.
        /// List is sorted in the process.
        /// </summary>
        public static Single GetMedian(List<Single> values)
        {
            int n = values.Count;
            values.Sort();
            int mid = (n >> 1);

            float med;
            if ((n & 0x1) == 0) // even
            {
                med = 0.5f * (values[mid - 1] + values[mid]);
            }
            else // odd
            {
                med = values[mid];
            }
            return med;
        }
        /// <summary>
        /// Get statistical median, and upper and lower quartile values of values in list.
        /// List is sorted in the process.
        /// </summary>
        public static void GetMedianAndQuartiles (float[] values, out float firstQuartile, out float median, out float thirdQuartile)
        {
            int n = values.Length;
            Array.Sort(values);
            int mid = (n >> 1);
            int half = mid >> 1;
            int mid2 = mid + half;

            if ((n & 0x1) == 0) // even
            {
                median = 0.5f * (values[mid-1] + values[mid]);
                if ((mid & 0x1) == 0) // mid is even
                {
                    firstQuartile = 0.5f * (values[half-1] + values[half]);
                    thirdQuartile = 0.5f * (values[mid2-1] + values[mid2]);
                }
                else // mid is odd
                {
                    firstQuartile = values[half];
                    thirdQuartile = values[mid2];
                }
            }
            else // odd
            {
                median = values[mid];
                if ((mid & 0x1) == 0) // mid even
                {
                    firstQuartile = 0.25f * values[half-1] + 0.75f * values[half];
                    thirdQuartile = 0.75f * values[mid2] + 0.25f * values[mid2 + 1];
                }
                else // mid odd
                {
                    firstQuartile = 0.75f * values[half] + 0.25f * values[half + 1];
                    thirdQuartile = 0.25f * values[mid2] + 0.75f * values[mid2 + 1];
                }
            }
        }
        /// <summary>
        /// Get statistical median, and upper and lower quartile values of values in list.
        /// List is sorted in the process.
        /// </summary>
        public static void GetMedianAndQuartiles(List<float> values, out float firstQuartile, out float median, out float thirdQuartile)
        {
            int n = values.Count;
            values.Sort();
            int mid = (n >> 1);
            int half = mid >> 1;
            int mid2 = mid + half;

            if ((n & 0x1) == 0) // even
            {
                median = 0.5f * (values[mid - 1] + values[mid]);
                if ((mid & 0x1) == 0) // mid is even
                {
                    firstQuartile = 0.5f * (values[half - 1] + values[half]);
                    thirdQuartile = 0.5f * (values[mid2 - 1] + values[mid2]);
                }
                else // mid is odd
                {
                    firstQuartile = values[half];
                    thirdQuartile = values[mid2];
                }
            }
            else // odd
            {
                median = values[mid];
                if ((mid & 0x1) == 0) // mid even
                {
                    firstQuartile = 0.25f * values[half - 1] + 0.75f * values[half];
                    thirdQuartile = 0.75f * values[mid2] + 0.25f * values[mid2 + 1];
                }
                else // mid odd
                {
                    firstQuartile = 0.75f * values[half] + 0.25f * values[half + 1];
                    thirdQuartile = 0.25f * values[mid2] + 0.75f * values[mid2 + 1];
                }
            }
        }
        #endregion // statistics functions
    }
}
