/*
 * Tests buffers that add up intensities per scan cycle and keep each cycle's retention time. The
 * dense buffer covers a contiguous range of cycles, and the sparse buffer covers only the cycles
 * it lists. Merging a buffer adds the intensities of shared cycles and lists each cycle once.
 */
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes;
using Xunit;

namespace Tests.Quant
{
    public class ChromDataBufferTests
    {
        [Fact]
        public void DenseBufferSumsScansByCycle()
        {
            // cycles 10..13 at 0.1 min steps; retention times for cycles 10..14 given
            var rt = new List<double> { 1.0, 1.1, 1.2, 1.3, 1.4 };
            // The time list starts at cycle 10, so rt[i] belongs to cycle 10 + i, and the range
            // keeps cycles 11 to 13.
            var buffer = new ChromDataBuffer(10, rt, new IntRange(11, 13));
            // The last two arguments are the first and last index into the value array, both
            // included.
            buffer.AddChromDataSegment(new float[] { 5, 6, 7 }, new[] { 11, 12, 13 }, 0, 2);
            buffer.AddChromDataSegment(new float[] { 1, 2 }, new[] { 12, 13 }, 0, 1);
            buffer.AddDataPoint(10, 11);
            Assert.Equal(new[] { 1.1, 1.2, 1.3 }, buffer.XArray);
            // Cycle 11 gets 5 + 10 = 15, cycle 12 gets 6 + 1 = 7, and cycle 13 gets 7 + 2 = 9.
            Assert.Equal(new float[] { 15, 7, 9 }, buffer.YArray);
        }

        [Fact]
        public void MergingASparseBufferKeepsBothAndCountsOnce()
        {
            var a = new ChromDataBuffer(new[] { 1.0, 2.0 }, new float[] { 10, 20 }, new IntRange(1, 2));
            var b = new ChromDataBuffer(new[] { 2.0, 3.0 }, new float[] { 5, 7 }, new IntRange(2, 3));
            // A buffer with no intensities added at cycle 4 turns b sparse.
            b.AddDataSegment(new ChromDataBuffer(new[] { 4.0 }, null, new IntRange(4, 4)));  // b turns sparse
            a.AddDataSegment(b);
            Assert.Equal(new[] { 1.0, 2.0, 3.0, 4.0 }, a.XArray);
            // Cycle 2 appears once with 20 + 5 = 25, and cycle 4 has no intensity, so it reads 0.
            Assert.Equal(new float[] { 10, 25, 7, 0 }, a.YArray);
        }

        [Fact]
        public void SparseBufferSumsOnlyItsCycles()
        {
            var buffer = new SparseChromDataBuffer(new List<int> { 3, 7 }, new List<double> { 0.3, 0.7 });
            // Cycle 3 gets 1, and cycle 7 gets 2 + 4 = 6; AddDataPoint then adds 8, giving 14.
            buffer.AddChromDataSegment(new float[] { 1, 2, 4 }, new[] { 3, 7, 7 }, 0, 2);
            buffer.AddDataPoint(8, 7);
            Assert.Equal(new[] { 0.3, 0.7 }, buffer.XValues);
            Assert.Equal(new float[] { 1, 14 }, buffer.YValues);
        }
    }
}
