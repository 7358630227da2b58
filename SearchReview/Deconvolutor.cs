/*
 * Runs component deconvolution over a chromatographic data file through the vendor's analysis
 * library and turns each surviving component into a PeakValues record. Deconvolute builds
 * chromatogram and spectrum peak filters and a time range into an algorithm factory, then wraps
 * the data access in a ChromData with it. It configures component perception and forwards the
 * library's progress events through this class's own events while RunDeconvolution executes.
 * Components inside the exclusion window or below the height or area limits are dropped, and the
 * rest are stored as base64 chromatogram and spectrum points plus peak metrics.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.AMDIS;

namespace SearchReview
{
    public class Deconvolutor
    {
        /// <summary>
        /// Raised from the ChromData handlers attached in Deconvolute, so only progress of a
        /// Deconvolute call reaches subscribers; with no subscriber the null-conditional invoke
        /// does nothing.
        /// </summary>
        public event DeconvolutionStartingEventHandler DeconvolutionStarting;

        public event DeconvolutionCancelledEventHandler DeconvolutionCancelled;

        public event DeconvolutionStepDoneEventHandler DeconvolutionStepDone;

        public List<PeakValues> Deconvolute(DataAccess dataAccess, double startTime, double endTime,
            double excludeStartTime, double excludeEndTime, double windowSizeFactor, double retentionTimeBinSize,
            double signalToNoiseThreshold, long maximumPeakCount, long maximumSpecPeakCount, double areaReject,
            double heightReject, bool highSensitivityMode)
        {
            List<PeakValues> results = new List<PeakValues>();
            IDataAccess access = dataAccess.Access;
            // The same start to end range is used for both bounds of the single range parameter,
            // registered under the key "a".
            PSetTimeRangeCollection timeRangeCollection = new PSetTimeRangeCollection();
            MinMaxRange minMaxRange = new MinMaxRange(startTime, endTime);
            RangeParameter rangeParameter = new RangeParameter(minMaxRange, minMaxRange);
            timeRangeCollection.AddParameter("a", rangeParameter);
            PSetChromPeakFilter filter = new PSetChromPeakFilter
            {
                PeakFilter = PeakFilterType.MaximumCount | PeakFilterType.SignalToNoiseThreshold,
                SignalToNoiseThreshold = signalToNoiseThreshold,
                MaximumPeakCount = maximumPeakCount,
                AllowAreaFilters = true,
                PeakAreaAbsThreshold = 0.0,
                FilterOnHeight = false
            };
            PSetMSPeakFilter mspf = new PSetMSPeakFilter
            {
                MaximumPeakCount = maximumSpecPeakCount
            };
            // Peak filters and the time range reach ChromData only through this factory; the
            // one-element array gives a single time segment starting at 0.0.
            QualCoreAlgoFactory cf = new QualCoreAlgoFactory(false)
            {
                PSetChromPeakFilterForAgile = filter,
                PSetMSPeakFilterForAgile = mspf,
                PSetTimeRangeRestriction = timeRangeCollection,
                TimeSegStartPointsForAgile = new double[1]
            };
            ChromData chromData = new ChromData(access, cf);
            // Library-side area and height filters are zero, so the caller's areaReject and
            // heightReject are applied afterwards instead. EICSNRThreshold takes the caller's
            // threshold while ChromSNRThreshold stays fixed at 2, and m/z 28 is excluded.
            ComponentPerceptionParams par = new ComponentPerceptionParams(SeparationTechnique.Chromatographic)
            {
                WindowSizeFactor = windowSizeFactor,
                RetentionTimeBinSize = retentionTimeBinSize,
                ChromRangeLow = startTime,
                ChromRangeHigh = endTime,
                PeakShapeFilter = 0,
                EICPeakThreshold = 0,
                ChromPeakThreshold = 0,
                ChromSNRThreshold = 2,
                ApplySmoothing = true,
                SmoothingGaussianWidth = 11,
                AreaFilterAbsolute = 0.0,
                AreaFilterRelative = 0.0,
                HeightFilterAbsolute = 0.0,
                HeightFilterRelative = 0.0,
                EICSNRThreshold = signalToNoiseThreshold,
                HighSensitivityMode = highSensitivityMode,
                MaxSpectrumPeaksPerChromPeak = 100,
                SpectrumPeakThreshold = 0,
                UseAutoScale = false,
                AutoScaleWSFArray = new[] { 10.0, 25.0, 50.0, 100.0, 200.0 },
                UseFeatures = false,
                UseFullComponentRange = true,
                UseL2Norm = false,
                UseIntegerMzValues = true,
                MzDeltaUnits = MzDeltaUnits.DaltonUnits,
                LeftMZDelta = 0.3,
                RightMZDelta = 0.7,
                ExcludedMZs = new[] { 28.0 },
                ExcludedMzRanges = new DoubleRangeD[0],
                MzValues = null,
                RemoveOverlap = true,
                UseLargestPeakShape = false,
                ModelShapePercentile = 0,
                PeakShapeDiffMultiplier = 3.0,
                PeakShapeDiffThreshold = 0.8,
                RefineComponents = false,
                ComponentShapeQualityFilter = 50.0,
                Deskew = false,
                QuietMode = false,
                TaskScheduler = null
            };
            // Handlers must be attached before RunDeconvolution to catch its events; each one
            // rewraps the library's event arguments in this namespace's argument types.
            chromData.DeconvolutionStarting +=
                delegate (object sender, Agilent.MassSpectrometry.DataAnalysis.DeconvolutionStartingEventArgs args)
                {
                    DeconvolutionStarting?.Invoke(sender, new DeconvolutionStartingEventArgs(args.NumSteps));
                };
            chromData.DeconvolutionCancelled +=
                delegate (object sender, EventArgs args)
                {
                    DeconvolutionCancelled?.Invoke(sender, new DeconvolutionCancelledEventArgs());
                };
            chromData.DeconvolutionStepDone +=
                delegate (object sender, Agilent.MassSpectrometry.DataAnalysis.DeconvolutionStepDoneEventArgs args)
                {
                    DeconvolutionStepDone?.Invoke(sender, new DeconvolutionStepDoneEventArgs(args.Step, args.MZ));
                };
            List<Component> components = chromData.RunDeconvolution(par);

            // Both bounds are inclusive: with exclusion 5.0 to 6.0, a component at 5.0 or 6.0 is
            // removed. If excludeStartTime is greater than excludeEndTime, nothing matches and
            // nothing is removed.
            components.RemoveAll(c =>
                c.PeakShape.InterpolatedRT >= excludeStartTime && c.PeakShape.InterpolatedRT <= excludeEndTime);

            foreach (Component component in components)
            {
                // Failing either limit skips the component: with heightReject 1000, a component
                // whose MaxY is 900 is dropped however large its area.
                if (component.PeakShape.MaxY < heightReject || component.ComponentArea < areaReject)
                {
                    continue;
                }

                PeakValues peakValues = new PeakValues();
                results.Add(peakValues);

                peakValues.ChromatogramBase64 = new ChromatogramPoints(component.PeakShape.XArray,
                    component.PeakShape.YArray, null).Base64;
                // The spectrum is given the application default method's MaxSpectrumPeakCount, not
                // the maximumSpecPeakCount passed to this method.
                peakValues.SpectrumBase64 = new SpectrumPoints(component.Spectrum.MZValues,
                    component.Spectrum.Abundances,
                    AppSettings.Instance.DefaultMethod.SpectrumExtraction.MaxSpectrumPeakCount).Base64;
                // Properties are looked up by name in order, ComponentArea first, then
                // IonPeakAreaSum. The first one found sets Area and ends the loop, and if neither
                // exists Area keeps its default. The value is unboxed to double.
                foreach (string property in new[] { nameof(Component.ComponentArea), "IonPeakAreaSum" })
                {
                    PropertyInfo pi = component.GetType().GetProperty(property);
                    if (pi == null)
                    {
                        continue;
                    }

                    peakValues.Area = (double)pi.GetValue(component, null);
                    break;
                }

                peakValues.Width = component.SharpestPeak.FullWidthAtHalfMaximum;
                peakValues.Height = component.PeakShape.MaxY;
                peakValues.Rt = component.PeakShape.InterpolatedRT;
                peakValues.StartX = component.PeakShape.XStart;
                peakValues.EndX = component.PeakShape.XEnd;
                // Deconvoluted peaks carry no integration baseline here, so start and end heights
                // and baselines are set to zero.
                peakValues.StartY = 0;
                peakValues.EndY = 0;
                peakValues.StartBl = 0;
                peakValues.EndBl = 0;
                peakValues.Deconvoluted = true;
            }

            // Returns an empty list when no component survives the exclusion and reject checks.
            return results;
        }
    }
}
