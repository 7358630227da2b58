/*
 * Declares what a progress holder exposes: a cancellation source and flag, a numeric value,
 * analyzers added per sample, a disposing state and closing.
 */
using System.Collections.Generic;
using System.Threading;

namespace SearchReview
{
    public interface IProgress
    {
        CancellationTokenSource CancellationTokenSource { get; set; }
        IEnumerable<Analyzer> Analyzers { get; }
        bool Cancelled { get; set; }
        int Value { get; set; }
        bool IsDisposing { get; }
        void AddAnalyzer(Sample sample);

        void Close();
    }
}
