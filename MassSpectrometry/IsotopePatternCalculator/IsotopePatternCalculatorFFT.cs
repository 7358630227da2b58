/*
 * Computes a sampled isotope profile in the frequency domain. Each element's isotope sticks, on a
 * uniform mass grid, become amplitude and phase per frequency bin and are raised to the element's
 * count. The elements are multiplied together with a phase that delays the pattern by the margin.
 * The result is multiplied by the spectrum of a Gaussian peak and turned back into samples through
 * FFTSpectrum. The constructor fixes the grid start and step, scales them by |charge|, and derives
 * the centroid, apex and variance before normalizing the profile to a maximum of 1. Peaks and
 * SignalEnd lazily pick local maxima, drop those that have a taller neighbour nearby, and refine
 * the rest.
 */
using System;

using BasicTypes;
using Biochemistry;
using Mathematics;
using Agilent.MassSpectrometry.DataAnalysis;

namespace IsotopePatternCalculator
{
    /// <summary>
    /// Calculates isotope pattern as profiled, as well as its statistics.
    /// </summary>
    /// <remarks>
    /// This the only class that should be used in for isotope pattern related tasks, 
    /// unless the full precision is required and its largly required for high-mass proteins
    /// or for when the total atoms exceed 65,535.
    /// </remarks>
    public class IsotopePatternCalculatorFFT : CalculatorBase, IIsotopePattern
    {
        const double TwoPI = 2*Math.PI;

        const float PeakExtend = 5.0f;


        #region Constructors
        /// <summary>
        /// Provides the peak-width function and MinSamplingRate for the constructor;
        /// ResolveFineStructure is read later in PeakIsTooCrowded.
        /// </summary>
        IsotopePatternCalculatorParameters m_userParemeter;
        public IsotopePatternCalculatorFFT(Molecule neutralMolecule, short z, IsotopePatternCalculatorParameters userParameter)
        {
            m_userParemeter = userParameter;
            _Z = z;

            Biochemistry.NaturalMolecule composition = neutralMolecule.NaturalPart;

            // The profile grid is built from the natural elements only, so the artificial-isotope
            // mass and the electron correction are added to the grid start afterwards.
            double mzOffset = neutralMolecule.MassOfArtificialIstopes - _Z * Constants.ElectronMass;
            
            var counts = composition.ElementCounts;
            int n_specs = counts.Count;
            
            double lowestMz = 0;
            double highestMz = 0;
            double distributionSD =0;
            
            string[] elements = new string[n_specs];
            int[] element_counts = new int[n_specs];
            int ii = 0;
            foreach (byte atomicNumber in counts.Keys)
            {
                int count = counts[atomicNumber];
                // lowestMz sums the lightest isotope of every atom, and highestMz sums the
                // heaviest; together they bound the profiled mass range.
                lowestMz += count * PeriodicTable.GetMass(atomicNumber, 0);
                highestMz += count * PeriodicTable.GetHeavestMass(atomicNumber);
                double sd =  PeriodicTable.GetIsotopeMassDistributionSD(atomicNumber);
                // The variance is the sum over all atoms of SD², and it sets how wide a range is
                // actually profiled.
                distributionSD += count * sd*sd;
                elements[ii] = PeriodicTable.GetSymbol(atomicNumber);
                element_counts[ii] = count;
                ++ii;
            }

            const int variance_factor=20;
            // The range is limited to 20 × sqrt(1 + variance) above the lowest mass. Example: a
            // variance of 3 allows 40 mass units even if the heaviest isotopologue lies further
            // out.
            float numberOfIsotopes = variance_factor * (float)Math.Sqrt(1 + distributionSD);
            if (highestMz - lowestMz > numberOfIsotopes)
                highestMz = lowestMz + numberOfIsotopes;

            // The width is taken at the middle of the profiled range, in neutral mass terms before
            // any division by charge, and one width is used for every peak.
            _peakWidth = userParameter.PeakWidthFunction.Y((lowestMz+highestMz)*0.5+mzOffset);

            
            double m0;
            double deltaM;
            // Profile returns the grid start m0 and the step deltaM in mass units relative to the
            // natural part only.
            _spectrum = Profile(elements, element_counts, _peakWidth, lowestMz, highestMz, userParameter.MinSamplingRate, out m0, out deltaM);
            _mzMono = lowestMz;
            m0 += mzOffset;
            _mzMono += mzOffset;

            // Start, monoisotopic mass and step are divided by |z| so the grid is in m/z; a
            // neutral molecule keeps its mass values.
            if (_Z != 0)
            {
                int charge = (_Z > 0) ? _Z : -_Z;

                _m0 = m0 / charge;
                _mzMono /= charge;
                _deltaM = deltaM / charge;
            }
            else
            {
                _m0 = m0;

                _deltaM = deltaM;
            }
            
            // This must run after _m0 and _deltaM are set, because it turns index-based statistics
            // into m/z with them and normalizes _spectrum in place.
            NormlizeAndDoStatistics(_spectrum);
        }
        #endregion

