/*
 * Finds peaks in one chromatogram with a LocalIntegrator, turns each peak into a PeakValues record
 * and returns only the peaks that lie wholly inside the requested time window.
 */
using Agilent.MassSpectrometry.DataAnalysis.AgileIntegrator;
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
namespace SearchReview
{
    public class Agile2Integrator : IIntegrator
    {
        public List<PeakValues> Integrate(ChromatogramPoints chromatogramPoints, double startTime = double.MinValue, double endTime = double.MaxValue)
        {
            var peakVals = new List<PeakValues>();
            var peakShape = new AgilePeakShape();

            var asymmForIntegration = 5;
            var agileConfig = new AgileConfig(new double[0], asymmForIntegration, peakShape, 0.0, true);
            var integrator = new LocalIntegrator(agileConfig);
            // Intensities are narrowed to float for FindPeaks, so very large or finely differing
            // values can lose precision.
            var peaks = integrator.FindPeaks(chromatogramPoints.Xs, Array.ConvertAll(chromatogramPoints.Ys, (y => (float)y)), agileConfig);
            
            foreach (var p in peaks)
            {
                // Width takes the full width at half maximum, and every peak is marked as not
                // deconvoluted.
                var peakVal = new PeakValues()
                {
                    Area = p.Area,
                    Width = p.FullWidthHalfMaximum,
                    Height = p.Height,
                    Rt = p.CenterX,
                    StartX = p.StartX,
                    EndX = p.EndX,
                    StartY = p.StartY,
                    EndY = p.EndY,
                    StartBl = p.StartBaselineY,
                    EndBl = p.EndBaselineY,
                    Deconvoluted = false
                };
                // A peak is kept only if both its edges fall inside the window; with window
                // 1.0–2.0, a peak spanning 0.9–1.5 is dropped.
                if ((p.StartX < startTime) || (p.EndX > endTime))
                    continue;
                peakVals.Add(peakVal);
            }
            return peakVals;
        }
    }

}
