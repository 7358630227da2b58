/*
 * Builds a molecule's isotope pattern by exact polynomial expansion, one stick per nominal-mass
 * slot. The constructor gathers the counts of elements that have two or more isotopes and caps the
 * number of slots from the mass range and the spread. CalculateIsotopePattern then convolves one
 * pattern per element: binomial terms for two-isotope elements and repeated squaring for the rest.
 * It tracks a height and an average mass defect for every slot. PackPeaks scales the heights so
 * the tallest is 1, and the constructor divides the masses by |charge| into a PeakList. The
 * statistics properties read that list, while the profile properties lazily call CalculateSpectrum
 * once to sample a sum of Gaussians.
 */
using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis;
using Biochemistry;
using BasicTypes;

namespace IsotopePatternCalculator
{
    /// <summary>
    /// Calculate isotope pattern in exact mathematics.
    /// </summary>
    /// <remarks>
    /// This algorithm uses polynomial algebraic expansion to generate the isotope pattern accurately. To keep 
    /// the full accuracy, it's required that the parameter maxPeakCount be equal to the number of peaks in the 
    /// profile.
    /// By exploiting the trivial fact that (A+B)^N=((A+B)^(N/2))*((A+B)^(N/2)),  the complexity of this algorithm is 
    /// actually: O(log(n)) if the total number of isotope atoms, where n <= 65535.
    /// It's probabily not the optimal algorithm, but it works well for small molecules.
    /// </remarks>
    public class IsotopePatternCalculatorAlgebra : CalculatorBase, IIsotopePattern
    {
        /// <summary>
        /// Supplies PeakWidthFunction, which is read only by CalculateSpectrum when the profile is
        /// first requested.
        /// </summary>
        IsotopePatternCalculatorParameters m_userParameters;
        /// <summary>
        /// Holds one peak per nominal slot in ascending mass, so index 0 is the lightest
        /// isotopologue; MZMono and CalculateSpectrum depend on that order.
        /// </summary>
        PeakList m_isotopePeaks;

        /// <summary>
        /// Stays null until a profile property is read; the null check in those getters is what
        /// triggers CalculateSpectrum.
        /// </summary>
        double[] m_spectrum = null;
        int m_z;
        /// <summary>
        /// Together with m_startMZ and m_margin, this is a placeholder that CalculateSpectrum
        /// overwrites.
        /// </summary>
        double m_deltaMZ = -1.0f;
        double m_startMZ = double.NaN;
        double m_margin = -1.0f;

        #region Constructors