        /// <summary>
        /// Gets the m/z of the monoiisotopic peak.
        /// </summary>
        public double MZMono
        {
            get { return _mzMono; }
        }

        /// <summary>
        /// Gets the centroid m/z of the isotope peaks.
        /// </summary>
        public double MZCentroid
        {
            get { return _mzCentroid; }
        }

        /// <summary>
        /// Gets the m/z of the isotope peak with highest intensity.
        /// </summary>
        public double MZAtMax
        {
            get { return _mzAtMax; }
        }

        /// <summary>
        /// Gets of gets the spectrum, which is calculated as a profile of Gausssion shape for each isotope peak.
        /// </summary>
        public double[] Spectrum
        {
            get { return _spectrum; }
        }

        /// <summary>
        /// Gets the m/z at the starting point of the profiled spectrum returned in the "Spectrum" property.
        /// </summary>
        public double StartMZ
        {
            get { return _m0; }
        }

        /// <summary>
        /// Gets the variance of the m/z on the isotope peaks.
        /// </summary>
        /// <remarks>
        /// A negative return value indicates error. Use it to check the legality of a molecule.
        /// </remarks>
        public double MZStandardDeviationSquared
        {
            get { return _mzStandardDeviationSquared; }
        }

        /// <summary>
        /// Gets the m/z increment between each sampling points in the profiled spectrum returned in the "Spectrum" property.
        /// </summary>
        public double DeltaMZ
        {
            get { return _deltaM; }
        }

        /// <summary>
        /// Gets the m/z at the end. This cannot be achieved easily with other property like StartMZ or DeltaMZ.
        /// </summary>
        public int SignalEnd
        {
            get
            {
                if (_peaks == null)
                    DetectPeaks();

                // Extends the last peak by the same distance as the first peak lies from the grid
                // start, then converts that m/z to a sample index. Example: a start of 100, a step
                // of 0.01 and peaks at 100.5 and 102.5 give an end near 103.0, index 300.
                double delta = _peaks[0].Location-_m0;
                double maxMZ = _peaks[_peaks.Length-1].Location+delta;
                return (int)( (maxMZ - _m0)/_deltaM);
            }

        }

        /// <summary>
        /// Gets the isotope peaks as a list. The list is very fast to return. read case by case.
        /// </summary>
        public PeakList Peaks
        {
            get 
            {
                if (_peaks == null)
                    DetectPeaks();
                return _peaks; 
            }
        }

