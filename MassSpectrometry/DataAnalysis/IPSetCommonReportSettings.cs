/*
 * Declares a parameter set that controls report output. It holds a page orientation, on/off
 * switches that sit next to long counts for chromatogram peaks, spectrum peaks and identification
 * hits, and six on/off switches that each sit next to an IRange of plot limits. It extends
 * IParameterSet and adds a typed Clone and Equals.
 */
using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPSetCommonReportSettings : IParameterSet
    {
        ReportOrientationType Orientation { get; set; }

        bool LimitChromPeaks { get; set; }

        /// <summary>
        /// This is a long, so the contract allows counts above the int range, and the interface
        /// sets no bound or default for it.
        /// </summary>
        long MaxChromPeaks { get; set; }

        bool LimitSpectrumPeaks { get; set; }

        long MaxSpectrumPeaks { get; set; }

        bool HideEmptyColumns { get; set; }

        bool ShowSampleInformation { get; set; }

        bool UseUserChromPlotLimits { get; set; }
        bool UseCpdChromPlotLimits { get; set; }
        bool UseMsSpectrumPlotLimits { get; set; }
        bool UseMsMsSpectrumPlotLimits { get; set; }
        bool UseDeconvolutedSpectrumPlotLimits { get; set; }
        bool UseUvSpectrumPlotLimits { get; set; }

        bool LimitIdentificationHits { get; set; }

        long MaxIdentificationHits { get; set; }


        /// <summary>
        /// These six IRange properties match the six Use...PlotLimits switches above one to one by
        /// name. Every range stays settable whatever its switch holds.
        /// </summary>
        IRange UserChromPlotLimits { get; set; }
        IRange CpdChromPlotLimits { get; set; }
        IRange MsSpectrumPlotLimits { get; set; }
        IRange MsMsSpectrumPlotLimits { get; set; }
        IRange DeconvolutedSpectrumPlotLimits { get; set; }
        IRange UvSpectrumPlotLimits { get; set; }

        #region ICloneable<IPSetCommonReportSettings> Members


        /// <summary>
        /// Clone returns the interface type rather than object, so callers get a typed copy without
        /// a cast.
        /// </summary>
        IPSetCommonReportSettings Clone();
        bool Equals(IPSetCommonReportSettings other);
        #endregion
    }


}