        public IsotopePatternCalculatorAlgebra(Molecule molecule, short z, IsotopePatternCalculatorParameters userParameter)
        {
            m_userParameters = userParameter;
            m_z = z;

            // Mass of the lightest isotopologue, less z electron masses, so a positive charge
            // removes electrons and a negative one adds them.
            double m0 = molecule.LowestIsotopeMass - m_z*Constants.ElectronMass;

            // Only elements with at least two isotopes are added here. Single-isotope elements
            // still count toward maxMZ but produce no spread of their own.
            Dictionary<byte, float> counts = new Dictionary<byte,float>();           
            SortedList<byte, ushort> composition = molecule.NaturalPart.ElementCounts;
                                  
            double variance = 0;         
            int maxPeakCount =1;          
            // Becomes an average mass: the artificial-isotope mass plus each natural element's
            // abundance-weighted mass times its count. It is used only to bound the number of
            // slots.
            double maxMZ = molecule.MassOfArtificialIstopes;
            
            foreach (byte atomicNumber in composition.Keys)
            {
                ushort inputCount = composition[atomicNumber];
                maxMZ += inputCount* GetCentroidMass(atomicNumber);                 
                int isotCount = PeriodicTable.GetIsotopeCount(atomicNumber);

                if (isotCount >= 2)
                {
                    // The count is stored as a float because the pattern routines take fractional
                    // counts and round them themselves.
                    counts.Add(atomicNumber, (float)inputCount);                    
                    double sd =PeriodicTable.GetIsotopeMassDistributionSD(atomicNumber);

                    // Variances of independent atoms add, so the total is the sum of count × SD²
                    // over the multi-isotope elements.
                    variance += sd*sd*inputCount;
        
                    byte lastIsotopeNoOfElement = (byte)(isotCount-1);
                    // This is 1 plus the nucleon gap between the heaviest and lightest isotope.
                    // For nucleon numbers 12 and 13 it is 2, so each atom can shift the pattern by
                    // at most one slot.
                    int lastIsotopeNucleonCount = 1 + PeriodicTable.GetNucleonNumber(atomicNumber, lastIsotopeNoOfElement) - PeriodicTable.GetNucleonNumber(atomicNumber, 0);
                        
                    // Gives the most slots the formula could fill: 1 + Σ count × gap. For example,
                    // 10 atoms with a gap of 1 give 11 slots.
                    maxPeakCount += inputCount * (lastIsotopeNucleonCount-1);
                }                          
               
            }

            // The cap is the average-minus-lowest mass gap plus five spread units; the smaller of
            // the cap and the theoretical count is used. Example: a gap of 1.1 and a variance of
            // 0.11 give 1 + (int)(1.1 + 5 × 1.054) = 1 + (int)6.37 = 7 slots.
            int maxPeakCountCap = 1+(int)( (maxMZ - m0) + 5*Math.Sqrt(1+variance));
            if (maxPeakCountCap > maxPeakCount)
                maxPeakCountCap = maxPeakCount;
            SpectralPeak[] peaks = CalculateIsotopePattern(counts, maxPeakCountCap, m0);
                       
            // A neutral molecule is divided by 1 rather than 0, and a negative charge uses its
            // magnitude, so the m/z values are always positive.
            int charge = (m_z == 0) ? 1 : m_z;
            if (charge < 0)
                charge = -charge;
            
            m_isotopePeaks = new PeakList();
            foreach(SpectralPeak peak in peaks)
            {       
                double mz = peak.CentroidMZ/charge;
                // Both location arguments get the same m/z, and the height is already relative to
                // the tallest slot.
                Peak p = new Peak2D(mz, mz, peak.Height, (Peak.Tag)0);
                m_isotopePeaks.Add(p);
            }
        }

        /// <summary>
        /// Takes element counts directly instead of a Molecule. m_z is not assigned here, so it
        /// keeps its default of zero and the divisor is 1. The peaks keep the masses that PackPeaks
        /// produced from m0.
        /// </summary>
        public IsotopePatternCalculatorAlgebra(Dictionary<byte, float> elementCounts, int maxPeakCount, double m0, IsotopePatternCalculatorParameters userParameter)
        {
                m_userParameters = userParameter;
                SpectralPeak[] peaks = CalculateIsotopePattern(elementCounts, maxPeakCount, m0);
                
                int z = (m_z == 0) ? 1 : m_z;
                if (z < 0)
                    z = -z;
                                
                m_isotopePeaks = new PeakList();
                foreach (SpectralPeak peak in peaks)
                {
                    double mz = peak.CentroidMZ / z;
                    Peak p = new Peak2D(mz, mz, peak.Height, (Peak.Tag)0);
                    m_isotopePeaks.Add(p);
                } 
        }

        #endregion

        /// <summary>
        /// Returns the abundance-weighted mean mass, or the only mass for a single-isotope element.
        /// Example: masses 10 and 11 with abundances 3 and 1 give (30 + 11) / 4 = 10.25.
        /// </summary>
        private static double GetCentroidMass(byte atomicNumber)
        {
            double[] s_masses;
            double[] s_abundances;
            PeriodicTable.GetIsotopeDistribution(atomicNumber, out s_masses, out s_abundances);

            int count = s_masses.Length;
            if (count == 1)
                return s_masses[0];
            else
            {
                double mass = 0;
                double totalAbundance = 0;
                for (int i = 0; i < count; i++)
                {
                    mass += s_masses[i] *(s_abundances[i]);
                    totalAbundance += s_abundances[i];
                }
                return mass/totalAbundance;
            }

        }

        /// <summary>
        /// Gets the m/z of the monoiisotopic peak.
        /// </summary>
        public double MZMono
        {
            // Slot 0 is the lightest isotopologue even when its height is small, because PackPeaks
            // keeps every slot, zero-height ones included.
            get { return m_isotopePeaks[0].Location; }
        }

        /// <summary>
        /// Gets the centroid m/z of the isotope peaks.
        /// </summary>
        public double MZCentroid
        {
            get
            {
                // Weights each location by the peak's Intensity; the result is undefined if all
                // intensities are zero.
                double sum = 0; 
                double totalArea = 0; 
                foreach (Peak p in m_isotopePeaks)
                {
                    double area = p.Intensity;
                    sum += p.Location * area;
                    totalArea += area;
                }
                return sum / totalArea;
            }
        }