        /// <summary>
        /// Works in sample-index units first: centroid = Σ h·i / Σ h and variance = Σ h·(i − c)² /
        /// Σ h. It then maps these to m/z with start + index × step and step². The apex is the
        /// first sample with the largest height.
        /// </summary>
        private void NormlizeAndDoStatistics(double[] spectrum)
        {
            int dim = spectrum.Length;
            double totalArea = 0;
            int maxMZIndex = -1;
            double maxHeight = 0; 
            _mzCentroid = 0;

            for (int i = 0; i < dim; i++)
            {
                double height = spectrum[i];
                if (maxHeight < height)
                {
                    maxHeight = height;
                    maxMZIndex = i;
                }

                _mzCentroid += (height * i);
                totalArea += height;
            }
            _mzAtMax = maxMZIndex*_deltaM + _m0;
            _mzCentroid /= totalArea;
            _mzStandardDeviationSquared = 0.0;
            for (int i = 0; i < dim; i++)
            {
                double height = spectrum[i];
                double x = (i - _mzCentroid);
                _mzStandardDeviationSquared += height * x * x;
            }
            _mzStandardDeviationSquared /= totalArea ;

            _mzCentroid = _mzCentroid * _deltaM + _m0;
            _mzStandardDeviationSquared *= _deltaM*_deltaM;

            // Divides in place by the largest sample, which is why DetectPeaks can use an absolute
            // intensity threshold.
            for (int i = 0; i < dim; i++)
                spectrum[i] /= maxHeight;
        }

        /// <summary>
        /// Doubles N from 2 until the step range/(N−1) is no larger than width/MinSamplingRate, so
        /// N is always a power of two. Example: a range of 4, a width of 0.05 and a rate of 20
        /// allow a step of 0.0025. That needs N − 1 ≥ 1600, so N = 2048 and the step is about
        /// 0.00195.
        /// </summary>
        private static double[] Profile(string[] elements, int[] counts, double peakWidth, double minMass, double maxMass, float minSamplingRate, out double m0, out double deltaM)
        {
            double margin = GetMargin(maxMass-minMass, peakWidth);

            double range = maxMass-minMass+2*margin;

            double maxDistance =peakWidth/minSamplingRate;
            int N = 2;
            while (true)
            {
                deltaM = range/(N-1);
                if (deltaM <= maxDistance)
                    break;
                N *= 2;
               
            }
            // The grid starts one margin below the lightest mass, and SpikeSpectrum delays the
            // sticks by the same margin so they line up with it.
            m0 = minMass - margin;

            FFTSpectrum spike = SpikeSpectrum(elements, counts, N, margin, deltaM);
                        
            // The FWHM is passed in samples rather than mass units, to match the grid.
            FFTSpectrum shape = ShapeSpectrum(N, (float)(peakWidth/deltaM));
            
            // The product of the stick spectrum and the shape spectrum corresponds to convolving
            // every stick with the peak shape.
            FFTSpectrum spectrum = spike * shape;

            return spectrum.GetTimeSeries();
        }

        /// <summary>
        /// Builds a Gaussian in sample units that falls to 0.5 at ±peakWidth/2, since the exponent
        /// there is −4·ln2/4 = −ln2. The Gaussian is placed symmetrically about the middle of the
        /// array. It is then multiplied by a unit-amplitude spectrum with phase π·i, that is +1,
        /// −1, +1 and so on. When the product is taken bin by bin, that equals a circular shift of
        /// N/2 samples, which moves the shape toward index 0.
        /// </summary>
        private static FFTSpectrum ShapeSpectrum(int N, float peakWidth)
        {
            double[] p = new double[N];
            double t = 4 * Math.Log(2) / (peakWidth * peakWidth);
            float offset = (-N / 2) + 0.5f;

            for (int n = N / 2; n < N; n++)
            {
                float time = n + offset;
                double value = Math.Exp(-t * time * time);
                // The left half is filled by mirroring the right half, which keeps the shape
                // symmetric.
                p[N - 1 - n] = p[n] = value;
                // Stops once exp underflows to zero; the remaining entries are already zero from
                // the allocation.
                if (value == 0)
                    break;
            }

            FFTSpectrum profile = new FFTSpectrum(p);

            var amplitudes = new double[N / 2 + 1];
            var phases = new double[N / 2 + 1];
            for (int i = 0; i <= N / 2; i++)
            {
                amplitudes[i] = 1;
                phases[i] = TwoPI * i/2;
            }
            FFTSpectrum spectrumAsPointy = ConstructFromAmplitudeAndPhase(amplitudes, phases); ;
            return spectrumAsPointy * profile;
        }


