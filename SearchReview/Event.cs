/*
 * Event argument types that each carry one value to handlers: a hit, a peak, an array of peaks, or
 * an x data range. Each value is set once in the constructor and exposed as a get-only property.
 */
using System;

namespace SearchReview
{
    public class HitEventArgs : EventArgs
    {
        public HitEventArgs(Hit hit)
        {
            Hit = hit;
        }
        public Hit Hit { get; }
    }
    public class PeakEventArgs : EventArgs
    {
        public PeakEventArgs(Peak peak)
        {
            this.Peak = peak;
        }
        public Peak Peak { get; }
    }
    public class PeaksEventArgs : EventArgs
    {
        /// <summary>
        /// The array reference is stored as passed, so handlers share the raiser's array instance.
        /// </summary>
        public PeaksEventArgs(Peak[] peaks)
        {
            this.Peaks = peaks;
        }
        public Peak[] Peaks { get; }
    }
    public class XRangeEventArgs : EventArgs
    {
        public XRangeEventArgs(DataRange xRange)
        {
            this.XRange = xRange;
        }
        public DataRange XRange { get; }
    }
}