        /// <summary>
        /// Gets the m/z of the isotope peak with highest intensity.
        /// </summary>
        public double MZAtMax
        {
            get
            {
                // Starting at zero means the getter returns -1 when no height is positive. Ties
                // keep the first peak met, which is the lowest m/z.
                double maxHeight = 0f;
                double mzMax = -1;
                foreach (Peak p in m_isotopePeaks)
                {
                    if (p.Height > maxHeight)
                    {
                        maxHeight = p.Height;
                        mzMax = p.Location;
                    }
                }
                return mzMax;
            }
        }

        /// <summary>
        /// Gets the variance of the m/z on the isotope peaks.
        /// </summary>
        /// <remarks>
        /// A negative return value indicates error. Use it to check the legality of a molecule.
        /// </remarks>
        public double MZStandardDeviationSquared
        {
            get
            {
                // A single peak has no spread, so the getter returns zero without computing a
                // centroid.
                if (m_isotopePeaks.Length < 2)
                    return 0.0f;

                // This is a second pass around the weighted centroid: Σ area × (location −
                // centroid)² / Σ area.
                double mzCenter = MZCentroid;
                double sum = 0f;
                double totalArea = 0;
                foreach (Peak p in m_isotopePeaks)
                {
                    double dm = p.Location - mzCenter;
                    double area = p.Intensity;
                    sum += dm * dm * area;
                    totalArea += area;
                }
                return sum / totalArea;
            }
        }

        /// <summary>
        /// Gets of gets the spectrum, which is calculated as a profile of Gausssion shape for each isotope peak.
        /// </summary>
        public double[] Spectrum
        {
            get
            {
                // The profile is computed once, on first access to any of the four profile
                // properties, and then reused.
                if (m_spectrum == null)
                    CalculateSpectrum();
                return m_spectrum;
            }
        }

        /// <summary>
        /// Gets the m/z at the starting point of the profiled spectrum returned in the "Spectrum" property.
        /// </summary>
        public double StartMZ
        {
            get
            {
                if (m_spectrum == null)
                    CalculateSpectrum();
                return m_startMZ;
            }
        }

        /// <summary>
        /// Gets the m/z increment between each sampling points in the profiled spectrum returned in the "Spectrum" property.
        /// </summary>
        public double DeltaMZ
        {
            get
            {
                if (m_spectrum == null)
                    CalculateSpectrum();
                return m_deltaMZ;
            }
        }

        /// <summary>
        /// Gets the m/z at the end. This cannot be achieved easily with other property like StartMZ or DeltaMZ.
        /// </summary>
        public int SignalEnd
        {
            get
            {
                if (m_spectrum == null)
                    CalculateSpectrum();
                
                // The result is the index of the last sample in the profile, not an m/z;
                // CalculateSpectrum sizes the array to cover the whole pattern plus its margins.
                int maxMZIndex = m_spectrum.Length-1;
                int signalEnd = maxMZIndex;

                return signalEnd;
                
            }
        }

        /// <summary>
        /// Gets the isotope peaks as a list. The list is very fast to return. read case by case.
        /// </summary>
        public PeakList Peaks
        {
            // Returns the stored list itself, so changes made by a caller affect every later
            // statistic from this instance.
            get { return m_isotopePeaks; }
        }

        #region Core Algorithms
        /// <summary>
        /// Starts from a unit stick (height 1, shift 0) and convolves in each element's pattern,
        /// skipping elements with only one non-zero isotope. Because every pattern begins at slot
        /// 0, truncating to maxPeakCount keeps the same leading slots whatever order the dictionary
        /// yields.
        /// </summary>
        internal static SpectralPeak[] CalculateIsotopePattern(Dictionary<byte, float> effectiveAtomCounts, int maxPeakCount, double m0)
        {
            double[] accumulatedHeights = {1.0f};
            double[] accumulatedShifts = {0.0f};
            foreach (byte element in effectiveAtomCounts.Keys)
            {
                double[] heights;
                double[] defects;

                bool legal = GetPatternFromElement(element, effectiveAtomCounts[element], maxPeakCount, out heights, out defects);
                if (legal)
                    Convolve(heights, defects, ref accumulatedHeights, ref accumulatedShifts, maxPeakCount);
            }

            return PackPeaks(m0, accumulatedHeights, accumulatedShifts);
        }