        /// <summary>
        /// Interleaves real and imaginary parts for bins 0 to N, where N is the last bin index. It
        /// passes 2N as the length, which is the size of the time series those bins describe.
        /// </summary>
        private static FFTSpectrum ConstructFromAmplitudeAndPhase(double[] amp, double[] phs)
        {
            // Reconstruct spectrum from phase and amplitude data
            int N = amp.Length-1;
            var r = new double[2 * N + 2];
            for (int index = 0; index <= N; index++)
            {
                double amplitude = amp[index];
                double phase = phs[index];
                r[2 * index] = amplitude * Math.Cos(phase);
                r[2 * index + 1] = amplitude * Math.Sin(phase);
            }
            return new FFTSpectrum(r, 2 * N);
        }

        /// <summary>
        /// Starts every bin at amplitude 1 with phase −2π·i·(margin/deltaM)/N, a delay of
        /// margin/deltaM samples, so the lightest isotopologue lands at mass minMass on the grid.
        /// Each element's transform is then applied once per atom.
        /// </summary>
        private static FFTSpectrum SpikeSpectrum(string[] elements, int[] counts, int N, double margin, double deltaM)
        {
            int count = elements.Length;
            double[] amp = new double[N / 2 + 1];
            double[] phs = new double[N / 2 + 1];
            for (int i = 0; i <= N / 2; i++)
            {
                amp[i] = 1;
                phs[i] = -TwoPI * i * margin / deltaM / N;
            }

            double[] tmpAmp = new double[N / 2+1];
            double[] tmpPhs = new double[N / 2+1];
            for (int ii = 0; ii < count; ii++)
            {
                int nl = counts[ii];
                GetSpectra(elements[ii], deltaM, tmpAmp, tmpPhs);

                for (int j = 0; j <= N / 2; j++)
                {
                    // Raising the amplitude to the count and multiplying the phase by it is the
                    // complex power (r·e^{iθ})^n = rⁿ·e^{inθ}. It holds whatever branch Atan2
                    // returned, and it stands for convolving the element's pattern with itself n
                    // times.
                    amp[j] *= Math.Pow(tmpAmp[j], nl);
                    phs[j] += tmpPhs[j] * nl;
                }
            }
            return ConstructFromAmplitudeAndPhase(amp, phs);
        }

        /// <summary>
        /// Places each isotope at sample k = (int)((mass − lightest mass) / deltaM) and evaluates
        /// its transform for bins 0 to N. The per-bin angle k·2π/(2N) advances through a rotation
        /// recurrence instead of calling Sin and Cos for every bin. The outputs are amplitude and
        /// Atan2 phase.
        /// </summary>
        private static void GetSpectra(string element, double deltaM, double[] amp, double[] phs)
        {
            double[] masses;
            double[] abundances;
            PeriodicTable.GetIsotopeDistribution(PeriodicTable.GetAtomicNumber(element), out masses, out abundances);

            int N = amp.Length - 1;
            double[] re = new double[N + 1];
            double[] im = new double[N + 1];

            int count = masses.Length;
            double multipler = TwoPI/(2*N);
            for (int i = 0; i < count; i++)
            {
                // Truncation snaps each isotope down onto the grid. Example: masses 10 and 11.02
                // with a step of 0.25 give k = (int)4.08 = 4.
                int k = (int)((masses[i] - masses[0]) / deltaM);

                double sinDatum = Math.Sin(multipler * k);
                double cosDatum = Math.Cos(multipler * k);
                double sinVal = 0.0;
                double cosVal = 1.0;
                double data = abundances[i];
                for (int j = 0; j <= N; ++j)
                {
                    re[j] += data * cosVal;
                    // The imaginary part is subtracted, giving the e^{−iωk} sign of a forward
                    // transform.
                    im[j] -= data * sinVal;

                    double temp_cosVal = cosVal * cosDatum - sinVal * sinDatum;
                    double temp_sinVal = cosVal * sinDatum + sinVal * cosDatum;
                    sinVal = temp_sinVal;
                    cosVal = temp_cosVal;
                }
            }

            for (int j = 0; j <= N; ++j)
            {
               double re2 = re[j];
               double im2 = im[j];

                amp[j] = Math.Sqrt(re2 * re2 + im2 * im2);

                phs[j] = Math.Atan2(im2, re2);
            }
        }

