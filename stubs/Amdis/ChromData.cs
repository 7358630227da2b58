// Stand-in for the vendor deconvolution engine (AMDIS-style component perception, namespace
// Agilent.MassSpectrometry.DataAnalysis.AMDIS), which cannot be had here. It holds only the members
// that SearchReview/Deconvolutor.cs uses and computes components from the scans it reads through
// IDataAccess: ion chromatograms per m/z, their apexes, apexes grouped in time into components,
// each with a model peak shape (scaled to the component's summed ion height) and the apex spectrum.
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class DeconvolutionStartingEventArgs : EventArgs
    {
        public DeconvolutionStartingEventArgs(int numSteps) { NumSteps = numSteps; }
        public int NumSteps { get; }
    }

    public class DeconvolutionStepDoneEventArgs : EventArgs
    {
        public DeconvolutionStepDoneEventArgs(int step, double mz) { Step = step; MZ = mz; }
        public int Step { get; }
        public double MZ { get; }
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis.AMDIS
{
    public class ComponentPeakShape
    {
        public double InterpolatedRT { get; internal set; }
        public double MaxY { get; internal set; }
        public double XStart { get; internal set; }
        public double XEnd { get; internal set; }
        public double[] XArray { get; internal set; }
        public double[] YArray { get; internal set; }
    }

    public class ComponentSpectrum
    {
        public double[] MZValues { get; internal set; }
        public double[] Abundances { get; internal set; }
    }

    public class IonPeak
    {
        public double MZ { get; internal set; }
        public double FullWidthAtHalfMaximum { get; internal set; }
    }

    public class Component
    {
        public ComponentPeakShape PeakShape { get; internal set; }
        public ComponentSpectrum Spectrum { get; internal set; }
        public double ComponentArea { get; internal set; }
        public IonPeak SharpestPeak { get; internal set; }
    }

    public class ChromData
    {
        private readonly IDataAccess _access;
        private readonly QualCoreAlgoFactory _factory;

        public ChromData(IDataAccess access, QualCoreAlgoFactory factory)
        {
            _access = access;
            _factory = factory;
        }

        public event EventHandler<DeconvolutionStartingEventArgs> DeconvolutionStarting;
        /// <summary>The stand-in cannot be cancelled, so this is never raised.</summary>
        public event EventHandler DeconvolutionCancelled;
        public event EventHandler<DeconvolutionStepDoneEventArgs> DeconvolutionStepDone;

        private class Apex
        {
            public double Mz, Time, Height, Fwhm;
            public int Index, Start, End;
            public double[] Y;
        }

        public List<Component> RunDeconvolution(ComponentPerceptionParams par)
        {
            // The scans in the time range: their times from the total ion chromatogram.
            var ticRequest = new QuantPSetExtractChrom();
            ((IPSetExtractChrom)ticRequest).ChromatogramType = ChromType.TotalIon;
            var tic = _access.ReadChromatogram(ticRequest).FirstOrDefault()?.XYStore as IFXArrayStore;
            double lo = par.ChromRangeLow, hi = par.ChromRangeHigh;
            foreach (var range in _factory?.PSetTimeRangeRestriction?.Ranges.Values ?? Enumerable.Empty<RangeParameter>())
            {
                lo = Math.Max(lo, range.Value.Start);
                hi = Math.Min(hi, range.Value.End);
            }
            var allTimes = tic?.GetXArray() ?? new double[0];
            var ticY = tic?.GetYArray() ?? new float[0];
            var ids = Enumerable.Range(0, allTimes.Length).Where(i => allTimes[i] >= lo && allTimes[i] <= hi).ToArray();
            var times = ids.Select(i => allTimes[i]).ToArray();
            int n = times.Length;

            // One chromatogram per m/z bin.
            var ions = new SortedDictionary<double, double[]>();
            var spectra = n == 0 ? new ISpectrum[0] : _access.ReadSpectrum(SpecType.MassSpectrum, ids);
            for (int s = 0; s < spectra.Length; s++)
            {
                var store = (IFXArrayStore)spectra[s].XYStore;
                var mz = store.GetXArray();
                var ab = store.GetYArray();
                for (int i = 0; i < mz.Length; i++)
                {
                    double key = par.UseIntegerMzValues ? Math.Floor(mz[i] + par.LeftMZDelta) : Math.Round(mz[i], 1);
                    if (Excluded(key, par))
                        continue;
                    if (!ions.TryGetValue(key, out var y))
                        ions[key] = y = new double[n];
                    y[s] += ab[i];
                }
            }

            double ticNoise = Noise(ids.Select(i => (double)ticY[i]).ToArray());
            DeconvolutionStarting?.Invoke(this, new DeconvolutionStartingEventArgs(ions.Count));
            return Perceive(times, ions, ticNoise, par, _factory,
                (step, mz) => DeconvolutionStepDone?.Invoke(this, new DeconvolutionStepDoneEventArgs(step, mz)));
        }

        /// <summary>Components from the ion chromatograms (one per m/z) over the scan times.</summary>
        internal static List<Component> Perceive(double[] times, SortedDictionary<double, double[]> ions, double ticNoise,
            ComponentPerceptionParams par, QualCoreAlgoFactory factory, Action<int, double> stepDone)
        {
            var apexes = new List<Apex>();
            int step = 0;
            foreach (var ion in ions)
            {
                apexes.AddRange(FindApexes(ion.Key, ion.Value, times, par));
                stepDone(++step, ion.Key);
            }

            // Strongest apex first: each unassigned apex seeds a component and takes the unassigned
            // apexes within the grouping window around it.
            double window = Math.Max(par.RetentionTimeBinSize, 1e-6) * par.WindowSizeFactor / 100;
            var components = new List<Component>();
            var free = apexes.OrderByDescending(a => a.Height).ToList();
            while (free.Count > 0)
            {
                var seed = free[0];
                var group = free.Where(a => Math.Abs(a.Time - seed.Time) <= window).ToList();
                free.RemoveAll(group.Contains);
                var component = MakeComponent(seed, group, times, par, factory?.PSetMSPeakFilterForAgile);
                if (component != null)
                    components.Add(component);
            }

            var chromFilter = factory?.PSetChromPeakFilterForAgile;
            if (chromFilter != null && chromFilter.SignalToNoiseThreshold > 0)
                components.RemoveAll(c => c.PeakShape.MaxY < chromFilter.SignalToNoiseThreshold * ticNoise);
            if (chromFilter != null && chromFilter.AllowAreaFilters)
                components.RemoveAll(c => c.ComponentArea < chromFilter.PeakAreaAbsThreshold);
            components.RemoveAll(c => c.ComponentArea < par.AreaFilterAbsolute || c.PeakShape.MaxY < par.HeightFilterAbsolute
                || c.PeakShape.InterpolatedRT < par.ChromRangeLow || c.PeakShape.InterpolatedRT > par.ChromRangeHigh);
            var kept = components.OrderByDescending(c => c.ComponentArea).AsEnumerable();
            if (chromFilter != null && chromFilter.MaximumPeakCount > 0)
                kept = kept.Take((int)Math.Min(int.MaxValue, chromFilter.MaximumPeakCount));
            return kept.OrderBy(c => c.PeakShape.InterpolatedRT).ToList();
        }

        private static bool Excluded(double mz, ComponentPerceptionParams par)
        {
            if (par.MzValues != null && !par.MzValues.Contains(mz))
                return true;
            if (par.ExcludedMZs != null && par.ExcludedMZs.Any(x => Math.Abs(x - mz) < 0.5))
                return true;
            return par.ExcludedMzRanges != null && par.ExcludedMzRanges.Any(r => mz >= r.Start && mz <= r.End);
        }

        /// <summary>The median absolute point-to-point difference, at least 1 count.</summary>
        private static double Noise(double[] y)
        {
            var d = Enumerable.Range(1, Math.Max(0, y.Length - 1)).Select(i => Math.Abs(y[i] - y[i - 1])).OrderBy(v => v).ToList();
            return Math.Max(1, d.Count == 0 ? 0 : d[d.Count / 2]);
        }

        /// <summary>
        /// Apexes of one ion chromatogram: maxima of the (optionally Gaussian-smoothed) trace that
        /// are the highest within two scans either side and rise above both neighbouring minima by
        /// at least EICSNRThreshold times the noise.
        /// </summary>
        private static IEnumerable<Apex> FindApexes(double mz, double[] y, double[] t, ComponentPerceptionParams par)
        {
            int n = y.Length;
            var s = y;
            if (par.ApplySmoothing && par.SmoothingGaussianWidth > 1)
            {
                double sigma = par.SmoothingGaussianWidth / 8.0;
                int half = (int)Math.Ceiling(2 * sigma);
                s = new double[n];
                for (int i = 0; i < n; i++)
                {
                    double sum = 0, wsum = 0;
                    for (int j = Math.Max(0, i - half); j <= Math.Min(n - 1, i + half); j++)
                    {
                        double w = Math.Exp(-0.5 * (j - i) * (j - i) / (sigma * sigma));
                        sum += w * y[j];
                        wsum += w;
                    }
                    s[i] = sum / wsum;
                }
            }
            double noise = Noise(y);
            for (int i = 1; i < n - 1; i++)
            {
                bool top = true;
                for (int j = Math.Max(0, i - 2); j <= Math.Min(n - 1, i + 2) && top; j++)
                    top = j == i || (j < i ? s[j] < s[i] : s[j] <= s[i]);
                if (!top)
                    continue;
                int l = i, r = i;
                while (l > 0 && s[l - 1] < s[l]) l--;
                while (r < n - 1 && s[r + 1] < s[r]) r++;
                if (s[i] - Math.Max(s[l], s[r]) < par.EICSNRThreshold * noise)
                    continue;
                // Apex time and height from a parabola through the raw apex and its neighbours.
                int k = i;
                for (int j = Math.Max(l, i - 1); j <= Math.Min(r, i + 1); j++) if (y[j] > y[k]) k = j;
                double time = t[k], height = y[k];
                if (k > 0 && k < n - 1)
                {
                    double den = y[k - 1] - 2 * y[k] + y[k + 1];
                    if (den < 0)
                    {
                        double d = 0.5 * (y[k - 1] - y[k + 1]) / den;
                        time = t[k] + d * (t[k + 1] - t[k - 1]) / 2;
                        height = y[k] - 0.25 * (y[k - 1] - y[k + 1]) * d;
                    }
                }
                double baseline = Math.Min(y[l], y[r]);
                yield return new Apex { Mz = mz, Time = time, Height = height - baseline, Index = k, Start = l, End = r, Y = y,
                    Fwhm = HalfWidth(t, y, k, l, r, baseline) };
            }
        }

        private static double HalfWidth(double[] t, double[] y, int k, int l, int r, double baseline)
        {
            double half = baseline + (y[k] - baseline) / 2, left = t[l], right = t[r];
            for (int i = k; i > l; i--)
                if (y[i - 1] <= half) { left = t[i - 1] + (half - y[i - 1]) / (y[i] - y[i - 1]) * (t[i] - t[i - 1]); break; }
            for (int i = k; i < r; i++)
                if (y[i + 1] <= half) { right = t[i] + (y[i] - half) / (y[i] - y[i + 1]) * (t[i + 1] - t[i]); break; }
            return right - left;
        }

        /// <summary>
        /// The model peak is the sharpest apex among those of at least a quarter of the seed's
        /// height (or the seed itself with UseLargestPeakShape); the spectrum keeps the largest ions up to
        /// MaxSpectrumPeaksPerChromPeak and the MS peak filter's MaximumPeakCount. Its trace, less its baseline and
        /// scaled so that its raw top equals the summed apex heights of the component, is the
        /// component's peak shape; the apex heights are its spectrum.
        /// </summary>
        private static Component MakeComponent(Apex seed, List<Apex> group, double[] t, ComponentPerceptionParams par, PSetMSPeakFilter msFilter)
        {
            long maxIons = Math.Min(par.MaxSpectrumPeaksPerChromPeak > 0 ? par.MaxSpectrumPeaksPerChromPeak : long.MaxValue,
                msFilter?.MaximumPeakCount > 0 ? msFilter.MaximumPeakCount : long.MaxValue);
            var model = par.UseLargestPeakShape ? seed
                : group.Where(a => a.Height >= seed.Height / 4).OrderBy(a => a.Fwhm).First();
            var ions = group.OrderByDescending(a => a.Height).ToList();
            if (par.SpectrumPeakThreshold > 0)
                ions = ions.Where(a => a.Height >= seed.Height * par.SpectrumPeakThreshold / 100).ToList();
            ions = ions.Take((int)Math.Min(int.MaxValue, maxIons)).ToList();
            if (ions.Count == 0)
                return null;

            double total = ions.Sum(a => a.Height);
            double b0 = model.Y[model.Start], b1 = model.Y[model.End];
            var x = new List<double>();
            var y = new List<double>();
            for (int i = model.Start; i <= model.End; i++)
            {
                double baseline = model.End == model.Start ? b0 : b0 + (b1 - b0) * (i - model.Start) / (model.End - model.Start);
                x.Add(t[i]);
                y.Add(Math.Max(0, model.Y[i] - baseline) / model.Height * total);
            }
            // Times are in minutes; the area is in counts x seconds, as the integrator's.
            double area = 0;
            for (int i = 1; i < x.Count; i++)
                area += 0.5 * (y[i] + y[i - 1]) * (x[i] - x[i - 1]) * 60;
            var spectrum = ions.OrderBy(a => a.Mz).ToList();
            return new Component
            {
                PeakShape = new ComponentPeakShape
                {
                    InterpolatedRT = model.Time,
                    MaxY = y.Max(),
                    XStart = t[model.Start],
                    XEnd = t[model.End],
                    XArray = x.ToArray(),
                    YArray = y.ToArray(),
                },
                Spectrum = new ComponentSpectrum { MZValues = spectrum.Select(a => a.Mz).ToArray(), Abundances = spectrum.Select(a => a.Height).ToArray() },
                ComponentArea = area,
                SharpestPeak = new IonPeak { MZ = model.Mz, FullWidthAtHalfMaximum = model.Fwhm },
            };
        }
    }
}