        /// <summary>
        /// Returns false, with null outputs, when only one isotope has non-zero abundance.
        /// Otherwise it uses the binomial path for exactly two isotopes and the power-of-two path
        /// for more.
        /// </summary>
        private static bool GetPatternFromElement(byte atomicNumber, float count, int maxPeakCount, out double[] heights, out double[] massDefects)
        {
            heights = null;
            massDefects = null;

            IList<double> masses;
            IList<double> abundances;
            int componentCount = GetElementDistribution(atomicNumber, out masses, out abundances);
            if (componentCount == 1)            
                //this element has only one non-zero isotope, so don't do convolution for it.
               return false;            
            else
            {
                if (2 == componentCount)
                { 
                    //optimized method for small molecule with only 2 isotopes
                    GetPatternForTwoIsotopeElement(count, maxPeakCount, masses, abundances, out heights, out massDefects);
                }
                else
                {
                    //optimized mthod for protein, or DNA etc
                    GetPatternForMutiIsotopeElement(count, maxPeakCount, masses, abundances, out heights, out massDefects);
                }

                return true;
            }
                    
        }
       
        /// <summary>
        /// Applies the binomial recurrence h[n] = h[n−1] × (a1/a0) × (count−n+1)/n every
        /// nucleonDelta slots and leaves the slots in between at zero. Example: count 2, ratio r
        /// and a gap of 1 give [1, 2r, r²]. A gap of 2 gives [1, 0, 2r, 0, r²].
        /// </summary>
        private static void GetPatternForTwoIsotopeElement(float count, int maxPeakCount, IList<double> masses, IList<double> abundances, out double[] heights, out double[] massDefects)
        {
            // The isotope gap is rounded to whole nucleons, and the fractional remainder goes into
            // massDiff.
            int nucleonDelta = (int)(masses[1] - masses[0] + 0.5);
            // The count is rounded to the nearest integer, giving round(count) + 1 binomial terms.
            int kernelPeakCount = 1 + (int)(count + 0.5);
            int effectiveKernelPeaks = (kernelPeakCount - 1) * nucleonDelta + 1;
            if (effectiveKernelPeaks > maxPeakCount)
                effectiveKernelPeaks = maxPeakCount;

            heights = new double[effectiveKernelPeaks];
            massDefects = new double[effectiveKernelPeaks];
                   
            // Each heavier atom adds the exact-minus-nominal gap, so slot k × gap carries a defect
            // of k × massDiff.
            double massDiff = masses[1]-masses[0] - nucleonDelta;
            double multiplier =abundances[1]/abundances[0];
            int currIndex = 0;
            heights[0] = 1.0; 
            massDefects[0] = 0.0;
            for (int n = 1; n < kernelPeakCount; n++)
            {                     
                int index = currIndex + nucleonDelta;
                // Stops once the next slot would pass the cap. Slots within the cap always fit,
                // because the array is at most maxPeakCount long.
                if (index >= maxPeakCount)
                    return;
                

                heights[index] = heights[currIndex] * multiplier * (count -n+1)/n;
                // Heights are relative (PackPeaks later divides by the maximum), so everything up
                // to this slot is rescaled by the current value. That keeps the recurrence from
                // overflowing while it continues from the rescaled height.
                if (heights[index]>float.MaxValue)
                {
                    double maxIntensity = heights[index];
                    for (int i = 0; i <= index; i++)
                        heights[i] /= maxIntensity;
                }
                 massDefects[index] = massDefects[currIndex] + massDiff;
                currIndex = index;
            }
        }

        /// <summary>
        /// Puts each isotope at its rounded nominal offset from the lightest one, storing its
        /// abundance and its leftover mass defect; gaps stay at zero height. Example: masses 10.0,
        /// 11.02 and 12.01 give three slots with defects 0, 0.02 and 0.01.
        /// </summary>
        private static void GetElementPattern(IList<double> masses, IList<double> abundances, out double[] heights, out double[] defects)
        {
            int n = masses.Count;

            double m0 = masses[0];
            int arraySize = 1+(int)(masses[n-1]- m0 + 0.5);
            heights = new double[arraySize];
            defects = new double[arraySize];

            for (int i = 0; i < n; i++)
            {
                int index = (int)(masses[i]- m0 + 0.5);
                heights[index] =  abundances[i];
                defects[index] = masses[i] - index - m0;                
            }
        }