        /// <summary>
        /// A sample counts as a peak when it clears the threshold, is at least as high as its left
        /// neighbour and is higher than its right one. On a flat top, only the rightmost sample
        /// qualifies, and the two end samples never do.
        /// </summary>
        private void DetectPeaks()
        {
            const double threshold = 5e-05; // omitt noise...

            _peaks = new PeakList();
            int dim = _spectrum.Length;
            for (int i = 1; i < dim-1; i++)
            {
                double intensity = _spectrum[i];
                if (intensity < threshold)
                    continue;

                if (intensity >= _spectrum[i - 1] && intensity > _spectrum[i + 1])
                {
                    double mz = _m0 + i * _deltaM;
                    Peak peak = new Peak2D(mz, mz, (float) intensity, (Peak.Tag) 0);
                    _peaks.Add(peak);
                }
            }

            // Crowding is judged on the raw apex heights and locations before
            // CalculatePeakAttributes refines locations and sets areas.
            RemoveCrowdedPeaks();

            CalculatePeakAttributes();
        }

        /// <summary>
        /// Sorts peaks by location and gives each one a window: from the previous window's end (or
        /// 0.5 before the first apex) to the valley near the midpoint with the next peak (or 0.5
        /// after the last apex). Adjacent windows share their boundary sample.
        /// </summary>
        private void CalculatePeakAttributes()
        {
            _peaks.Sort(PeakList.SortingType.ByLocation);

            int peakCount = _peaks.Length;
            int startIndex = -1;
            float maxArea = 0;
            for (int i = 0; i < peakCount; i++)
            {
                int f_index;
                if (i == 0)
                    f_index = FindStart(_peaks[0].Location);
                else
                    f_index = startIndex;


                 int l_index;
                if (i == peakCount - 1)
                    l_index = FindEnd(_peaks[peakCount - 1].Location);
                else
                    l_index = FindPeakBoundary(0.5 * (_peaks[i].Location + _peaks[i + 1].Location));

                double sumMZ = 0;
                double sum = 0;
                double area = 0;

                //Calculate statistics
                for (int j = f_index; j <= l_index; ++j)
                {
                    double intensity = _spectrum[j];

                    area += intensity;

                    // Cubing the intensity weights the location toward the apex, while the area
                    // keeps the plain sum.
                    intensity *= intensity * intensity;

                    sumMZ += j * intensity;

                    sum += intensity;
                }
                ((Peak2D) _peaks[i]).SetLocation(_m0 + sumMZ / sum * _deltaM);
                ((Peak2D)_peaks[i]).Area = (float) area;
                if (area > maxArea)
                    maxArea = (float) area;
                startIndex = l_index;

            }

            // Areas are divided by the largest area, so the biggest peak has area 1.
            for (int i = 0; i < peakCount; ++i)
                ((Peak2D)_peaks[i]).Area /= maxArea;
        }

