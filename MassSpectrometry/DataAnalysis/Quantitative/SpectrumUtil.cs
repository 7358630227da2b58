using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>Utility methods for mass spectra.</summary>
    public class SpectrumUtil
    {
        #region fields

        private const double R_MAX = 0.0001; // max amount of allowable error accompanying a rational-number mass step size estimate.
        private const int MIN_SPECTRUM_POINTS_FOR_STEP_SIZE_ESTIMATE = 3;

        #endregion

        #region methods

        /// <summary>Subtract a background spectrum from a peak spectrum.</summary>
        /// <param name="m1">(input) the peak spectrum mass-to-charge values</param>
        /// <param name="a1">(input) the peak spectrum abundance values</param>
        /// <param name="m2">(input) the background spectrum mass-to-charge values</param>
        /// <param name="a2">(input) the background spectrum abundance values</param>
        /// <param name="parameters">parameters specifying how spectrum subtraction should be done</param>
        /// <param name="mResult">(output) the subtracted spectrum's mass-to-charge values, sorted ascending</param>
        /// <param name="aResult">(output) the subtracted spectrum's abundance values</param>
        public static void SubtractBackgroundSpectrum(double[] m1, float[] a1,
            double[] m2, float[] a2, SpectrumSubtractionParams parameters,
            out double[] mResult, out float[] aResult)
        {
            // Spectrum 1 and spectrum 2 must each pair every m/z with one abundance; a null array
            // fails here with a NullReferenceException rather than this ArgumentException.
            if (m1.Length != a1.Length || m2.Length != a2.Length || parameters == null)
            {
                throw new ArgumentException();
            }

            // map each spectrum onto a grid using the rational number step size or the configured mz step size,
            // as appropriate based on the settings and what we are able to grab from the data
            double mzStepSize = GetMzStepSize(m1, m2, parameters);
            // Grid size is the largest m/z divided by the step, plus one for the zero bin; with a
            // top m/z of 500.0 and a step of 0.5 that gives 1001 bins.
            int n1 = GetNumberOfGridPoints(m1, parameters.AssumeSortedMz, mzStepSize);
            int n2 = GetNumberOfGridPoints(m2, parameters.AssumeSortedMz, mzStepSize);
            // Spectrum 2 gets at least as many bins as spectrum 1 so that every bin index read
            // while subtracting exists in both arrays.
            int n = Math.Max(n1, n2);

            //need to store resulting mass and abundance values
            double[] mMapped1 = new double[n1]; // spectrum 1 mass-to-charge values mapped onto a finer grid
            // Sized to the larger grid, not to n2, so SubtractOnGrid can index it with every bin
            // of spectrum 1.
            double[] mMapped2 = new double[n]; // spectrum 2 mass-to-charge values
            float[] aMapped1 = new float[n1]; // spectrum 1 abundance values on the finer grid
            float[] aMapped2 = new float[n]; // spectrum 2 abundance values

            // Both spectra use the same step, so a given bin index means the same m/z in each of
            // them.
            MapToGrid(m1, a1, mzStepSize, parameters.ResolutionStrategy, mMapped1, aMapped1);
            MapToGrid(m2, a2, mzStepSize, parameters.ResolutionStrategy, mMapped2, aMapped2);

            // Iterate over bins, subtracting spectra at each bin and storing data-containing bins
            List<double> mzOut = new List<double>(n1);
            // Capacity n1 is an upper bound, since at most one result comes from each bin of
            // spectrum 1.
            List<float> abundOut = new List<float>(n1);

            // Only spectrum 1's m/z values are carried into the result, and bins are visited in
            // index order, which is what gives the ascending output.
            SubtractOnGrid(mMapped1, aMapped1, aMapped2, mzOut, abundOut);

            // Set result from the data-containing masses and abundances lists
            mResult = mzOut.ToArray();
            aResult = abundOut.ToArray();
        }

        /// <summary>
        /// Prefers a step found in the data, falling back to the configured MzStepSize when data
        /// estimation is off or gives no positive value.
        /// </summary>
        private static double GetMzStepSize(double[] m1, double[] m2, SpectrumSubtractionParams parameters)
        {
            if (parameters.GetMzStepSizeFromData)
            {
                // Calculate rational number step size for bigger step sizes
                // Find step size for both spectra. If they are the same, 
                // stop and return, if they are not, find a step size that
                // works for both.

                // find step size for both spectra
                double step1 = FindMzStepSize(m1, parameters.AssumeSortedMz);
                double step2 = FindMzStepSize(m2, parameters.AssumeSortedMz);

                // if they are the same just return it
                if (step1 > 0 && step2 > 0)
                {
                    // Exact equality is enough here because FindMzStepSize returns rounded
                    // rational values.
                    if (step1 == step2)
                    {
                        return step1;
                    }

                    // if we find a rational GCD value, use it
                    int num, denom;
                    // A common rational divisor of the two steps within R_MAX; for steps 0.25 and
                    // 0.1 that divisor is 0.05, so both grids fit on one.
                    double ret = NumbersUtil.FindRationalGCD(step1, step2, R_MAX, out num, out denom);
                    if (ret > 0)
                    {
                        return ret;
                    }
                }
            }

            return parameters.MzStepSize;
        }

        /// <summary>
        /// With assumeSortedMz the last element is taken as the maximum without any check. An empty
        /// array throws here.
        /// </summary>
        private static int GetNumberOfGridPoints(double[] mzArray, bool assumeSortedMz, double mzStepSize)
        {
            int n = mzArray.Length;
            // Unsorted input is scanned for its maximum instead.
            double mzMax = assumeSortedMz ? mzArray[n - 1] : FindMaxMz(mzArray);
            return ((int)Math.Round(mzMax / mzStepSize) + 1);
        }

        /// <summary>
        /// Starts from the last element, so an empty array throws IndexOutOfRangeException.
        /// </summary>
        private static double FindMaxMz(double[] mzArray)
        {
            double max = mzArray[mzArray.Length - 1];
            foreach (double m in mzArray)
            {
                if (m > max)
                {
                    max = m;
                }
            }
            return max;
        }

        /// <summary>
        /// Each point goes into the bin nearest to m/z divided by step. mResult and aResult must be
        /// zeroed and long enough for the largest bin.
        /// </summary>
        private static void MapToGrid(double[] mzArray, float[] abundanceArray, double mzStep,
            MzCollisionResolutionStrategy resolutionStrategy, double[] mResult, float[] aResult)
        {
            for (int i = 0; i < mzArray.Length; i++)
            {
                // bin index
                int gridIndex = (int)Math.Round(mzArray[i] / mzStep);
                // A zero abundance is read as an empty bin, so a real zero-abundance point is
                // overwritten by the next point to reach that bin.
                if (aResult[gridIndex] != 0)
                {
                    if (abundanceArray[i] > aResult[gridIndex])
                    {
                        // A stronger point that collides takes over the bin's m/z under either
                        // strategy, so the bin reports the m/z of its most intense point.
                        mResult[gridIndex] = mzArray[i];
                        switch (resolutionStrategy)
                        {
                            case MzCollisionResolutionStrategy.Max:
                                aResult[gridIndex] = abundanceArray[i];
                                break;
                            case MzCollisionResolutionStrategy.Sum:
                                aResult[gridIndex] += abundanceArray[i];
                                break;
                            default:
                                // Only Max and Sum are handled; any other strategy is rejected
                                // once a collision happens.
                                throw new ApplicationException();
                        }
                    }
                    else
                    {
                        switch (resolutionStrategy)
                        {
                            case MzCollisionResolutionStrategy.Max:
                                break;
                            case MzCollisionResolutionStrategy.Sum:
                                aResult[gridIndex] += abundanceArray[i];
                                break;
                            default:
                                throw new ApplicationException();
                        }
                    }
                }
                else
                {
                    // This bin was empty, so the point is copied into it as is.
                    mResult[gridIndex] = mzArray[i];
                    aResult[gridIndex] = abundanceArray[i];
                }
            }
        }

        /// <summary>
        /// Keeps only bins where the peak is above the background. Zero or negative differences are
        /// dropped, so empty bins never reach the output.
        /// </summary>
        private static void SubtractOnGrid(double[] mappedMz1, float[] mappedAbund1, float[] mappedAbund2,
            List<double> mResult, List<float> aResult)
        {
            for (int i = 0; i < mappedMz1.Length; ++i)
            {
                // for each bin, see if the spectrum is greater at this bin than the background
                float res = mappedAbund1[i] - mappedAbund2[i];
                if (res > 0)
                {
                    mResult.Add(mappedMz1[i]);
                    aResult.Add(res);
                }
            }
        }

        /// <summary>Find the most likely divisor that the step size values for this data were determined with.</summary>
        /// <param name="mz">an array of mass-to-charge values, not assumed to be sorted</param>
        /// <returns>the mass-to-charge step size, rounded to a "nice" rational number if possible; -1 if no step size could be found</returns>
        /// <remarks>
        /// <para>
        /// A quick implementation that was appropriate for the needs of 2 Feb 2011.
        /// Created to support accurate mass spectrum grid mapping in SpectrumSubtraction computation.
        /// </para>
        /// <para>
        /// The method assumes that spectra have a constant m/z step factor.
        /// If some or all values are unrounded, it attempts to find a step size
        /// that evenly spaces the spectrum points anyway.
        /// Even if there is an unusual distribution of values that is impossible to divide into
        /// constant intervals, the method will still attempt to return a value that divides all intervals into an integral,
        /// but possibly very small, number of steps.
        /// </para>
        /// <para>The value returned by this method is expected to be a value that could have been passed in the parameter.</para> 
        /// <para>There's no real reason this method could not work for (0,1127.4), but worry not; no such accurate mass data is known.</para>
        /// </remarks>
        public static double FindMzStepSize(double[] mz)
        {
            // The single-argument overload sorts a copy, so the caller's array is left untouched.
            return FindMzStepSize(mz, false);
        }

        /// <summary>Find the most likely divisor that the step size values for this data were determined with.</summary>
        /// <param name="mz">an array of mass-to-charge values, not assumed to be sorted</param>
        /// <param name="assumeSortedMz">true if mz values are sorted, false if they are not</param>
        /// <returns>the best estimate of the mass-to-charge step size; this value is the GCD; 
        /// -1 if there are fewer than three mz value deltas or no step size fits all deltas</returns>
        /// <remarks>
        /// <para>
        /// A quick implementation that was appropriate for the needs of 2 Feb 2011.
        /// Created to support accurate mass spectrum grid mapping in SpectrumSubtraction computation.
        /// </para>
        /// <para>
        /// The method assumes that spectra have a constant m/z step factor.
        /// If some or all values are unrounded, it attempts to find a step size
        /// that evenly spaces the spectrum points anyway.
        /// Even if there is an unusual distribution of values that is impossible to divide into
        /// constant intervals, the method will still attempt to return a value that divides all intervals into an integral,
        /// but possibly very small, number of steps.
        /// </para>
        /// <para>The value returned by this method is expected to be a value that could have been passed in the parameter.</para> 
        /// <para>There's no real reason this method could not work for (0,1127.4), but worry not; no such accurate mass data is known.</para>
        /// </remarks>
        public static double FindMzStepSize(double[] mz, bool assumeSortedMz)
        {
            // approach: 
            // 1. get deltas
            // 2. eliminate 0-step size deltas
            // 3. round smallest to nearest rational step size
            // 4. iteratively check the divisibility of the other deltas by the stepSize,
            //                  and if they are not divisible, compute the GCD by the Euclidean algorithm
            // 5. return the first step size that divides all deltas

            int n = mz.Length;

            if (!assumeSortedMz)
            {
                // The mz parameter now refers to a sorted copy, so the caller's array is not
                // reordered.
                mz = SortMzValues(mz);
            }

            // 1. input: run through this spectrum, getting mz values
            // output: new list (or array) of deltas

            // a numerically increasing list of most likely mz step sizes
            List<double> stepSizeCandidates = new List<double>(n - 1);
            // Gaps between neighbours; repeated m/z values give zero gaps, which are dropped
            // because no step can divide them usefully.
            for (int i = 1; i < n; i++)
            {
                double delta = mz[i] - mz[i - 1];
                // A single-element array creates a list with capacity 0 and yields no gaps. An
                // empty array makes n - 1 equal to -1 and the constructor throws.
                if (delta != 0.0)
                {
                    stepSizeCandidates.Add(delta);
                }
            }

            // At least three non-zero gaps are needed (MIN_SPECTRUM_POINTS_FOR_STEP_SIZE_ESTIMATE
            // - 1 is 2, and Count must be greater than it); otherwise the result is -1.
            if (stepSizeCandidates.Count > MIN_SPECTRUM_POINTS_FOR_STEP_SIZE_ESTIMATE - 1)
            {
                // Ascending order makes the first candidate the smallest gap, which is the most
                // likely step.
                stepSizeCandidates.Sort();

                // 3. see if we even need to do more processing!
                double stepSize = GetRoundedStepSize(stepSizeCandidates[0], R_MAX);
                if (stepSize > 0)
                {
                    // see if the step size works for all deltas
                    if (ValidateStepSize(stepSize, stepSizeCandidates, R_MAX))
                    {
                        // Fast path: the smallest gap already divides every gap.
                        return stepSize;
                    }

                    // 4. computation of GCD
                    // iteratively compute the GCD and compare to the previous value
                    for (int i = 1; i < stepSizeCandidates.Count; i++)
                    {
                        // Gaps within R_MAX of the previous one add no new information, so the GCD
                        // is refined only when the gap size really changes.
                        if (stepSizeCandidates[i] - stepSizeCandidates[i - 1] > R_MAX) // we need to check again.
                        {
                            // find a Greatest Common Denominator
                            int num, denom;
                            // The step shrinks toward a common divisor; for example 0.3 and 0.5
                            // give 0.1.
                            stepSize = NumbersUtil.FindRationalGCD(stepSize, stepSizeCandidates[i], R_MAX, out num, out denom);
                            if ((stepSize > 0) && (ValidateStepSize(stepSize, stepSizeCandidates, R_MAX)))
                            {
                                return stepSize;
                            }
                        }
                    }
                }

            } // end Count >= 3

            // if there were fewer than three deltas, or the method otherwise fails,
            // return -1 to indicate an error
            return -1;
        }

        /// <summary>Get a sorted copy of an array of double values.</summary>
        /// <param name="mz">the values to copy and sort</param>
        /// <returns>a new array of sorted mass-to-charge values (ascending)</returns>
        private static double[] SortMzValues(double[] mz)
        {
            // A copy is sorted so that the caller's data keeps its order.
            double[] localArray = new double[mz.Length];
            Array.Copy(mz, localArray, mz.Length);
            Array.Sort(localArray);
            return localArray;
        }

        /// <summary>Returns the value rounded to the closest "nice" rational number.</summary>
        /// <param name="stepSize">step size</param>
        /// <param name="precision">the max difference between the input and the reduced value for the input to be considered intile</param>
        /// <returns>the reduced value of <paramref name="stepSize"/>, or the actual input without modification</returns>
        private static double GetRoundedStepSize(double stepSize, double precision)
        {
            int numerator, denominator;
            // The numerator and denominator outputs are not used; only the rounded value is
            // needed.
            return NumbersUtil.FindNearestRationalNumber(stepSize, precision, out numerator, out denominator);
        }

        /// <summary>Determines whether every mass-to-charge delta is an integral multiple of the step size.</summary>
        /// <param name="stepSize">the candidate step size</param>
        /// <param name="mzDeltas">the mass-to-charge deltas to check</param>
        /// <param name="precision">the max allowed deviation from an integral multiple</param>
        /// <returns>true if the step size divides all deltas within the precision</returns>
        private static bool ValidateStepSize(double stepSize, List<double> mzDeltas, double precision)
        {
            for (int i = 0; i < mzDeltas.Count; i++)
            {
                // Each gap must lie within precision of a whole multiple of the step; for a step
                // of 0.1, a gap of 0.30005 passes and a gap of 0.35 fails.
                if (Math.Abs((Math.Round(mzDeltas[i] / stepSize) * stepSize) - mzDeltas[i]) > precision)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion // methods
    }
}