        /// <summary>
        /// Uses binary exponentiation: baseHeights[j] is the pattern for 2^j atoms, and the count
        /// is built up as a sum of powers of two. Example: 13 atoms starts from base[3] (8 atoms),
        /// adds base[2] (4) leaving 1, then base[0], for 8 + 4 + 1.
        /// </summary>
        private static void GetPatternForMutiIsotopeElement(float effectiveCount, int maxPeakCount, IList<double> masses, IList<double> abundances, out double[] accumulatedHeights, out double[] accumulatedShifts)
        {
            double[] nucleonHeights;
            double[] nucleonMassDefects;

            GetElementPattern(masses, abundances, out nucleonHeights, out nucleonMassDefects);

            // The count is rounded, and a rounded count of zero is treated as a single atom rather
            // than an empty pattern.
            int integral = (int)(effectiveCount+ 0.5);
            if (integral == 0)
                integral = 1;

            accumulatedHeights =(double[]) nucleonHeights.Clone();
            accumulatedShifts = (double[]) nucleonMassDefects.Clone();
            if (integral == 1)
                //no more convolution is needed.
                return;

            //Calculate heights and defects for the proton pattern, and store each developing heights and defects
            //in an array for later use
            int power2Count = 0;
            power2Count = Max2Power(integral);

            double[][] baseHeights = new double[power2Count + 1][];
            double[][] baseShifts = new double[power2Count + 1][];

            baseHeights[0] = (double[]) nucleonHeights.Clone();
            baseShifts[0] = (double[]) nucleonMassDefects.Clone();
            int j;
            for (j = 1; j <= power2Count; j++)
            {
                baseHeights[j] = (double[]) baseHeights[j-1].Clone();
                baseShifts[j] = (double[]) baseShifts[j-1].Clone();
                // baseHeights[j] starts as a copy of entry j−1, so convolving the two doubles the
                // atom count. Convolve replaces the ref entry with a new array and leaves entry
                // j−1 intact.
                Convolve(baseHeights[j-1], baseShifts[j-1], ref baseHeights[j], ref baseShifts[j], maxPeakCount);
            }
            
            // Starts from the largest power of two that fits in the count, so each remaining block
            // in the loop is smaller.
            accumulatedHeights = (double[] )baseHeights[power2Count].Clone();
            accumulatedShifts = (double[]) baseShifts[power2Count].Clone();
            int residue = integral-Power2(power2Count);
            while(residue >0)
            {
                power2Count = Max2Power(residue);
                // Each pass adds the largest power-of-two block that still fits, so the residue
                // falls strictly and the loop runs once per set bit of the count.
                Convolve(baseHeights[power2Count], baseShifts[power2Count], ref accumulatedHeights, ref accumulatedShifts, maxPeakCount);
                residue -= Power2(power2Count);               
            }
        }

        /// <summary>
        /// Returns 2^index by repeated doubling; index 0 gives 1.
        /// </summary>
        private static int Power2(int index)
        {
            int value = 1;
            for (int i = 0; i < index; i++ )
                value*=2;

            return value;
        }

        /// <summary>
        /// Returns floor(log2(count)) for count ≥ 1, and -1 for 0. Example: for 13, value runs 1,
        /// 2, 4, 8 and stops at 16, so index reaches 4 and the result is 3.
        /// </summary>
        private static int Max2Power(int count)
        {
            int index = 0;

            int value = 1;
            while (true)
            {
                if (value > count)
                    break;

                index++;
                value *=2;
            }

            return index-1;
        }
       
        /// <summary>
        /// Drops isotopes whose abundance is zero or negative, keeping masses and abundances
        /// aligned, and returns how many remain.
        /// </summary>
        private static int GetElementDistribution(byte atomicNumber, out IList<double> nonTrivalMasses, out IList<double> nonZeroAbundance)
        {   
            double[] massArray;
            double[] abundanceArray;

            PeriodicTable.GetIsotopeDistribution(atomicNumber, out massArray, out abundanceArray);

            int componentCount = massArray.Length;
            nonTrivalMasses = new List<double>(componentCount);
            nonZeroAbundance = new List<double>(componentCount);
            
            for (int i = 0; i < componentCount; i++)
            {
                if (abundanceArray[i] <= 0)
                    continue;

                nonZeroAbundance.Add(abundanceArray[i]);
                nonTrivalMasses.Add(massArray[i]);
            }

            return nonZeroAbundance.Count;                
        }

