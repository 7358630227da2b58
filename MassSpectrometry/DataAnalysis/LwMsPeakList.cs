using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Peak attributes of a light-weight MS peak that can be tested for a value or sorted on.
    /// </summary>
    public enum LwPeakAttribute
    {
        X,
        ClusterId,
        ChargeState
    }

    /// <summary>
    /// A light-weight MS peak: centre, height, charge state and isotope cluster.
    /// </summary>
    public interface ILwMsPeak
    {
        double CenterX { get; set; }
        double Height { get; set; }
        double ApexY { get; set; }
        bool XIsMz { get; set; }
        /// <summary>Charge state; 0 when none is assigned.</summary>
        short Z { get; set; }
        /// <summary>Isotope cluster number; 0 when the peak is in no cluster.</summary>
        short ClusterId { get; set; }
        bool HasValue(LwPeakAttribute attribute);
        ILwMsPeak Clone();
    }

    /// <summary>
    /// A list of light-weight MS peaks.
    /// </summary>
    public interface ILwMsPeakList
    {
        int Count { get; }
        ILwMsPeak this[int index] { get; }
        /// <summary>The list itself (not a copy); setting it replaces the peaks.</summary>
        List<ILwMsPeak> Peaks { get; set; }
        void Add(ILwMsPeak peak);
        void RemoveAt(int index);
        /// <summary>Copy of the list and of each peak in it.</summary>
        ILwMsPeakList Clone();
        void Sort(LwPeakAttribute attribute, SortDirection direction);
        /// <summary>The peak whose CenterX is nearest x, or null for an empty list.</summary>
        ILwMsPeak ClosestPeak(double x);
    }

    public class LwMsPeak : ILwMsPeak
    {
        public double CenterX { get; set; }
        public double Height { get; set; }
        public double ApexY { get; set; }
        public bool XIsMz { get; set; }
        public short Z { get; set; }
        public short ClusterId { get; set; }

        public bool HasValue(LwPeakAttribute attribute)
        {
            switch (attribute)
            {
                case LwPeakAttribute.ClusterId:
                    return ClusterId != 0;
                case LwPeakAttribute.ChargeState:
                    return Z != 0;
                default:
                    return true;
            }
        }

        public ILwMsPeak Clone()
        {
            return (ILwMsPeak)MemberwiseClone();
        }
    }

    public class LwMsPeakList : ILwMsPeakList
    {
        List<ILwMsPeak> m_peaks = new List<ILwMsPeak>();

        public int Count { get { return m_peaks.Count; } }

        public ILwMsPeak this[int index] { get { return m_peaks[index]; } }

        public List<ILwMsPeak> Peaks
        {
            get { return m_peaks; }
            set { m_peaks = value; }
        }

        public void Add(ILwMsPeak peak)
        {
            m_peaks.Add(peak);
        }

        public void RemoveAt(int index)
        {
            m_peaks.RemoveAt(index);
        }

        public ILwMsPeakList Clone()
        {
            LwMsPeakList copy = new LwMsPeakList();
            foreach (ILwMsPeak peak in m_peaks)
                copy.Add(peak == null ? null : peak.Clone());
            return copy;
        }

        public void Sort(LwPeakAttribute attribute, SortDirection direction)
        {
            Func<ILwMsPeak, double> key;
            if (attribute == LwPeakAttribute.ClusterId)
                key = p => p.ClusterId;
            else if (attribute == LwPeakAttribute.ChargeState)
                key = p => p.Z;
            else
                key = p => p.CenterX;
            int sign = direction == SortDirection.Descending ? -1 : 1;
            // A stable sort, so peaks with equal keys keep their order.
            List<ILwMsPeak> sorted = new List<ILwMsPeak>(m_peaks);
            int[] order = new int[sorted.Count];
            for (int i = 0; i < order.Length; i++)
                order[i] = i;
            Array.Sort(order, (a, b) =>
            {
                int c = sign * key(sorted[a]).CompareTo(key(sorted[b]));
                return c != 0 ? c : a.CompareTo(b);
            });
            for (int i = 0; i < order.Length; i++)
                m_peaks[i] = sorted[order[i]];
        }

        public ILwMsPeak ClosestPeak(double x)
        {
            ILwMsPeak closest = null;
            double best = double.MaxValue;
            foreach (ILwMsPeak peak in m_peaks)
            {
                if (peak == null)
                    continue;
                double d = Math.Abs(peak.CenterX - x);
                if (d < best)
                {
                    best = d;
                    closest = peak;
                }
            }
            return closest;
        }
    }
}