        /// <summary>
        /// Converts apex − 0.5 m/z to a sample index and clamps it so it never falls below 0.
        /// </summary>
        private int FindStart(double apexMZ)
        {
            // ughly - find the boundary of the peak at apexMZ
            double mzGuess = apexMZ - 0.5;
            int iStart = (int)((mzGuess - _m0) / _deltaM);

            if (iStart <= 0)
                return 0;
            else
                return iStart;
        }

        /// <summary>
        /// Converts apex + 0.5 m/z to a sample index and clamps it to the last sample.
        /// </summary>
        private int FindEnd(double apexMZ)
        {
            // ughly - find the boundary of the peak at apexMZ
            double mzGuess = apexMZ + 0.5;
            int iEnd = (int)((mzGuess - _m0) / _deltaM);

            int last = _spectrum.Length - 1;
            if (iEnd >= last)
                return last;
            else
                return iEnd;
        }

        /// <summary>
        /// From the sample at mz, walks right while the next sample is lower, then left while the
        /// previous one is lower, ending at the valley between two peaks.
        /// </summary>
        private int FindPeakBoundary(double mz)
        {
            int index = (int)((mz - _m0) / _deltaM);
            for (; _spectrum[index] > _spectrum[index + 1]; ++index) ;
            for (; _spectrum[index] > _spectrum[index - 1]; --index) ;
            return index;
        }

        
        /// <summary>
        /// All flags are computed against the unfiltered list first, so one removal cannot change
        /// whether another peak is judged crowded.
        /// </summary>
        private void RemoveCrowdedPeaks()
        {
            int n = _peaks.Length;
            bool[] removals = new bool[n];
            for (int index = 0; index < n; index++)
                removals[index] = PeakIsTooCrowded(index);

           var filteredPeaks = new PeakList();
            for (int i = 0; i < n; i++)
                if (!removals[i])
                    filteredPeaks.Add(_peaks[i]);
            _peaks = filteredPeaks;
        }

        /// <summary>
        /// The half-window is 0.5 m/z, 10% of the peak width when resolving fine structure, or
        /// 0.5/|z| for |z| &gt; 1 otherwise. A peak is dropped if any strictly taller peak lies
        /// within that window on either side; equal heights keep both. Example: z = 2 without fine
        /// structure gives ±0.25. The scan relies on DetectPeaks having added peaks in ascending
        /// location.
        /// </summary>
        private bool PeakIsTooCrowded(int index)
        {
            BasicTypes.Peak peak = _peaks[index];
            float height = peak.Height;
            double mz = peak.Location;
            double m0 = 0.5;

            int z;
            if (m_userParemeter.ResolveFineStructure)
                m0 = _peakWidth * 0.1;
            else if ((z = (_Z>=0)?_Z:-_Z)>1)
                m0 = (0.5f)/z;

            double mzStart = mz - m0;
            double mzEnd = mz + m0;

            bool hasLarger = false;
            for (int i = index - 1; i >= 0; --i)
            {
                Peak q = _peaks[i];
                if (q.Location < mzStart)
                    break;
                if (q.Height > height)
                {
                    hasLarger = true;
                    break;
                }
            }
            if (hasLarger)
                return true;

            int n = _peaks.Length;
            for (int i = index + 1; i < n; ++i)
            {
                Peak q = _peaks[i];
                if (q.Location > mzEnd )
                    break;
                if (q.Height > height)
                {
                    hasLarger = true;
                    break;
                }
            }

            return hasLarger;
        }

        #region Privare Fields

        /// <summary>
        /// Stays null until Peaks or SignalEnd first runs DetectPeaks.
        /// </summary>
        private PeakList _peaks;
        private double _peakWidth;

        double[] _spectrum;

        /// <summary>
        /// Grid start in m/z after division by charge; every index-to-m/z conversion uses start +
        /// index × _deltaM.
        /// </summary>
        double _m0;
        double _deltaM;
        short _Z;

        double _mzMono;
        double _mzCentroid;
        double _mzAtMax;
        double _mzStandardDeviationSquared;

        #endregion
    }
}