        /// <summary>
        /// Places slot i at m0 + i + defect[i] and divides every height by the largest one, so the
        /// tallest peak has height 1.
        /// </summary>
        private static SpectralPeak[] PackPeaks(double m0, double[] distribution, double[] defects)
        {
            int count = distribution.Length;
            SpectralPeak[] peaks = new SpectralPeak[count];
            double max = 0;
            for (int i = 0; i < count; i++)
            {
                peaks[i].CentroidMZ = m0 + i + defects[i];
                double height = distribution[i];
                peaks[i].Height = (float)height;
                if (max < height)
                    max = height;
            }
            for (int i = 0; i < count; i++)
                peaks[i].Height /= (float)max;

            return peaks;
        }

        /// <summary>
        /// Performs discrete convolution over nominal slots, truncated to maxPeakCount. Each output
        /// slot's shift is the height-weighted mean of the summed input shifts. Example: [0.9, 0.1]
        /// with defects [0, 0.003] convolved with itself gives slot 1 a height of 0.18 and a shift
        /// of (0.09 × 0.003 × 2) / 0.18 = 0.003.
        /// </summary>
        private static void Convolve(double[] heights, double[] shifts, ref double[] accumulatedHeights, ref double[] accumulatedShifts, int maxPeakCount)
        {
            int n = accumulatedHeights.Length;
            int m = heights.Length;
            int profileWidth = n+m-1;           
            if (profileWidth > maxPeakCount)
                profileWidth = maxPeakCount;

            double[] convolvedHeights = new double[profileWidth];
            double[] convolvedShifts = new double[profileWidth];
            for (int i = 0; i < m; i++)
            {
                for (int j = 0; j < n; j++)
                {  
                    // Because j only increases, once i+j passes the width no later j for this i
                    // can fit.
                    if (i+j >= profileWidth)
                        break;

                    double height = accumulatedHeights[j]*heights[i];
                    convolvedHeights[i+j] += height;
                    convolvedShifts[i + j] += height * (accumulatedShifts[j]+ shifts[i]);
                }
            }

            // Slots that received no height keep a shift of zero, which avoids dividing by zero.
            for(int i = 0; i < profileWidth; i++)
                if (convolvedHeights[i] != 0)
                    convolvedShifts[i] /= convolvedHeights[i];

            // The caller's accumulator is replaced by the new arrays, and the heights and shifts
            // inputs are never written to.
            accumulatedHeights = convolvedHeights;
            accumulatedShifts = convolvedShifts;         
        }

        #endregion

        #region Private Members

        
        /// <summary>
        /// Takes the FWHM at the monoisotopic m/z, starts the grid one margin below it and steps by
        /// a tenth of the FWHM across 2 × margin plus the peak span. Example: an FWHM of 0.05, a
        /// margin of 0.3 and a span of 2 give a step of 0.005 and about 1 + 2.6 / 0.005 = 521
        /// points.
        /// </summary>
        private void CalculateSpectrum()
        {
            double mzCenter = MZMono;
            double fwhm = m_userParameters.PeakWidthFunction.Y(mzCenter);

            m_margin = GetMargin(1+m_isotopePeaks.LocationSpan, fwhm);

            m_startMZ = mzCenter - m_margin;
            m_deltaMZ = fwhm / 10;
            int count = 1+(int)((2 * m_margin + m_isotopePeaks.LocationSpan) / m_deltaMZ);
            m_spectrum = new double[count];

            const double multiplier = 0.600561204;

            double sigma = fwhm * multiplier;
            for (int iPoint = 0; iPoint < count; iPoint++)
            {
                // Each sample sums Height × exp(−t²) over every peak, so the cost is the number of
                // points times the number of peaks.
                double x = iPoint * m_deltaMZ + m_startMZ;
                double sum = 0;
                foreach (Peak p in m_isotopePeaks)
                {
                    double t = (x- p.Location)/sigma;
                    sum += p.Height*Math.Exp(-t*t);
                }

                m_spectrum[iPoint] = sum;
            }
           
        }
        #endregion        
    }
}
