// Stand-in for the vendor "Agile" chromatogram integrator (namespace
// Agilent.MassSpectrometry.DataAnalysis.AgileIntegrator), which cannot be had here. It holds only
// the members that SearchReview/Agile2Integrator.cs calls, and does the work itself: a small peak finder
// that reports apex, start, end, baseline, height, area and width at half height.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis.AgileIntegrator
{
    /// <summary>Expected peak shape; the stand-in knows only the default (Gaussian-like) one.</summary>
    public class AgilePeakShape
    {
    }

    /// <summary>
    /// Integration settings. timeSegmentStarts splits the run into segments whose noise is
    /// estimated apart (empty: one segment); asymmetry caps the tail of a peak at that many
    /// times its front width; threshold is the minimum peak height (0: five times the noise);
    /// dropBaselineAtValleys splits touching peaks by a perpendicular drop under one shared
    /// baseline, otherwise each peak gets its own baseline from valley to valley.
    /// </summary>
    public class AgileConfig
    {
        public AgileConfig(double[] timeSegmentStarts, int asymmetry, AgilePeakShape peakShape, double threshold, bool dropBaselineAtValleys)
        {
            TimeSegmentStarts = timeSegmentStarts ?? new double[0];
            Asymmetry = asymmetry;
            PeakShape = peakShape;
            Threshold = threshold;
            DropBaselineAtValleys = dropBaselineAtValleys;
        }

        internal double[] TimeSegmentStarts { get; }
        internal int Asymmetry { get; }
        internal AgilePeakShape PeakShape { get; }
        internal double Threshold { get; }
        internal bool DropBaselineAtValleys { get; }
    }

    public class AgilePeak
    {
        public double CenterX { get; internal set; }
        public double Height { get; internal set; }
        public double Area { get; internal set; }
        public double FullWidthHalfMaximum { get; internal set; }
        public double StartX { get; internal set; }
        public double EndX { get; internal set; }
        public double StartY { get; internal set; }
        public double EndY { get; internal set; }
        public double StartBaselineY { get; internal set; }
        public double EndBaselineY { get; internal set; }
    }

    public class LocalIntegrator
    {
        private readonly AgileConfig _config;

        public LocalIntegrator(AgileConfig config)
        {
            _config = config;
        }

        /// <summary>
        /// Finds peaks: the signal is smoothed over five points, the noise of each time segment is
        /// the median absolute point-to-point difference, and every local maximum whose rise above
        /// its surroundings passes the threshold becomes a peak. A peak starts and ends where the
        /// smoothed signal stops falling (or levels out to within the noise), at most
        /// Asymmetry times the front width behind the apex.
        /// </summary>
        public List<AgilePeak> FindPeaks(double[] x, float[] y, AgileConfig config)
        {
            config = config ?? _config;
            var peaks = new List<AgilePeak>();
            int n = Math.Min(x?.Length ?? 0, y?.Length ?? 0);
            if (n < 5)
                return peaks;

            var s = new double[n];
            for (int i = 0; i < n; i++)
            {
                int a = Math.Max(0, i - 2), b = Math.Min(n - 1, i + 2);
                double sum = 0;
                for (int j = a; j <= b; j++) sum += y[j];
                s[i] = sum / (b - a + 1);
            }

            var noise = new double[n];
            var bounds = config.TimeSegmentStarts.Where(t => t > x[0] && t < x[n - 1]).OrderBy(t => t).ToList();
            int segStart = 0;
            foreach (var end in bounds.Select(t => Array.FindIndex(x, v => v >= t)).Concat(new[] { n }))
            {
                var diffs = new List<double>();
                for (int i = segStart + 1; i < end; i++) diffs.Add(Math.Abs(y[i] - y[i - 1]));
                diffs.Sort();
                double segNoise = diffs.Count == 0 ? 0 : diffs[diffs.Count / 2];
                for (int i = segStart; i < end; i++) noise[i] = Math.Max(segNoise, 1e-12);
                segStart = end;
            }

            // Apex candidates, then their boundaries.
            var found = new List<(int start, int apex, int end)>();
            for (int i = 1; i < n - 1; i++)
            {
                if (!(s[i] > s[i - 1] && s[i] >= s[i + 1]))
                    continue;
                int l = i;
                while (l > 0 && s[l - 1] < s[l] && s[l] - s[l - 1] > noise[l] * 0.05) l--;
                int r = i;
                while (r < n - 1 && s[r + 1] < s[r] && s[r] - s[r + 1] > noise[r] * 0.05) r++;
                if (config.Asymmetry > 0)
                    r = Math.Min(r, i + Math.Max(2, (i - l) * config.Asymmetry));
                double rise = s[i] - Math.Max(s[l], s[r]);
                double threshold = config.Threshold > 0 ? config.Threshold : 5 * noise[i];
                if (rise < threshold || r - l < 2)
                    continue;
                found.Add((l, i, r));
            }

            // Touching peaks (one's end is the next one's start) share a baseline when asked.
            for (int k = 0; k < found.Count; k++)
            {
                int first = k, last = k;
                if (config.DropBaselineAtValleys)
                    while (last + 1 < found.Count && found[last + 1].start <= found[last].end) last++;
                int bl0 = found[first].start, bl1 = found[last].end;
                for (int m = first; m <= last; m++)
                    peaks.Add(MakePeak(x, y, found[m].start, found[m].apex, found[m].end, bl0, bl1));
                k = last;
            }
            return peaks;
        }

        private static AgilePeak MakePeak(double[] x, float[] y, int start, int apex, int end, int bl0, int bl1)
        {
            Func<int, double> baseline = i => bl1 == bl0 ? y[bl0] : y[bl0] + (y[bl1] - y[bl0]) * (x[i] - x[bl0]) / (x[bl1] - x[bl0]);

            // The apex is the highest raw point, refined by a parabola through its neighbours.
            int top = start;
            for (int i = start; i <= end; i++) if (y[i] - baseline(i) > y[top] - baseline(top)) top = i;
            double cx = x[top], height = y[top] - baseline(top);
            if (top > start && top < end)
            {
                double y0 = y[top - 1] - baseline(top - 1), y1 = height, y2 = y[top + 1] - baseline(top + 1);
                double den = y0 - 2 * y1 + y2;
                if (den < 0)
                {
                    double d = 0.5 * (y0 - y2) / den;
                    cx = x[top] + d * (x[top + 1] - x[top - 1]) / 2;
                    height = y1 - 0.25 * (y0 - y2) * d;
                }
            }

            // x is in minutes; the area is in signal x seconds.
            double area = 0;
            for (int i = start; i < end; i++)
                area += 0.5 * ((y[i] - baseline(i)) + (y[i + 1] - baseline(i + 1))) * (x[i + 1] - x[i]) * 60;

            double half = height / 2, left = x[start], right = x[end];
            for (int i = top; i > start; i--)
            {
                double a = y[i - 1] - baseline(i - 1), b = y[i] - baseline(i);
                if (a <= half) { left = x[i - 1] + (half - a) / (b - a) * (x[i] - x[i - 1]); break; }
            }
            for (int i = top; i < end; i++)
            {
                double a = y[i] - baseline(i), b = y[i + 1] - baseline(i + 1);
                if (b <= half) { right = x[i] + (a - half) / (a - b) * (x[i + 1] - x[i]); break; }
            }

            return new AgilePeak
            {
                CenterX = cx,
                Height = height,
                Area = area,
                FullWidthHalfMaximum = right - left,
                StartX = x[start],
                EndX = x[end],
                StartY = y[start],
                EndY = y[end],
                StartBaselineY = baseline(start),
                EndBaselineY = baseline(end),
            };
        }
    }
}
