// Stand-in for the vendor's native (C++/CLI) TOF profile peak finder TofPfWrap and its four
// parameter wrappers. Only the members that the library's AmrtScoreCalculator calls are here. It finds
// the local maxima of a profile spectrum, joins maxima not parted by the required valley, fits
// each apex with a parabola and filters by height.
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry
{
    public class SpectrumParamWrapper
    {
        /// <summary>False when the x values are m/z.</summary>
        public bool XIsTime { get; set; }
        public double CalA { get; set; } = double.NaN;
        public double CalTo { get; set; } = double.NaN;
    }

    public class BaselineParamWrapper
    {
    }

    public class PeakLocateParamWrapper
    {
        /// <summary>
        /// Fraction (0..1) by which the signal must fall below the lower of two neighbouring apexes
        /// for them to count as two peaks.
        /// </summary>
        public double RequiredValley { get; set; }
    }

    public class PeakFilterParamWrapper
    {
        /// <summary>Keeps only the highest peaks; 0 keeps all.</summary>
        public int MaxPeakCount { get; set; }
        public double PkHtThresholdAbs { get; set; }
        /// <summary>Percentage of the highest peak found.</summary>
        public double PkHtThresholdPct { get; set; }
    }

    public class TofPfWrap
    {
        SpectrumParamWrapper m_spec = new SpectrumParamWrapper();
        PeakLocateParamWrapper m_locate = new PeakLocateParamWrapper();
        PeakFilterParamWrapper m_filter = new PeakFilterParamWrapper();

        public void SetParameters(SpectrumParamWrapper spec, BaselineParamWrapper baseline,
            PeakLocateParamWrapper locate, PeakFilterParamWrapper filter)
        {
            m_spec = spec;
            m_locate = locate;
            m_filter = filter;
        }

        /// <summary>
        /// Peaks of the profile (x, y) whose apex lies in [minX, maxX], in ascending x.
        /// </summary>
        public ILwMsPeak[] FindPeaksLw(double[] x, float[] y, double predictedLowestX, double minX, double maxX,
            bool flag1, bool flag2, bool flag3, bool lookForTrueStart)
        {
            int n = Math.Min(x.Length, y.Length);
            // Apex positions, merged across shallow valleys.
            List<int> apexes = new List<int>();
            int lastApex = -1;
            int valley = -1;
            for (int i = 1; i < n - 1; i++)
            {
                if (lastApex >= 0 && (valley < 0 || y[i] < y[valley]))
                    valley = i;
                if (!(y[i] > y[i - 1] && y[i] >= y[i + 1]))
                    continue;
                if (lastApex >= 0)
                {
                    double lower = Math.Min(y[lastApex], y[i]);
                    if (y[valley] > lower * (1 - m_locate.RequiredValley))
                    {
                        // The dip between the two is too shallow: one peak, at the higher apex.
                        if (y[i] > y[lastApex])
                            apexes[apexes.Count - 1] = lastApex = i;
                        valley = -1;
                        continue;
                    }
                }
                apexes.Add(i);
                lastApex = i;
                valley = -1;
            }

            List<ILwMsPeak> peaks = new List<ILwMsPeak>();
            double maxHeight = 0;
            foreach (int i in apexes)
            {
                double y0 = y[i - 1], y1 = y[i], y2 = y[i + 1];
                double denom = y0 - 2 * y1 + y2;
                double shift = denom == 0 ? 0 : 0.5 * (y0 - y2) / denom;
                double step = shift >= 0 ? x[i + 1] - x[i] : x[i] - x[i - 1];
                double centerX = x[i] + shift * step;
                if (centerX < minX || centerX > maxX)
                    continue;
                LwMsPeak peak = new LwMsPeak();
                peak.CenterX = centerX;
                peak.Height = y1 - 0.25 * (y0 - y2) * shift;
                peak.ApexY = y1;
                peak.XIsMz = !m_spec.XIsTime;
                peaks.Add(peak);
                maxHeight = Math.Max(maxHeight, peak.Height);
            }

            double threshold = Math.Max(m_filter.PkHtThresholdAbs, maxHeight * m_filter.PkHtThresholdPct / 100);
            peaks.RemoveAll(p => p.Height < threshold);
            if (m_filter.MaxPeakCount > 0 && peaks.Count > m_filter.MaxPeakCount)
            {
                List<ILwMsPeak> byHeight = new List<ILwMsPeak>(peaks);
                byHeight.Sort((a, b) => b.Height.CompareTo(a.Height));
                HashSet<ILwMsPeak> keep = new HashSet<ILwMsPeak>(byHeight.GetRange(0, m_filter.MaxPeakCount));
                peaks.RemoveAll(p => !keep.Contains(p));
            }
            return peaks.ToArray();
        }
    }
}
